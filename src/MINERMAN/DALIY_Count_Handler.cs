using System;
using Microsoft.Xna.Framework;
using ENGINE;

namespace MINERMAN
{
    /// <summary>
    /// Per-day best gem counts, kept in a fixed table of six slots. A slot is found by day id, and
    /// can be handed to a new day id when no slot matches.
    /// </summary>
    public class DALIY_Count_Handler
    {
        /// <summary>
        /// SetDailyData may overwrite both the day id and the count in these entries, so the table
        /// holds state, not constants.
        /// </summary>
        public static DALIY_Count_Handler[] DALIY_Count_Handler_Data = 
        { 
            new DALIY_Count_Handler(386136, 31),
            new DALIY_Count_Handler(370047, 32),
            new DALIY_Count_Handler(353958, 33),
            new DALIY_Count_Handler(337869, 34),
            new DALIY_Count_Handler(321780, 35),
            new DALIY_Count_Handler(305691, 36),
        };

        public int m_nDaliyIndex;
        public bool m_bInRange;
        /// <summary>
        /// -1 means nothing is recorded for the day; GetDisplayString then shows " ( - )".
        /// </summary>
        public int m_nGemCount = -1;
        //--------------------------------------------
        public DALIY_Count_Handler(int _nIndex, int _nGemCount)
        {
            m_nDaliyIndex = _nIndex;
            m_nGemCount = _nGemCount;
        }
        //--------------------------------------------
        public string GetDisplayString()
        {
            if (m_nGemCount == -1)
            {
                return " ( - )";
            }
            return " ( " + m_nGemCount.ToString() + " )";
        }

        //--------------------------------------------
        public static void SetDailyData(int _nDayIndex, int nCount)
        {
            // Records nCount against a day id. A lower count replaces the stored one, so the table
            // keeps the best result.
            DALIY_Count_Handler usable = null;
            DALIY_Count_Handler data = null;

            //find if todays date is in daliy even list, if so thats our usable DALIY_Count_Handler
            for (int i = 0; i < DALIY_Count_Handler_Data.Length; i++)
            {
                data = DALIY_Count_Handler_Data[i];
                // There is no break, so if two slots share an id, the last one wins.
                if (data.m_nDaliyIndex == _nDayIndex)
                {
                    usable = data;
                }
            }

            // - this bottom is only called if we didnt find one in the above for loop, 
            //   and we need to assaine a non usable one;
            if (usable == null)
            {
                // NextUsable never returns null. When every slot is in range it returns a new
                // object outside the table, so a count written to it is not kept.
                usable = NextUsable();
                usable.m_bInRange = true;
                usable.m_nDaliyIndex = _nDayIndex;
                usable.m_nGemCount = nCount;
            }

            //now dont forget if we just won, we need to check if its a best time
            if (usable != null)
            {
                if (nCount < usable.m_nGemCount)
                {
                    usable.m_nGemCount = nCount;
                }
            }
        }

        //--------------------------------------------
        public static DALIY_Count_Handler NextUsable()
        {
            // Marks every slot whose id matches today or one of the four days before it, then
            // returns the first slot not marked. Recent days are therefore never handed to a new
            // day.
            DateTime now = DateTime.Now;
            TimeSpan oneday = new TimeSpan(1, 0, 0, 0);

            //set all unvailable;
            for (int i = 0; i < DALIY_Count_Handler.DALIY_Count_Handler_Data.Length; i++)
            {
                DALIY_Count_Handler.DALIY_Count_Handler_Data[i].m_bInRange = false;
            }
                
            //while theres a 5 day tyrany going, unavailbe all
            for (int j = 0; j < 5; j++)
            {        
                int nDay = now.Day;
                int nMonth = now.Month;
                int nYear = now.Year;
                // Same id formula as GetDayDate. For example, day 2 of month 3 gives 2*3*year + 2,
                // which is 6*year + 2.
                int nId = (nDay * nMonth * nYear) + nDay;
                DALIY_Count_Handler data = null;
                //if theres a match set to usable 
                for (int i = 0; i < DALIY_Count_Handler.DALIY_Count_Handler_Data.Length; i++)
                {
                    data = DALIY_Count_Handler.DALIY_Count_Handler_Data[i];
                    if (data.m_nDaliyIndex == nId)
                    {
                        DALIY_Count_Handler.DALIY_Count_Handler_Data[i].m_bInRange = true;
                    }
                }
                // DateTime.Subtract crosses month and year ends, so the five days may span two
                // months.
                now = now.Subtract(oneday);
                //take one day away
            }

            //return the first usable
            for (int i = 0; i < DALIY_Count_Handler.DALIY_Count_Handler_Data.Length; i++)
            {
                if (DALIY_Count_Handler.DALIY_Count_Handler_Data[i].m_bInRange == false)
                {
                    return DALIY_Count_Handler.DALIY_Count_Handler_Data[i];
                }                
            }

            //if not return a dummy
            return new DALIY_Count_Handler(0, -1);            
        }

        //--------------------------------------------
        public static DALIY_Count_Handler GetDayDate(DateTime _DayToGet)
        {
            // Returns the table slot for the date's id. If there is none, it returns a detached
            // entry with count -1, which displays as " ( - )".
            int nDay = _DayToGet.Day;
            int nMonth = _DayToGet.Month;
            int nYear = _DayToGet.Year;
            int nId = (nDay * nMonth * nYear) + nDay;
            DALIY_Count_Handler data = null;
            //if theres a match set   
            for (int i = 0; i < DALIY_Count_Handler.DALIY_Count_Handler_Data.Length; i++)
            {
                data = DALIY_Count_Handler.DALIY_Count_Handler_Data[i];
                if (data.m_nDaliyIndex == nId)
                {
                    return data;
                }
            }
            return new DALIY_Count_Handler(nId, -1);
        }    
    }
}
