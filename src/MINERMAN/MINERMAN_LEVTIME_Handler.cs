/*
 * Holds one record per level slot: the map id, the best time, locked and completed flags, whether
 * the level still holds a lost miner or a donkey, and which miner that is.
 * MinerMan_LevelTime_Handler_Data lists the slots in play order, and the static lookups find a
 * slot by map id with a first-match scan. Rescuing a miner marks the level's m_bSaveMiners and
 * sets the shared LostMiner_Handler entry for that miner to playable. PostLoadSaveData reapplies
 * that change for every slot whose m_bSaveMiners is set, so it has to run after those flags are in
 * place.
 */
using System;
using ENGINE;

namespace MINERMAN
{
    public class MINERMAN_LEVTIME_Handler
    {
        // id of level this is assigned to
        public TheGame.MAPS m_LevelID;

        // best time for this level
        public DateTime m_BestTime;

        /// <summary>
        /// In the table, only entries 1 (start menu) and 2 (MAP_L0001) start unlocked.
        /// </summary>
        public bool m_bLocked = true;
        /// <summary>
        /// True while the level still has a miner waiting to be found. SetHasMiners clears it once
        /// the miner is collected.
        /// </summary>
        bool m_bHasMiners = false;
        /// <summary>
        /// Set once the level's miner has been rescued. PostLoadSaveData and the score board's
        /// lost-miner icon both read it.
        /// </summary>
        public bool m_bSaveMiners = false;

        bool m_bHasDonkey = false;

        /// <summary>
        /// Miner_None for levels with no lost miner. In that case the lookup resolves to
        /// LostMiner_Handler entry 0.
        /// </summary>
        LOST_MINNERS m_LostMinerId = LOST_MINNERS.Miner_None;

        bool m_bCompleted = false;

        public Animation_2D m_pAnims;
        public Animation_2D m_pAnims_Donkey;

        /// <summary>
        /// Every level starts with completed false and the placeholder best time.
        /// </summary>
        public MINERMAN_LEVTIME_Handler(TheGame.MAPS _LevID, bool _bHasMinners, bool _bHasDonkey, LOST_MINNERS _LostMinerId, bool bLocked)
        {
            m_LevelID = _LevID;
            m_bLocked = bLocked;
            m_LostMinerId = _LostMinerId;

            // A placeholder time of 0:09:00. GetBestTimeString treats minute 9 as "no time
            // recorded" and shows "-:--".
            m_BestTime = new DateTime(2009, 1, 1, 0, 9, 00);
            m_bCompleted = false;
            m_bHasMiners = _bHasMinners;
            m_bHasDonkey = _bHasDonkey;
            // The animation objects are only created when the matching flag is set; otherwise they
            // stay null.
            if (m_bHasMiners == true)
            {
                m_pAnims = new Animation_2D();
            }
            if (m_bHasDonkey == true)
            {
                m_pAnims_Donkey = new Animation_2D();
            }

        }
        /// <summary>
        /// Marks the miner as rescued. GetMinerFromId returns the shared table entry, so making it
        /// playable affects every later lookup for this id. It depends on m_LostMinerId having an
        /// entry in LostMiner_Handler_Data, which holds for every id used in this table. Calling it
        /// again, as PostLoadSaveData does, leaves the same state.
        /// </summary>
        public void SetCollectedMiners()
        {
            // change mineer id from lost miner to playable miner
            LostMiner_Handler pHandle = LostMiner_Handler.GetMinerFromId(m_LostMinerId);
            pHandle.m_bIsPlayerable = true;

            SetHasMiners();
            m_bSaveMiners = true;
        }
        /// <summary>
        /// Despite its name, this clears m_bHasMiners, so the level no longer reports a miner to
        /// find.
        /// </summary>
        public void SetHasMiners()
        {
            m_bHasMiners = false;
        }
        public bool GetHasMiners()
        {
            return (m_bHasMiners);
        }
        public bool GetHasDonkeys()
        {
            return (m_bHasDonkey);
        }

        public LOST_MINNERS GetMinerID()
        {
            return (m_LostMinerId);
        }

        /// <summary>
        /// Returns the same flag as GetCompleted.
        /// </summary>
        public bool IsLevelCompleted()
        {
            return (m_bCompleted);
        }
        public void SetCompleted(bool _bValue)
        {
            m_bCompleted = _bValue;
        }
        public bool GetCompleted()
        {
            return (m_bCompleted);
        }
        /// <summary>
        /// Same effect as SetCompleted(true).
        /// </summary>
        public void SetCompletedLevel()
        {
            m_bCompleted = true;
        }
        /// <summary>
        /// Shows only the minute and second fields, with the seconds padded to two digits. For
        /// example, 0:01:07 gives "1:07" and 0:02:15 gives "2:15". Hours are not shown, and any
        /// time whose Minute is 9 prints as "-:--" because that is the placeholder test.
        /// </summary>
        public string GetBestTimeString()
        {
            if (m_BestTime.Minute == 9)
                return ("-:--");
            string sReturn;
            if (m_BestTime.Second < 10)
                sReturn = string.Format("{0}:0{1}", m_BestTime.Minute.ToString(), m_BestTime.Second.ToString());
            else
                sReturn = string.Format("{0}:{1}", m_BestTime.Minute.ToString(), m_BestTime.Second.ToString());
            return (sReturn);
        }
        public int GetMapID()
        {
            return ((int)m_LevelID);
        }
        /// <summary>
        /// Slot order is play order, not map-number order: L0004 comes before L0003 and L0008 sits
        /// near the end. Entries 0 and 1, the spare and the ten trailing slots all use
        /// MAP_Menu_Map_A, so a map-id lookup for MAP_Menu_Map_A always lands on entry 0.
        /// </summary>
        public static MINERMAN_LEVTIME_Handler[] MinerMan_LevelTime_Handler_Data = new MINERMAN_LEVTIME_Handler[]{
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),                // Level Complete

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,false),                // Start menu

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0001,false,false,LOST_MINNERS.Miner_None,false),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0002,false,false,LOST_MINNERS.Miner_None,true),                   // Level 0002
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0004,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0003,true,false,LOST_MINNERS.Miner_A_OldMiner,true),              // find guy level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0005,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0006,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0007,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0009,false,true,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0010,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0011,false,false,LOST_MINNERS.Miner_None,true),          
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0012,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0013,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0014,true,false,LOST_MINNERS.Miner_B_Cowboy,true),              // find guy level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0015,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0016,false,false,LOST_MINNERS.Miner_None,true),

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0017,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0018,false,true,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0019,true,false,LOST_MINNERS.Miner_D_Miner,true),              // find guy level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0020_PLA_Test,false,false,LOST_MINNERS.Miner_None,true),

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0021,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0022,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0023,false,false,LOST_MINNERS.Miner_None,true),                      // collect cash and get key level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0024,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0026,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0027,false,false,LOST_MINNERS.Miner_None,true),

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0031,false,true,LOST_MINNERS.Miner_None,true),

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0032,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0033_Lost_Miner,true,true,LOST_MINNERS.Miner_G_MinerB,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0034,false,false,LOST_MINNERS.Miner_None,true),          
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0035,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0036,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0037,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0038_Lost_Miner,true,false,LOST_MINNERS.Miner_H_VeryOldMiner,true), // find guy level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0039,false,false,LOST_MINNERS.Miner_None,true),              
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0040,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0041,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0042_Lost_Miner,true,true,LOST_MINNERS.Miner_I_CaveMiner,true), // find guy level

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0043,false,false,LOST_MINNERS.Miner_None,true),                  
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0044,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0045,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0046,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0047,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0051,false,false,LOST_MINNERS.Miner_None,true),           
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0008,false,false,LOST_MINNERS.Miner_None,true),          
                
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0052_Lost_Miner,true,false,LOST_MINNERS.Miner_Ant_A,true),
                
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0053,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0054,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0055,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0056,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0057_Lost_Miner,true,false,LOST_MINNERS.Miner_F_Kid,true),       // find guy level
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0058,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0059,false,false,LOST_MINNERS.Miner_None,true),

                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0060_Lost_Miner,true,false,LOST_MINNERS.Miner_E_Dino,true),           // find guy level                
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0061,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0062,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0063,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0064_Lost_Miner_Alien,true,false,LOST_MINNERS.Miner_C_Alien,true),           // find guy level                
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0065,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0066,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_L0067,false,false,LOST_MINNERS.Miner_None,true),

                // 1 spare
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                
                // paid content start here
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
                new MINERMAN_LEVTIME_Handler(TheGame.MAPS.MAP_Menu_Map_A,false,false,LOST_MINNERS.Miner_None,true),
            };

        /// <summary>
        /// Run after save data is loaded, so that rescued miners become playable again in the
        /// shared LostMiner_Handler table.
        /// </summary>
        public static void PostLoadSaveData()
        {
            // Starts at 1, so entry 0 is never visited.
            for (int i = 1; i < MINERMAN.MINERMAN_LEVTIME_Handler.MinerMan_LevelTime_Handler_Data.Length; i++)
            {
                MINERMAN.MINERMAN_LEVTIME_Handler thisHandle = MINERMAN.MINERMAN_LEVTIME_Handler.MinerMan_LevelTime_Handler_Data[i];

                if (thisHandle.m_bSaveMiners == true)
                {
                    thisHandle.SetCollectedMiners();
                }
            };
        }
        /// <summary>
        /// Returns the index of the first slot with this map id. If nothing matches it returns 0,
        /// which looks the same to the caller as a real match on entry 0 (MAP_Menu_Map_A).
        /// </summary>
        public static int GetLevelTableIndexFromMapID(TheGame.MAPS _ID)
        {
            MINERMAN_LEVTIME_Handler pHandle = null;
            for (int i = 0; i < MinerMan_LevelTime_Handler_Data.Length; i++)
            {
                pHandle = MinerMan_LevelTime_Handler_Data[i];
                if (pHandle.m_LevelID == _ID)
                {
                    return (i);
                }
            }
            // oh just return menu level
           return(0);
        }
        /// <summary>
        /// Same first-match scan, but returns the slot itself, or null when the map is not in the
        /// table; the score board checks for that null.
        /// </summary>
        public static MINERMAN_LEVTIME_Handler GetLevelHandleFromMapID(TheGame.MAPS _ID)
        {
            MINERMAN_LEVTIME_Handler pHandle = null;
            for (int i = 0; i < MinerMan_LevelTime_Handler_Data.Length; i++)
            {
                pHandle = MinerMan_LevelTime_Handler_Data[i];
                if (pHandle.m_LevelID == _ID)
                {
                    return (pHandle);
                }
            }

            return (null);
        }
    };

}
