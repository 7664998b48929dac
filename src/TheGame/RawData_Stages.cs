/*
 * Constructing it registers stage 1 in the shared stage table and adds three AddPatern rows,
 * indices 0 to 2.
 */
namespace TheGame
{
    public class RawData_Stages
    {
        public RawData_Stages()
        {
            Game1.m_gGameData.m_Stages.Add(1);
            Game1.m_gGameData.m_Stages.AddPatern(1, 0, 109, 0);
            Game1.m_gGameData.m_Stages.AddPatern(1, 1, 44, 2);
            Game1.m_gGameData.m_Stages.AddPatern(1, 2, 0, 0);
        }
    }
}
