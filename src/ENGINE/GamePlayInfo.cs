/*
 * Holds session-wide play state: four player slots, the game mode, map and level counters, and a
 * table of level groups. The constructor builds group 0 in code, then LoadData fills later entries
 * from content assets, packing the ones that load into consecutive slots from 1. CreateNewPlayer
 * fills player slots, and AddAllPlayerToLevel later turns them into in-level player objects,
 * registering each one with the game code and storing the returned sprite id on the slot. The
 * level-group helpers act on the group selected by PlayingLevelGroup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;

namespace ENGINE
{
    // this class holds all the games play information
    // variables like of how many lifes a player has
    // or how is the game mode going to be single or multiplayer
    public class GamePlayInfo
    {
        /// <summary>
        /// Values start at 1, so the default 0 of an unset field of this type matches no named
        /// mode.
        /// </summary>
        public enum GAMEMODES
        {
            GM_SINGLE_LEVEL = 1,
            GM_LOCAL_GAME = 2,
            GM_NETWORK_GAME = 3,
            GM_SINGLE_LEVEL_SCROLL = 4,
            AD_ANGEL_MODE = 5,
            AD_DEMON_MODE = 6,
        };

        /// <summary>
        /// Four slots, indexed 0 to 3; a null slot is free. CreateNewPlayer(int) uses the pad
        /// number as the slot index.
        /// </summary>
        protected PlayerGamerData[] m_AllPlayers;
        /// <summary>
        /// Index into m_LevelGroup that is used by GetCurrentLevelGroupData and the helpers built
        /// on it.
        /// </summary>
        protected int m_PlayingLevelGroup;
        protected int m_CurrentMap = 1;
        protected int m_InGameLevel;
        protected int m_LevelSet = 1;
        protected DateTime m_LevelTime = new DateTime(2009, 1, 1, 0, 10, 10);
        protected int m_LevelGame = 1;
        protected int m_LastResults;
        protected GAMEMODES m_GameMode = GAMEMODES.GM_LOCAL_GAME;
        /// <summary>
        /// Index 0 holds the single mode group. LoadData fills from index 1 upward, so up to ten
        /// loaded groups fit beside it.
        /// </summary>
        protected LevelGroupData[] m_LevelGroup;

        public float m_Gravity_Direction = 0f;

        public int m_LevelId = 1;
        public int m_LevelTimeIndex = 1;
        public int m_GamesToPlayIndex = 4;
        public int m_GoalTarget = 5;

        /// <summary>
        /// Creates group 0 before calling LoadData, so the loader can start at index 1 without
        /// overwriting it. _i stays 0 throughout.
        /// </summary>
        public GamePlayInfo()
        {
            m_AllPlayers = new PlayerGamerData[4];
            int _i = 0;
            m_PlayingLevelGroup = 0;
            m_LevelGroup = new LevelGroupData[11];
            m_LevelGroup[_i] = new LevelGroupData("Single");
            m_LevelGroup[_i].m_bForceDisplayScore = true;

            LoadData();
        }
        /// <summary>
        /// Tries ten assets, numbered 1 to 10 and zero-padded to three digits (i = 7 gives 007, i =
        /// 10 gives 010). id advances only when an asset loads fully, so if asset 003 fails, asset
        /// 004 goes into slot 3 and the loaded groups stay packed. A failure after the group object
        /// is created leaves that object in slot id until a later success replaces it.
        /// </summary>
        public void LoadData()
        {
            int id = 1; // 0 is used the single mode
            for (int i = 1; i < 11; i++)
            {
                string _sNumber = i.ToString();
                // Each check adds one leading zero while the string is shorter than three
                // characters.
                if (_sNumber.Length < 3)
                    _sNumber = "0" + _sNumber;
                if (_sNumber.Length < 3)
                    _sNumber = "0" + _sNumber;
                if (_sNumber.Length < 3)
                    _sNumber = "0" + _sNumber;

                // Any exception, such as a missing asset, is swallowed, and that number is
                // skipped.
                try
                {
                    // load up the normal level data		
                    m_LevelGroup[id] = new LevelGroupData("Normal " + _sNumber);
                    MapTriggerRaw _maptrigger;
                    _maptrigger = TheGame.Game1.content.Load<MapTriggerRaw>("Graphics\\LGroups\\LevelGroupID_" + _sNumber);
                    int _version;
                    _version = (int)_maptrigger.m_Version;
                    int _triggercount; ;
                    _triggercount = (int)_maptrigger.m_TriggerCount;

                    // create the array for the max levels to play
                    m_LevelGroup[id].m_LevelArray = new int[_triggercount];

                    // Three 16-bit words come before the level list and have to be read first, so
                    // that the reader is positioned at the first level entry.
                    UInt16 _start = (UInt16)_maptrigger.ReadUInt16();
                    UInt16 _end = (UInt16)_maptrigger.ReadUInt16();
                    UInt16 _reserved = (UInt16)_maptrigger.ReadUInt16();
                    int _cnt=0;
                    // Reads _triggercount 16-bit level numbers in order; a count of zero leaves an
                    // empty array.
                    while (_triggercount != 0)
                    {
                        m_LevelGroup[id].m_LevelArray[_cnt++] = (int)_maptrigger.ReadUInt16();
                        _triggercount--;
                    }
                    m_LevelGroup[id].m_bForceDisplayScore = true;
                    id++;
                }
                catch 
                {
                }
            }
        }
        public void SetLastResults(int _results)
        {
            m_LastResults = _results;
        }
        public int GetLastResults()
        {
            return m_LastResults;
        }
        public void SetCurrentLevelGroup(int _LevelGroup)
        {
            m_PlayingLevelGroup=_LevelGroup;
        }
        public int GetCurrentLevelGroup()
        {
            return m_PlayingLevelGroup;
        }
        public LevelGroupData GetCurrentLevelGroupData()
        {                
                return GetLevelGroupData(PlayingLevelGroup);            
        }
        /// <summary>
        /// Returns the entry or null. An index outside 0 to 10 throws from the array access.
        /// </summary>
        public LevelGroupData GetLevelGroupData(int _LevelGroupID)
        {
            if(m_LevelGroup[_LevelGroupID]!=null)
                return(m_LevelGroup[_LevelGroupID]);

            return null;
        }
        /// <summary>
        /// Resets the first 20 played flags of the current group. The group must exist and its
        /// m_LevelPlayed must hold at least 20 entries.
        /// </summary>
        public void ClearPlayerLevelFlags()
        {
            for (int i = 0; i < 20; i++)
            {
                GetCurrentLevelGroupData().m_LevelPlayed[i] = false;
            }
        }
        public void SetRandomPlayOnLevels(bool _set)
        {
            GetCurrentLevelGroupData().m_bRandomPlay=_set;
        }
        public int PlayingLevelGroup
        {
            get { return m_PlayingLevelGroup; }
            set { m_PlayingLevelGroup = value; }
        }
        public int LevelSet
        {
            get { return m_LevelSet; }
            set { m_LevelSet = value; }
        }
        public DateTime LevelTime
        {
            get { return m_LevelTime; }
            set { m_LevelTime = value; }
        }
        public int LevelGame
        {
            get { return m_LevelGame; }
            set { m_LevelGame = value; }
        }
        public int InGameLevel
        {
            get { return m_InGameLevel; }
            set { m_InGameLevel = value; }
        }
        public void InGameLevelNextLevel()
        {
            m_InGameLevel++;
        }
        /// <summary>
        /// For each occupied slot, creates a PlayerData_Shapes and registers it with the game code
        /// through SetItemLower. It stores the returned id as the slot's sprite id, then links the
        /// slot data to the new player before calling Init.
        /// </summary>
        public void AddAllPlayerToLevel()
        {
            int _i;
            for (_i = 0; _i < 4; _i++)
            {
                if (m_AllPlayers[_i] != null)
                {
                    int _id = 0;
                    PlayerData_Shapes _player = new PlayerData_Shapes();
                    _id = TheGame.Game1.m_gGameBase.GetGameCode().SetItemLower(_player);

                    m_AllPlayers[_i].m_SpriteID = _id;

                    // connect the engine player data to the module code
                    _player.m_PlayerGamerData = m_AllPlayers[_i];
                    _player.Init();
                }
            }
        }
        public void AddDefaultPlayerToLevel()
        {        
        }
        public void ClearPlayerGamerData()
        {
            for (int i = 0; i < 4; i++)
            {
                m_AllPlayers[i] = null;
            }
        }
        /// <summary>
        /// Returns the lowest free index, or -1 when all four slots are taken.
        /// </summary>
        public int GetEmptyPlayerGamerDataSlot()
        {
            int idFree=-1;
            for (int _i = 0; _i < 4; _i++)
            {
                if (m_AllPlayers[_i] == null)
                {
                    idFree = _i;
                    break;
                }
            }
            return (idFree);
        }
        /// <summary>
        /// Matches the tag exactly; the first match wins, and null is returned when there is none.
        /// </summary>
        public PlayerGamerData GetPlayerGamerData(string sGameTag)
        {            
            for (int _i = 0; _i < 4; _i++)
            {
                if (m_AllPlayers[_i] != null)
                {
                    if (m_AllPlayers[_i].m_PlayerGameTag == sGameTag)
                        return (m_AllPlayers[_i]);
                }
            }
            return (null);
        }
        public PlayerGamerData GetPlayerGamerData(int _index)
        {
            return (m_AllPlayers[_index]);
        }
        public void SetPlayerGamerData(int _index,PlayerGamerData _pData)
        {
            m_AllPlayers[_index]=_pData;
        }
        public void RemovedPlayerGamerData(int _index)
        {
            m_AllPlayers[_index] = null;
        }
        /// <summary>
        /// Clears every slot with that tag, not only the first.
        /// </summary>
        public void RemovePlayerGamerData(string sGameTag)
        {
            
            for (int _i = 0; _i < 4; _i++)
            {
                if (m_AllPlayers[_i] != null)
                {
                    if (m_AllPlayers[_i].m_PlayerGameTag == sGameTag)
                        m_AllPlayers[_i] = null;
                }
            }
        }
        public void RemovePlayerGamerData()
        {

            for (int _i = 0; _i < 4; _i++)
            {
                if (m_AllPlayers[_i] != null)
                {                        
                    m_AllPlayers[_i] = null;
                }
            }
        }
        public int CountLivePlayer()
        {
            int _cnt = 0;
            for (int _i = 0; _i < 4; _i++)
            {
                // is player here?
                if (m_AllPlayers[_i] != null)
                {
                    _cnt++;
                }
            }
            return (_cnt);
        }
        /// <summary>
        /// Takes the lowest free slot. The caller must make sure one exists, because with all four
        /// taken the index is -1 and the array access throws.
        /// </summary>
        public int CreateNewPlayer(NetworkGamer _GamerXBoxInfo, int _PadNumber)
        {
            int idFree = 0;
            idFree = GetEmptyPlayerGamerDataSlot();

            // create a new player entry
            m_AllPlayers[idFree] = new PlayerGamerData(_GamerXBoxInfo);
            m_AllPlayers[idFree].m_ID = idFree;
            m_AllPlayers[idFree].m_PadNumber = _PadNumber;
            m_AllPlayers[idFree].m_bLocal = _GamerXBoxInfo.IsLocal;
            m_AllPlayers[idFree].m_Profile 
                = _GamerXBoxInfo.GetProfile();

            // set default to redman for now
            m_AllPlayers[idFree].SetCharSet(2);
            return (idFree);
        }
        /// <summary>
        /// Uses the pad number as the slot index and replaces whatever was there. The tag becomes
        /// the constructor's default tag with the pad number appended.
        /// </summary>
        public int CreateNewPlayer(int _PadNumber)
        {
            int idFree = _PadNumber;

            // create a new player entry
            m_AllPlayers[idFree] = new PlayerGamerData();
            m_AllPlayers[idFree].m_PlayerGameTag = m_AllPlayers[idFree].m_PlayerGameTag + _PadNumber.ToString();
            m_AllPlayers[idFree].m_ID = idFree;
            m_AllPlayers[idFree].m_PadNumber = _PadNumber;
            m_AllPlayers[idFree].m_bLocal = true;

            return (idFree);
        }

        public GAMEMODES GetGameMode()
        {
            return (m_GameMode);
        }
        public void SetGameMode(GAMEMODES _NewGameMode)
        {
            m_GameMode = _NewGameMode;
        }
        public int GetCurrentMapId()
        {
            return (m_CurrentMap);
        }
        public void SetCurrentMapId(int _MapID)
        {
            m_CurrentMap = _MapID;
        }

        public void UpdateGravity()
        {                        
        }
    }
}
