namespace TheGame {
    // pages
    public enum PAGES {
        /// <summary>
        /// Page ids are sparse and keep their explicit values, so a new page takes an unused number
        /// rather than shifting existing ones.
        /// </summary>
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

        /// <summary>
        /// The highest page id; PAG_LASTID must stay one above it, so raise both together.
        /// </summary>
        PAG_MenuButtons = 77,
        
        //sort of a delimiter
        PAG_LASTID  = 78
    }
}
