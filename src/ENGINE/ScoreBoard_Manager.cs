/*
 * Holds scoreboard elements in a one-slot array and finds one by its score type.
 */
namespace ENGINE
{
    public class ScoreBoard_Manager : GD_Manager
    {
        public ScoreBoardElement[] m_ScoreBoard = new ScoreBoardElement[1];
        
        public ScoreBoard_Manager()
        {         
            EmptyAll(); 
        }

        public override void Load_RawData()
        {
        }

        /// <summary>
        /// Searches in order, skips null slots, and returns the first element whose type matches,
        /// or null if none does.
        /// </summary>
        public ScoreBoardElement GetElementType(ScoreBoardData.SCORETYPE _DataType)
        {
            foreach (ScoreBoardElement currentElmnt in m_ScoreBoard)
            {
                if (currentElmnt != null && currentElmnt.m_ScoreType == _DataType)
                {
                    return currentElmnt;
                }            
            }
            return null;
        }
    }


        
        

    
}
