namespace TheGame {
    // pages
    public enum PAGES {
        /// <summary>
        /// Page ids are sparse and keep their explicit values, so a new page takes an unused number
        /// rather than shifting existing ones. NONE (0) means "no page".
        /// </summary>
        NONE = 0,
        PAG_Cursor_Selected = 3,
        PAG_MenuButton_Effects = 6,
        PAG_HUD = 7,
        PAG_Logo=8,
        PAG_Buttons=9,
        PAG_Trophy_Gold=10,
        PAG_Col_Blue = 12,
        PAG_Col_Red = 13,
        PAG_Col_White = 14,
        PAG_Col_DarkGrey = 15,
        PAG_Col_Green = 16,
        PAG_Col_LightGrey = 17,
        PAG_Col_Orange = 18,
        PAG_Col_Purple = 19,
        PAG_Col_Yellow = 20,
        PAG_Get_Ready_Go = 27,
        PAG_Red = 28,
        PAG_Brown = 29,
        PAG_Blue = 37,
        PAG_Yellow = 38,
        PAG_DarkGray = 39,
        PAG_Green = 40,
        PAG_White = 41,
        PAG_Trophy_Silver = 46,
        PAG_MenuButtons2 = 49,
        PAG_Trophy_Bronze = 50,
        PAG_Cursor =52,
        PAG_BackGrounds = 53,
        PAG_BackGround_Overlay = 55,
        PAG_Locked=60,
        PAG_AD_=61,
        PAG_AD_2 = 62,

        PAG_MenuButtons = 77,

        /// <summary>
        /// Pages of the car, miner and debug screens; none of them is registered in RawData_Pages.
        /// PAGE_TITLE is never loaded: Page_Manager.RequestLoadIfNot reports it as loaded.
        /// </summary>
        PAGE_TITLE = 78,
        PAG_FLYING_SLOAG = 79,
        PAG_Garde_1 = 80,
        Addon_Envioments = 81,
        PAG_Ground_1 = 82,
        PAG_Ground_2 = 83,
        PAG_Ground_3 = 84,
        PAG_Ground_4 = 85,
        PAG_FlagPostFX_0 = 86,
        PAG_FlagPostFX_1 = 87,
        PAG_FlagPostFX_2 = 88,
        PAG_Master_Ground_Grass = 89,
        PAG_Master_Ground_Sand = 90,
        PAG_Master_Ground_Corn = 91,
        PAG_Main_Player = 92,
        PAG_Pickup = 93,
        PAG_Others = 94,
        PAG_MovngBricks = 95,
        PAG_Ants = 96,
        PAG_Bricks_CartTracks = 97,
        PAG_LostMiners_A = 98,
        PAG_LostMiners_B = 99,
        PAG_LostMiners_C = 100,
        PAG_LostMiners_D = 101,
        PAG_LostMiners_E = 102,
        PAG_LostMiners_F = 103,
        PAG_LostMiners_G = 104,
        PAG_LostMiners_H = 105,
        /// <summary>
        /// The highest page id; PAG_LASTID must stay one above it, so raise both together. Page
        /// ids must stay below Page_Manager's 150 slots.
        /// </summary>
        PAG_Lost_Miner_I = 106,
        
        //sort of a delimiter
        PAG_LASTID  = 107
    }
}
