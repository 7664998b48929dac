/*
 * Describes the game's levels as rows of one fixed table and keeps each row's lock state, best
 * finish time and best trophy. A single shared instance, created on first use by GetBase, owns the
 * table, and the static helpers read it through m_Level_Discription. Row 0 is a placeholder and
 * every loop starts at 1. The other rows are grouped by game mode, and a level's number within its
 * mode is its 1-based position among the rows of that mode. Finish times are compared as TimeSpan
 * ticks against per-level gold, silver and bronze limits to pick a trophy, and the helpers then
 * count trophies and locked levels or pick the next level to play.
 */
using System;
using TheGame;
using Microsoft.Xna.Framework;

namespace CAR_3D
{
    public class Table_Level_Discription
    {
        public static Table_Level_Discription m_Level_Discription = null;

        public enum TABLE_INDEX
        {
            NONE=0,
            BASE_OFFSET=1,
            MAX,
        }
        /// <summary>
        /// Levels per game mode: Table_LevelData has ten rows for each mode.
        /// </summary>
        public enum LEVELDATAQTY
        {
            LDATAQTY = 10,
        }
        public enum LAYEREFFECT
        {
            NONE = 0,
            MUD,
            WATER
        }

        /// <summary>
        /// One level row: mode, map, layer effect and environment, the three trophy limits in
        /// ticks, the best recorded time, the best trophy won and the lock flags. Lower tick counts
        /// are better throughout, and the trophy checks rank correctly only while the gold limit is
        /// below silver and silver is below bronze.
        /// </summary>
        public class LEVELDATA
        {
            public CARGAMEMODE m_GameMode;
            public MAPS m_nMap2DID;
            public LAYEREFFECT m_LayerEffect;
            
            public ENVIOMENTS m_eEnvioments;

            public long m_nGoldTime;
            public long m_nSilverTime;
            public long m_nBronzeTime;

            /// <summary>
            /// Best finish time in ticks. It starts at 5,400,000,000 ticks, which at 10,000,000
            /// ticks per second is 540 s, so any faster finish replaces it in SetNewTime.
            /// </summary>
            public long m_nTimerTicks;
            /// <summary>
            /// FRM_LASTID marks no trophy yet, and GetNextPlayLevel treats such a level as not
            /// played.
            /// </summary>
            public FRAMES m_BestTrophy = FRAMES.FRM_LASTID;
            /// <summary>
            /// Read only through IsLevelLocked, which ignores it in trial mode.
            /// </summary>
            private bool m_bLocked;
            public bool m_bFullGameOnly = false;
           
            public int m_nMap3DID = 1;
            /// <summary>
            /// Used only for the placeholder row. The limits 60, 120 and 900 go through the
            /// minutes-and-seconds form of GetTicksFromFloat, giving 60 s, 1 min 20 s and 9 min,
            /// and the level starts locked.
            /// </summary>
            public LEVELDATA(CARGAMEMODE _GameMode, MAPS nMap2DID, LAYEREFFECT _LayerEffect, ENVIOMENTS _env)
            {
                m_GameMode      = _GameMode;
                m_nMap2DID      = nMap2DID;
                m_LayerEffect   = _LayerEffect;
                m_eEnvioments   = _env;

                m_nGoldTime   = GetTicksFromFloat(60 );     // 1 min
                m_nSilverTime = GetTicksFromFloat(120);
                m_nBronzeTime = GetTicksFromFloat(900);

                m_bLocked = true;
                m_nTimerTicks = 5400000000; // 9 min [finish time;
            }
            public LEVELDATA(CARGAMEMODE _GameMode, MAPS nMap2DID, LAYEREFFECT _LayerEffect, ENVIOMENTS _env,
                float _fGoldTime, float _fSilverTime, float _fBronzeTime, bool _bLocked, bool _bFullGameOnly)
            {
                m_GameMode    = _GameMode;
                m_nMap2DID    = nMap2DID;
                m_LayerEffect = _LayerEffect;
                m_eEnvioments = _env;


                // Gold gets one extra second on top of the given value, so 37 becomes 38, which is
                // 38 s.
                m_nGoldTime = GetTicksFromFloat(_fGoldTime + 1);
                // The values 2*60 and 4*60 act as markers. They are not converted as 1:20 and 2:40
                // but replaced by limits derived from the raw gold value, so for gold 37, silver
                // is 44.5 (44 s 500 ms) and bronze is 57 (57 s). Any other value, as in the mole
                // rows, is converted directly.
                if (_fSilverTime == 2 * 60)
                    m_nSilverTime = GetTicksFromFloat(_fGoldTime + 7.5f);
                else
                    m_nSilverTime = GetTicksFromFloat(_fSilverTime);
                if (_fBronzeTime == 4 * 60)
                    m_nBronzeTime = GetTicksFromFloat(_fGoldTime + 20);
                else
                    m_nBronzeTime = GetTicksFromFloat(_fBronzeTime);

                m_bLocked = _bLocked;
                m_nTimerTicks = 5400000000; // 9 min [finish time;
                m_bFullGameOnly = _bFullGameOnly;
            }
            /// <summary>
            /// Sets the flag directly, even in trial mode, unlike UnLockLevel.
            /// </summary>
            public void SetLocked(bool _bLocked)
            {
                m_bLocked = _bLocked;
            }
            public void UnLockLevel()
            {
                // In trial mode the flag is left unchanged.
                if (!Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    m_bLocked = false;
                }
            }
            public bool IsLevelLocked()
            {
                // In trial mode the lock state depends on the full-game-only flag alone, whatever
                // m_bLocked holds.
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    // Full game level?
                    return m_bFullGameOnly;
                }
                return m_bLocked;
            }
            /// <summary>
            /// Reads the float as minutes times 100 plus seconds, with the fraction as
            /// milliseconds: 109 gives 1 min 9 s, and 21.1 gives 21 s 100 ms. The fraction is
            /// truncated to whole milliseconds. TimeSpan adds up out-of-range parts, so a seconds
            /// part from 60 to 99 rolls over: 180 gives 1 min 80 s, which is 2 min 20 s.
            /// </summary>
            public long GetTicksFromFloat(float _fTime)
            {
                int _ifTime = (int)_fTime;
                int _ifTimeMinutes = _ifTime / 100;
                int _ifTimeSeconds = _ifTime - ( _ifTimeMinutes * 100);
                float _fmSeconds = _fTime - _ifTime;
                _fmSeconds *= 1000;

                TimeSpan tt = new TimeSpan(0, 0, _ifTimeMinutes, _ifTimeSeconds, (int)_fmSeconds);

                
                return tt.Ticks;
            }
            /// <summary>
            /// Keeps the lower of the stored time and the new time, and a stored zero counts as no
            /// time yet. Returns true only when the stored value changed, so an equal time returns
            /// false.
            /// </summary>
            public bool SetNewTime(long _nNewTicks)
            {
                bool bUpdated = false;
                // Lower times are better
                if (m_nTimerTicks == 0 || m_nTimerTicks > _nNewTicks)
                {
                    m_nTimerTicks = _nNewTicks;
                    bUpdated = true;
                }
                return bUpdated;
            }
            /// <summary>
            /// Looks up display text in the language data held by the global game object.
            /// </summary>
            public string GetText(GAME.LANGUAGETEXT_CODESIDE _TextID)
            {
                return Game1.m_gGameData.m_Language.GetDisplayText(_TextID);
            }
            /// <summary>
            /// Checks run from the loosest limit to the strictest, each passing check overwriting
            /// the previous one, and all use strict less-than. With gold 38 s, silver 44.5 s and
            /// bronze 57 s, a 40 s run passes bronze and silver but not gold and gets silver. A run
            /// of 57 s or more gets the empty string.
            /// </summary>
            public string GetTrophyTextWon(long nTicks)
            {
                string _strTrophyTaken = "";
                
                if (nTicks < m_nBronzeTime)
                    _strTrophyTaken = GetText(GAME.LANGUAGETEXT_CODESIDE.TXT_BRONZE);
                if (nTicks < m_nSilverTime)
                    _strTrophyTaken = GetText(GAME.LANGUAGETEXT_CODESIDE.TXT_SILVER);
                if (nTicks < m_nGoldTime)
                    _strTrophyTaken = GetText(GAME.LANGUAGETEXT_CODESIDE.TXT_GOLD);

                return _strTrophyTaken;
            }
            /// <summary>
            /// Ranks the same way as GetTrophyTextWon but returns the trophy frame, or FRM_LASTID
            /// when the time beats no limit.
            /// </summary>
            public  FRAMES GetTrophyWon(long nTicks)
            {
                FRAMES _strTrophyTaken = FRAMES.FRM_LASTID;
                
                if (nTicks < m_nBronzeTime)
                    _strTrophyTaken = FRAMES.FRM_Trophy_Bronze;
                if (nTicks < m_nSilverTime)
                    _strTrophyTaken = FRAMES.FRM_Trophy_Silver;
                if (nTicks < m_nGoldTime)
                    _strTrophyTaken = FRAMES.FRM_Trophy_Gold;

                return _strTrophyTaken;
            }
            public FRAMES GetBestTrophy()
            {
                return m_BestTrophy;
            }
            /// <summary>
            /// Only upgrades. FRM_LASTID input is ignored, an empty slot takes any value, bronze is
            /// replaced by any value, silver only by gold, and gold is never replaced.
            /// </summary>
            public void SetBestTrophy(FRAMES _frameId)
            {
                if (_frameId == FRAMES.FRM_LASTID)
                    return;
                if (m_BestTrophy == FRAMES.FRM_LASTID)
                {
                    m_BestTrophy = _frameId;
                    return;
                }
                if (m_BestTrophy == FRAMES.FRM_Trophy_Bronze)
                {
                    m_BestTrophy = _frameId;
                    return;
                }
                
                else if (m_BestTrophy == FRAMES.FRM_Trophy_Silver &&
                         _frameId == FRAMES.FRM_Trophy_Gold)
                {
                    m_BestTrophy = _frameId;
                    return;
                }

            }
        }

        public int m_nAvatarsCollected = 0;
        public int[] m_AvatarOrder;
        
        /// <summary>
        /// Row order matters. Row 0 is a placeholder skipped by every loop, then come ten rows per
        /// mode in the order avatar pickup, parking, gate, defender, mole chaser. A level's number
        /// within its mode comes from this order and not from the map name, so gate level 3 is
        /// MAP_Timed_L04. After the environment the arguments are the gold, silver and bronze
        /// limits in the form GetTicksFromFloat expects, then the locked flag and the
        /// full-game-only flag.
        /// </summary>
        public LEVELDATA[] Table_LevelData = new LEVELDATA[]
        {
            // Dummy
            new LEVELDATA(CARGAMEMODE.NONE, MAPS.MAP_Avatar_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY),

            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP, MAPS.MAP_Avatar_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 37  ,2*60, 4*60, false, false),// nNone
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L02, LAYEREFFECT.MUD, ENVIOMENTS.DAY, 56  ,2*60, 4*60, true,  false),// mud
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L03, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 45  ,2*60, 4*60, true, false),// nNone
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L04, LAYEREFFECT.MUD, ENVIOMENTS.DAY_SAND, 109 ,2*60, 4*60, true, true),// mud
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L05, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 56  ,2*60, 4*60, true, true),// nNone
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L06, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 57  ,2*60, 4*60, true, false),// nNone
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L07, LAYEREFFECT.WATER, ENVIOMENTS.NIGHT, 55  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L08, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 36 ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L09, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 55  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_PICKUP , MAPS.MAP_Avatar_L10, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 51   ,2*60, 4*60, true,  true),

            new LEVELDATA(CARGAMEMODE.PARKING, MAPS.MAP_Parking_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 54  ,2*60, 4*60, false, false),// nNone
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L02, LAYEREFFECT.MUD, ENVIOMENTS.DAY, 55  ,2*60, 4*60, true,  false),// mud
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L03, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 54  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L04, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 117 ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L05, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 58  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L06, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 114  ,2*60, 4*60, true,  true),// nNone
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L07, LAYEREFFECT.MUD, ENVIOMENTS.NIGHT, 149  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L08, LAYEREFFECT.NONE, ENVIOMENTS.DAY_CORN, 105  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L09, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 55  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.PARKING , MAPS.MAP_Parking_L10, LAYEREFFECT.WATER, ENVIOMENTS.NIGHT, 123  ,2*60, 4*60, true,  true),

            
            new LEVELDATA(CARGAMEMODE.GATE, MAPS.MAP_Timed_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 19  ,2*60, 4*60, false, false),// nNone
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L02, LAYEREFFECT.MUD, ENVIOMENTS.NIGHT, 28 ,2*60, 4*60, true,  false),// mud
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L04, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 21.1f ,2*60, 4*60, true,  false),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L05, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 19  ,2*60, 4*60, true,  false),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L03, LAYEREFFECT.MUD, ENVIOMENTS.NIGHT, 32  ,2*60, 4*60, true,  false),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L06, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 40  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L07, LAYEREFFECT.MUD, ENVIOMENTS.DAY_SAND, 26  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L08, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 27  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L09, LAYEREFFECT.NONE, ENVIOMENTS.NIGHT, 22  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.GATE , MAPS.MAP_Timed_L10, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 32 ,2*60, 4*60, true,  true),

            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER, MAPS.MAP_Defender_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY_CORN, 34  ,2*60, 4*60, false, false),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L02, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 40  ,2*60, 4*60, true,  false),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L03, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 53  ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L04, LAYEREFFECT.NONE, ENVIOMENTS.NIGHT, 45 ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L05, LAYEREFFECT.NONE, ENVIOMENTS.DAY_CORN, 33.3f ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L06, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 44.16f ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L07, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 33.5f ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L08, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 46 ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L09, LAYEREFFECT.WATER, ENVIOMENTS.NIGHT, 57.3f ,2*60, 4*60, true,  true),
            new LEVELDATA(CARGAMEMODE.AVATAR_DEFENDER , MAPS.MAP_Defender_L10, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 47 ,2*60, 4*60, true,  true),

            new LEVELDATA(CARGAMEMODE.MOLE_CHASER, MAPS.MAP_Mole_L01, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 50, 200, 3 * 60, false, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L02, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 109, 130, 230, true, true ),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L03, LAYEREFFECT.NONE, ENVIOMENTS.NIGHT, 145, 300, 400, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L04, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 130, 200, 300, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L05, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 145, 215, 330, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L06, LAYEREFFECT.WATER, ENVIOMENTS.DAY, 125, 150, 300, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L07, LAYEREFFECT.NONE, ENVIOMENTS.DAY, 140, 220, 320, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L08, LAYEREFFECT.MUD, ENVIOMENTS.DAY_SAND, 120, 140, 230, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L09, LAYEREFFECT.NONE, ENVIOMENTS.NIGHT, 200, 230, 330, true, true),
            new LEVELDATA(CARGAMEMODE.MOLE_CHASER , MAPS.MAP_Mole_L10, LAYEREFFECT.NONE, ENVIOMENTS.DAY_SAND, 130, 150, 220, true, true),

        };

        public Table_Level_Discription()
        {
            // Fourteen slots, all zero, the same size ClearLevelSettings recreates.
            m_AvatarOrder = new int[14];
        }
        /// <summary>
        /// Resets the avatar counter and order array only; the level table and its trophies, times
        /// and locks keep their values.
        /// </summary>
        public void ClearLevelSettings()
        {
            m_nAvatarsCollected = 0;
            m_AvatarOrder = new int[14];
        }

        /// <summary>
        /// Returns a 1-based position within the mode: the first level with no trophy, else the
        /// first with bronze, else the first with silver, else 1, which covers all gold or no rows
        /// for the mode. For example, with all ten levels played, level 4 silver and level 7
        /// bronze, it returns 7. It reads m_Level_Discription without calling GetBase, so the
        /// instance must already exist.
        /// </summary>
        public static int GetNextPlayLevel(CARGAMEMODE nCarGameMode)
        {

            int nLevelsFound = 1;
            // Find first level not yet played
            for (int i = 1; i < m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (m_Level_Discription.Table_LevelData[i].m_GameMode == nCarGameMode)
                {
                    if (m_Level_Discription.Table_LevelData[i].m_BestTrophy == FRAMES.FRM_LASTID)
                    {
                        return nLevelsFound;    // Not Played
                    }
                    nLevelsFound++;
                }
            }
            // Else find the first bronze won
            nLevelsFound = 1;
            for (int i = 1; i < m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (m_Level_Discription.Table_LevelData[i].m_GameMode == nCarGameMode)
                {
                    if (m_Level_Discription.Table_LevelData[i].m_BestTrophy == FRAMES.FRM_Trophy_Bronze)
                    {
                        return nLevelsFound;    // Return first bronze
                    }
                    nLevelsFound++;
                }
            }
            // Else find the first silver won
            nLevelsFound = 1;
            for (int i = 1; i < m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (m_Level_Discription.Table_LevelData[i].m_GameMode == nCarGameMode)
                {
                    if (m_Level_Discription.Table_LevelData[i].m_BestTrophy == FRAMES.FRM_Trophy_Silver)
                    {
                        return nLevelsFound;    // Return first silver
                    }
                    nLevelsFound++;
                }
            }

            return 1;
        }
        /// <summary>
        /// Indexes the raw table, so 0 returns the placeholder row and per-mode numbering does not
        /// apply. An index outside the table throws.
        /// </summary>
        public static Table_Level_Discription.LEVELDATA GetLevelDataFromIndex(int _nIndex)
        {
            Table_Level_Discription.GetBase();
            return Table_Level_Discription.m_Level_Discription.Table_LevelData[_nIndex];
        }
        /// <summary>
        /// Counts matching rows from 1 and returns the row whose count equals _index, so (GATE, 3)
        /// gives table row 23. Returns null when _index is below 1 or above the number of rows for
        /// the mode.
        /// </summary>
        public static Table_Level_Discription.LEVELDATA GetLevelDataFromIndex(CARGAMEMODE _GameMode, int _index)
        {
            Table_Level_Discription.GetBase();
            
            // We take a map by index Only, we have a list of maps for each game mode ...
            Table_Level_Discription.LEVELDATA _retLevelData = null;
            int LevelIndex = 1;
            for (int i = 1; i < Table_Level_Discription.m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (Table_Level_Discription.m_Level_Discription.Table_LevelData[i].m_GameMode == _GameMode)
                {
                    if (LevelIndex == _index)
                    {
                        _retLevelData = Table_Level_Discription.m_Level_Discription.Table_LevelData[i];
                        break;
                    }
                    LevelIndex++;
                }
            }

            return _retLevelData;
        }
       
        /// <summary>
        /// Creates the shared instance on the first call. A new instance starts from constructor
        /// defaults, so all progress lives on this one object.
        /// </summary>
        public static Table_Level_Discription GetBase()
        {

            if (Table_Level_Discription.m_Level_Discription == null)
            {
                Table_Level_Discription.m_Level_Discription = new Table_Level_Discription();
            }

            return Table_Level_Discription.m_Level_Discription;

        }
        /// <summary>
        /// Counts across all modes and skips the placeholder row. Like the other totals, it reads
        /// m_Level_Discription directly, so the instance must already exist.
        /// </summary>
        public static int GetTotalGolds()
        {
            int nTotalGolds = 0;
            for (int i = 1; i < Table_Level_Discription.m_Level_Discription.Table_LevelData.Length; i++)
            {
                
                if (Table_Level_Discription.m_Level_Discription.Table_LevelData[i].GetBestTrophy() == FRAMES.FRM_Trophy_Gold)
                {
                    nTotalGolds = nTotalGolds +1;
                }
            }
            return nTotalGolds;
        }
        public static int GetTotalSilver()
        {
            int nTotalSilver = 0;
            for (int i = 1; i < Table_Level_Discription.m_Level_Discription.Table_LevelData.Length; i++)
            {

                if (Table_Level_Discription.m_Level_Discription.Table_LevelData[i].GetBestTrophy() == FRAMES.FRM_Trophy_Silver)
                {
                    nTotalSilver = nTotalSilver + 1;
                }
            }
            return nTotalSilver;
        }
        public static int GetTotalBronze()
        {
            int nTotalBronze = 0;
            for (int i = 1; i < Table_Level_Discription.m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (Table_Level_Discription.m_Level_Discription.Table_LevelData[i].GetBestTrophy() == FRAMES.FRM_Trophy_Bronze)
                {
                    nTotalBronze = nTotalBronze + 1;
                }
            }
            return nTotalBronze;
        }
        /// <summary>
        /// Goes through IsLevelLocked, so the result depends on trial mode: in trial it counts the
        /// full-game-only rows.
        /// </summary>
        public static int GetTotalLocked()
        {
            int nTotalLocked = 0;
            for (int i = 1; i < Table_Level_Discription.m_Level_Discription.Table_LevelData.Length; i++)
            {
                if (Table_Level_Discription.m_Level_Discription.Table_LevelData[i].IsLevelLocked())
                {
                    nTotalLocked = nTotalLocked + 1;
                }
            }
            return nTotalLocked;
        }
    }
}
