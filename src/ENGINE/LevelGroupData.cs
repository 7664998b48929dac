/*
 * Describes one level group: a name, a list of level ids, a played flag per slot, and play
 * options. The constructor puts ids 1 to 10 into the first ten of twenty slots. SetLevel replaces
 * the list with a new 25-slot array holding the ten given ids, turns random play on, and resets
 * twenty played flags.
 */
using Microsoft.Xna.Framework;
using ENGINE;

namespace ENGINE
{
    public class LevelGroupData
    {
        public bool m_bForceDisplayScore;
        public Level_Handler.LEVELHANDLER m_LevelHandlerID;
        public int[] m_LevelArray;
        public bool[] m_LevelPlayed;
        public bool m_bRandomPlay;
        public string m_sLevelName = "None";

        public LevelGroupData( string _sLevelName)
        {
            m_sLevelName = _sLevelName;

            m_LevelArray = new int[20];
            m_LevelPlayed = new bool[20];
            m_LevelArray[0] = 1;
            m_LevelArray[1] = 2;
            m_LevelArray[2] = 3;
            m_LevelArray[3] = 4;
            m_LevelArray[4] = 5;
            m_LevelArray[5] = 6;
            m_LevelArray[6] = 7;
            m_LevelArray[7] = 8;
            m_LevelArray[8] = 9;
            m_LevelArray[9] = 10;

            for (int i = 0; i < 20; i++)
            {
                m_LevelPlayed[i] = false;
            }
        }

        public void SetLevel(int l1, int l2, int l3, int l4, int l5, int l6, int l7, int l8, int l9, int l0)
        {
            // After SetLevel the level array is 25 long while the played array stays 20, and slots
            // 10 onward hold 0. Note that l0 goes into slot 9, the tenth slot.
            m_LevelArray = new int[25];

            m_LevelArray[0] = l1;
            m_LevelArray[1] = l2;
            m_LevelArray[2] = l3;
            m_LevelArray[3] = l4;
            m_LevelArray[4] = l5;
            m_LevelArray[5] = l6;
            m_LevelArray[6] = l7;
            m_LevelArray[7] = l8;
            m_LevelArray[8] = l9;
            m_LevelArray[9] = l0;

            m_bRandomPlay = true;

            m_LevelPlayed = new bool[20];
            for (int i = 0; i < 20; i++)
            {
                m_LevelPlayed[i] = false;
            }
        }
    }
}
