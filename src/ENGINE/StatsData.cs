/*
 * Stat values that start at 100 health with zero jump and speed bonus.
 */
namespace ENGINE
{
    public class StatsData
    {
        public int m_Health;
        public int m_JumpBonus;
        public int m_SpeedBonus;

        public StatsData ()		
        {
            m_Health = 100;
            m_JumpBonus = 0;
            m_SpeedBonus = 0;
        }
 	}
}
