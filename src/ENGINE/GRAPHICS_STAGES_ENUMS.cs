using Microsoft.Xna.Framework;

namespace ENGINE
{ //--------------------------------------
    #region SHAPE THE GAME -------------------------------------
    public enum FrameTypes
    {
        WALK = 0,
        STAND = 1,
        JUMP = 2,
        ATTACK = 3,
        HIT = 4,

        /// <summary>
        /// RAMMING and RAM_HIT_WALL share 5 and 6 with STAND_IDLE_1 and STAND_IDLE_2, so turning
        /// the number back into a name gives only one of each pair.
        /// </summary>
        RAMMING = 5,
        RAM_HIT_WALL = 6,

        STAND_IDLE_1 = 5,
        STAND_IDLE_2 = 6,
        STAND_IDLE_3 = 7,
        STAND_SHOCKED = 8,
        HIT_ICE = 9,
        HIT_FIRE = 10,

        TURN_TO_LEFT = 11,

        WALK_CELEBRATE = 12,

        LAND = 13,
        LAND_SLIDE = 14,

        PIT_CHEER = 15,

        PIT_GOAL_SCORE = 16,
        PIT_LOSER = 17,
        PIT_LAND_INJURED = 18,
        PIT_LAND_GOAL = 19,
        PIT_LAND_DUGOUT = 20,
        PIT_IDLE = 21,


        ATTACK_START = 22,

        //SHOOTER
        SRF_DOWN = 0,
        SRF_DOWN_ANGLE = 1,
        SRF_SIDE = 2,
        SRF_UP_ANGLE = 3,
        SRF_UP = 4,
        SRF_STAND_IDLE = 5,
        SRF_IDLE_A = 6,

        //riding
        SRF_RIDING_DOWN = 7,
        SRF_RIDING_DOWN_ANGLE = 8,
        SRF_RIDING_SIDE = 9,
        SRF_RIDING_UP_ANGLE = 10,
        SRF_RIDING_UP = 11,
        SRF_RIDING_STAND_IDLE = 12,
        SRF_SHOOT_DEAD = 13,

        //map level markers (miner map)
        TRIGGERS_LOCKED = 0,
        TRIGGERS_UNLOCKED = 1,
        TRIGGERS_UNLOCKED_WITH_DIAMOND = 2,

        Temp2 = 23,
        /// <summary>
        /// MAX (24) is one past the highest frame, Temp2 at 23.
        /// </summary>
        MAX = 24,
    };
    #endregion ------------------------------------------------------

    /// <summary>
    /// 3D graphic-script ids of the car game's animated objects, compared with Animation_3D.m_AnimId;
    /// they follow TheGame.SCRIPT_GRAPHICS3D in the GRAPHICSSTAGE3D id space. No 3D script is
    /// registered for them.
    /// </summary>
    public enum ANIMATIONS_TYPES
    {
        CLOSED_BARRIER = 22,
        CLOSED_BARRIER_SWING,
        EXPRESS_LARGE_SIGN,
        EXPRESS_SMALL_SIGN,
    }

    /// <summary>
    /// Base maps of the miner game: the maps Menu_MinerMan_Selection opens as play maps (28, 48,
    /// 49); 28 is also PlayerData_MinerMan's default.
    /// </summary>
    public enum MAP_UN_COLLECTED
    {
        UN_COLLECTED_CAVERN = 28,
        UN_COLLECTED_A_TUNNEL = 48,
        UN_COLLECTED_B_TUNNEL = 49,
    }
}

namespace TheGame
{
    public enum ALIENTYPE
    {
        /// <summary>
        /// Ids start at 1; the gaps are ids with no name here, and ALT_BasicAlien is 2.
        /// </summary>
        ALT_MAIN_PLAYER = 1,
        ALT_BasicAlien ,

        //Load Screens
        ALT_LOD_Loading = 36,

        //CharacterSets Based on Frames
        ALT_024_SparkController = 38,


        /// <summary>
        /// ALT_LASTID is one past the highest id, 44.
        /// </summary>
        ALT_027_TimerCloner = 44,

        ALT_LASTID = 45,
    }

    public enum FRAMES
    {
        /// <summary>
        /// Each value is a frame id: implicit members count on from the last explicit one, so
        /// FRM_GridLight is 11, and the jumps (18, 43, 53, 70, 166...) skip frames with no name
        /// here. FRM_NONE (0) is the always empty slot 0 of Frame_Manager.
        /// </summary>
        FRM_NONE = 0,
        FRM_Shape_Box = 1,
        FRM_Shape_Single,
        FRM_Shape_TwoB,
        FRM_Shape_X,
        FRM_Shape_C,
        FRM_Shape_Three,

        FRM_Watermark_Wolf,
        FRM_Buttons_Y,



        FRM_Selector1,


        FRM_GridDark,

        FRM_GridLight,

        FRM_Shape_T = 18,
        FRM_GridLight_2 = 19,

        FRM_GridDark_2 = 20,


        FRM_Shapes_Zig_ZagA = 21,
        FRM_Shapes_Zig_ZapB = 22,
        FRM_Shapes_6 = 23,
        FRM_Shapes_Up_L = 24,

        FRM_MusicBy = 25,
        FRM_WebSite = 26,


        FRM_Trophy_Gold = 27,
        FRM_Trophy_Bronze = 28,
        FRM_Trophy_Silver = 29,



        FRM_Shape_TwoA = 31,
        FRM_Shapes_Small_L = 32,
        FRM_Shapes_L = 33,

        //Menu
        FRM_Menu_Test = 43,
        //Medas
        FRM_Stars_1 = 44,
        /// <summary>
        /// FRM_Stars_1 to FRM_Stars_9 run from 44 to 52, so star n is FRM_Stars_1 + n - 1, and
        /// FRM_Locked_Item's 53 carries straight on.
        /// </summary>
        FRM_Stars_2,


        FRM_Stars_3,
        FRM_Stars_4,

        FRM_Stars_5,
        FRM_Stars_6,

        FRM_Stars_7,
        FRM_Stars_8,
        FRM_Stars_9,


        //sysymbols
        FRM_Locked_Item = 53,
        FRM_Locked_Small,
        FRM_Medal_Gold,
        FRM_Medal_Silver,
        FRM_Medal_Bronze,

        FRM_Clock,
        FRM_Plus_Green,
        FRM_Sub_Green,
        FRM_Sysbols_9,

        FRM_Menu_Grid,
        FRM_Menu_BackDrop,

        FRM_MenuButton2,

        FRM_Menu_Effect,
        FRM_Menu_Effects_Short,

        /// <summary>
        /// FRM_fr_7 is 68; 69 has no name before the cursors at 70.
        /// </summary>
        FRM_fr_6,
        FRM_fr_7,


        FRM_Cursor_TL = 70,
        FRM_Cursor_TR,
        FRM_Cursor_BL,
        FRM_Cursor_BR,

        FRM_Cursor_across,
        FRM_Cursor_UpDown,

        /// <summary>
        /// Ends Table_Color.ColorTable, whose last entries are 93.
        /// </summary>
        FRM_MAPPARTS = 93,

        /// <summary>
        /// Frames of the car-game menus, 100 to 110: empty slots of Frame_Manager.
        /// </summary>
        FRM_Basic_Menu_Button = 100,
        FRM_CIRCLE_HIGHLIGHT,
        FRM_GameMode_Timed,
        FRM_GameMode_AvatarPick,
        FRM_GameMode_Gates,
        FRM_GameMode_Defender,
        FRM_GameMode_MoleChaser,
        FRM_Lock,
        FRM_Locked_Logo,
        FRM_Locked_Text_Box,
        FRM_Parts_score1,

        FRM_Buttons_B = 166,
        FRM_Buttons_A = 167,
        FRM_Buttons_X = 168,
        FRM_Button_A = FRM_Buttons_A,
        FRM_Button_B = FRM_Buttons_B,
        FRM_Button_Y = FRM_Buttons_Y,

        FRM_MenuButton = 315,
        FRM_SparksBlue_1 = 337,

        /// <summary>
        /// One past the highest frame id.
        /// </summary>
        FRM_LASTID = 342,

    };

    /// <summary>
    /// list of the different scripts that we have, so that they can be accessed and jumped to
    /// between all levels of the Game. Enums allow ints to be easily used.
    /// 
    ///  so DO NOT UPDATE THIS BY HAND - ALLOW GameCatalogue to Do THIS - AS WE ADD NEW CATALOGUE ENTRIES,VIA THE EDITOR.
    /// </summary>
    public enum GRAPHICSSTAGE
    {
        /// <summary>
        /// Ids are positions from 1 and are written by the catalogue tool; a hand edit shifts every
        /// later id, e.g. GFS_GS_8 is already 9 because GFS_Menu_ButtonSelected took 8.
        /// </summary>
        GFS_Select_Shape = 1,
        GFS_Blockouttest,
        GFS_BackGrounTest,

        GFS_GS_4,
        GFS_GS_5,
        GFS_GS_6,
        GFS_GS_7,
        GFS_Menu_ButtonSelected,
        GFS_GS_8,
        GFS_GS_9,

        GFS_GS_10,
        GFS_GS_11,
        GFS_GS_12,
        GFS_GS_13,
        GFS_GS_14,
        GFS_GS_15,
        GFS_GS_16,
        GFS_GS_17,
        GFS_GS_18,
        GFS_GS_19,

        GFS_GS_20,

        GFS_Holding_Shape,




        GFS_Level_Start,

        GFS_GetReadyGo,

        GFS_Menu_Grid_ButtonSelected,
        GFS_Menu_Grid_ButtonSelected2,



        GFS_De_Select_Shape,

        GFS_SoundTest,
        GFS_BoxedSheep,
        GFS_Cursor_Start,



        /// <summary>
        /// The cursor scripts follow one shape order, but it is not SHAPETYPE's order, so neither
        /// can be found from the other by offset.
        /// </summary>
        GFS_Cursor_22,
        GFS_Cursor_Plus,
        GFS_Cursor_0,
        GFS_Cursor_Small_L_D,
        GFS_Cursor_Box,
        GFS_Cursor_Small_L_A,
        GFS_Cursor_Small_L_C,
        GFS_Cursor_Small_L_B,
        GFS_Cursor_C_B,
        GFS_Cursor_C_D,
        GFS_Cursor_C_C,
        GFS_Cursor_C_A,
        GFS_Cursor_UP_L_A,
        GFS_Cursor_UP_L_B,
        GFS_Cursor_UP_L_C,
        GFS_Cursor_UP_L_D,
        GFS_Cursor_L_A,
        GFS_Cursor_L_B,
        GFS_Cursor_L_C,
        GFS_Cursor_L_D,
        GFS_ZIG_ZAG_1_A,
        GFS_ZIG_ZAG_1_B,
        GFS_ZIG_ZAG_2_A,
        GFS_ZIG_ZAG_2_B,

        GFS_Cursor_Single,
        GFS_Cursor_Two_A,
        GFS_Cursor_Three_A,
        GFS_Cursor_Three_B,
        GFS_Cursor_Two_B,
        GFS_Cursor_T_A,
        GFS_Cursor_T_B,
        GFS_Cursor_T_C,
        GFS_Cursor_T_D,
        GFS_Menu_Grid_ShowUnLockedAnim,
        GFS_Menu_ButtonLarge,
        GFS_GetReady_Test,
        GFS_ShowOthers,
        GFS_Show_AvatarDriving,
        /// <summary>
        /// GFS_Show_AD_2 is 69; the ids from 70 to 115 have no name here.
        /// </summary>
        GFS_Show_AD_2,
        
       




        /// <summary>
        /// Set by hand to 116, above the generated ids.
        /// </summary>
        GFS_Menu_ButtonSelected_Slider = 116,//done manaully

        /// <summary>
        /// Scripts of the car and miner games, 117 to 156 (GraphicScript_Manager holds ids below
        /// 160).
        /// </summary>
        GFS_Menu_ButtonSelected_LargeB = 117,
        GFS_Menu_Borders_Fill,
        GFS_Menu_CutScene,
        GFS_Help_Message,
        GFS_PressYToRestart,
        GFS_Press_A_Start,
        GFS_Show_A_Button,
        GFS_321_Go,
        GFS_Show_RocksMoving,
        GFS_DonkeyWalk,
        GFS_Need_Gems,
        GFS_Need_LargeSmash,
        GFS_Need_PickAxe,
        GFS_Need_SprayCan,
        GFS_Found_Miner_A,
        GFS_Found_Miner_B,
        GFS_Found_Miner_C,
        GFS_Found_Miner_D,
        GFS_Found_Miner_E,
        GFS_Found_Miner_F,
        GFS_Found_Miner_G,
        GFS_Found_Miner_H,
        GFS_Found_Miner_I,
        GFS_Found_Miner_Ant,
        GFS_Sparks_Moving_Up,
        GFS_Sparks_Moving_Down,
        GFS_Sparks_Moving_Left,
        GFS_Sparks_Moving_Right,
        GFS_Track_H_Left,
        GFS_Track_H_Right,
        GFS_Track_V_Up,
        GFS_Track_V_Down,
        GFS_Track_Up_2_Left,
        GFS_Track_Up_2_Right,
        GFS_Track_Down_2_Left,
        GFS_Track_Down_2_Right,
        GFS_Track_Left_2_Up,
        GFS_Track_Left_2_Down,
        GFS_Track_Right_2_Up,
        GFS_Track_Right_2_Down,

        GFS_LASTID = 157
    };

    /// <summary>
    /// Graphic-script ids by their script name; GS_4_ROAM_TRACERGOLD is the GS_4 script.
    /// </summary>
    public enum GS
    {
        GS_4_ROAM_TRACERGOLD = (int)GRAPHICSSTAGE.GFS_GS_4,
    }

    /// <summary>
    /// Graphic-script ids of sprites from another game; GAM_PLAYER_RED_CAT has no script
    /// registered.
    /// </summary>
    public enum GRAPHICS
    {
        GAM_PLAYER_RED_CAT = 158,
    }

    /// <summary>
    /// Old frame names of the miner game, 111 to 116: empty slots of Frame_Manager.
    /// </summary>
    public enum FRAME
    {
        FME_SB_DiamondIcon = 111,
        FME_SB_LostMiner_Axe,
        FME_SB_LostMiner_Bug_Spray,
        FME_SB_LostMiner_SwingKey,
        FME_MB_Message,
        FME_Help_CTRLIcon,
    }

    /// <summary>
    /// Fade numbers for Menu_Base.SetNextFadeEffect; int constants because it takes an int.
    /// LEVELSTART is the fade the other level restarts use (4).
    /// </summary>
    public static class FADETIMER
    {
        public const int LEVELSTART = 4;
    }


    public enum GRAPHICSSTAGE3D
    {
        /// <summary>
        /// Ids start at 1, so GFS3D_LASTID is 16, one past the last script.
        /// </summary>
        GFS3D_Camera_0 = 1, 
        GFS3D_Camera_02,
        GFS3D_Camera_03,
        GFS3D_Camera_04,
        GFS3D_Camera_05,
        GFS3D_Test3D_Script,
        GFS3D_CameraTest_,
        GFS3D_Camera_Start_v0002,
        GFS3D_Camera_Start_v0003,
        GFS3D_Camera_Start_v0001,
        GFS3D_Camera_Start_v0004,
        GFS3D_Camera_End_v0001,
        GFS3D__ScriptTestSelection,
        GFS3D_Camera_End_v0002,
        GFS3D_Camera_End_v0003,
        GFS3D_LASTID

    };

    /// <summary>
    /// 3D graphic-script ids of the car game's solid objects, 16 to 21, after GRAPHICSSTAGE3D; no
    /// 3D script is registered for them.
    /// </summary>
    public enum SCRIPT_GRAPHICS3D
    {
        SOLID_OBJ3D_BACKGATE_NS_N = 16,
        SOLID_OBJ3D_BACKGATE_NS_S,
        SOLID_OBJ3D_BACKGATE_EW_E,
        SOLID_OBJ3D_BACKGATE_EW_W,
        SOLID_OBJ3D_CONCREATERING_033,
        SOLID_OBJ3D_CONCREATERING_034,
    }
}

namespace GAME
{
    public enum LANGUAGETEXT_CODESIDE
    {
        /// <summary>
        /// Starts at 41, the same as TheGame.LANGUAGETEXT.TXT_LASTID, so code-side text ids follow
        /// on from the catalogue ids (TXT_PressStart is 42).
        /// </summary>
        TXT_Base = 41,
        TXT_PressStart,


        TXT_StartGame,
        TXT_Options,
        TXT_HiScore,

        /// <summary>
        /// Texts of the car-game menus; RawData_LanguageText registers none of them.
        /// </summary>
        TXT_BACK,
        TXT_Back,
        TXT_SELECTED,
        TXT_Next_Level,
        TXT_Replay_Level,
        TXT_Exit_Level,
        TXT_NEXT_TROPHY,
        TXT_UNLOCKED_NEXTLEVEL,
        TXT_GOLD,
        TXT_SILVER,
        TXT_BRONZE,
        TXT_CAR_JEEP_RIGHTHAND,
        TXT_CAR_JEEP_LEFTHAND,
        TXT_CAR_QUAD,
        TXT_CAR_SIDEBYSIDE,
        TXT_CAR_JEEP_MONSTER,
        TXT_GAME_MODE_GATES,
        TXT_GAME_MODE_PICK_AVATAR,
        TXT_GAME_MODE_PARKING,
        TXT_GAME_MODE_AVATAR_DEFENDER,
        TXT_GAME_MODE_MOLE,
        TXT_LEVEL_ID_01,
        TXT_LEVEL_ID_02,
        TXT_LEVEL_ID_03,
        TXT_LEVEL_ID_04,
        TXT_LEVEL_ID_05,
        TXT_LEVEL_ID_06,
        TXT_LEVEL_ID_07,
        TXT_LEVEL_ID_08,
        TXT_LEVEL_ID_09,
        TXT_LEVEL_ID_10,

        /// <summary>
        /// -1, the id RawData_LanguageText gives entries that Language_Manager.Add drops.
        /// </summary>
        NONE = -1,
    }
}

namespace TheGame
{
    public enum LANGUAGETEXT
    {

        TXT_Hello = 1,
        TXT_StartGame,

        TXT_HelloWorld,


        /// <summary>
        /// Resets to 0 after Hello (1), StartGame (2) and HelloWorld (3); the explicit 4 on the
        /// next line skips past them, giving TXT_Purchase_Game 19.
        /// </summary>
        TXT_SinglePlayer = 0,
        TXT_LocalMultiplayer = 4,
        TXT_OnlineMultiplayer,

        TXT_CustomizeTeams,

        TXT_Options,

        TXT_HiScore,


        TXT_ReturnToArcade,

        TXT_PressA,

        TXT_ICON_A,
        TXT_ICON_B,
        TXT_ICON_X,
        TXT_Yes,

        TXT_No,

        TXT_Areyousureyouwishtoexit,

        TXT_ASELECT,
        TXT_BBACK,

        TXT_Purchase_Game,


        /// <summary>
        /// Fixed at 41, above the highest named id (19), and it is the base
        /// GAME.LANGUAGETEXT_CODESIDE counts on from.
        /// </summary>
        TXT_LASTID = 41
    }


    public enum MAPS
    {
        /// <summary>
        /// Map ids start at 1; 10 and 21 have no name, and MAP_4b6_02 is 9.
        /// </summary>
        MAP_4b4_01 = 1,
        MAP_4b4_02,
        MAP_4b4_03,
        MAP_4b4_04,
        MAP_4b4_05,
        MAP_Pic_01_Duck,
        MAP_4b4_06,
        MAP_4b6_01,
        MAP_4b6_02,

        //pic
        MAP_Pic_08_Chrismas_tree = 11,
        MAP_Pic_09_Dog,
        MAP_Pic_05_Flower,
        MAP_Pic_08_Giraffa = 14,
        MAP_Pic_12_Strawberry,
        MAP_Pic_07_TV,
        MAP_Pic_11_Snail,
        MAP_PicLevel_9,
        MAP_Pic_02_House = 19,
        MAP_Pic_03_Tree,
        /// <summary>
        /// The explicit 22 skips 21, and the explicit 23 after it equals the next implicit number
        /// anyway.
        /// </summary>
        MAP_Pic_10_Car = 22,

        MAP_4b4_08 = 23,
        MAP_4b4_07,
        MAP_4b4_09,
        MAP_4b4_10,
        MAP_4b4_11,
        MAP_4b4_12,
        MAP_Pic_04_Cherry,
        MAP_Pic_06_Bed,


        /// <summary>
        /// The explicit 31 equals the next implicit number; the 4b6_03 to 4b6_10 maps then take 33
        /// to 40.
        /// </summary>
        MAP_4b6_11 = 31,
        MAP_4b6_12,

        MAP_4b6_03,
        MAP_4b6_04,
        MAP_4b6_05,
        MAP_4b6_06,
        MAP_4b6_07,
        MAP_4b6_08,
        MAP_4b6_09,
        MAP_4b6_10,

        MAP_6b6_01,
        MAP_6b6_02,
        MAP_6b6_03,
        MAP_6b6_04,
        MAP_6b6_05,
        MAP_6b6_06,
        MAP_6b6_07,
        MAP_6b6_08,
        MAP_6b6_09,
        MAP_6b6_10,
        MAP_6b6_11,
        MAP_6b6_12,

        /// <summary>
        /// 53, one past MAP_6b6_12 at 52. Ids 54 to 67 are shapes levels with no name here.
        /// </summary>
        MAP_LASTID,

        /// <summary>
        /// Maps of the miner game: 100 + the level number in the name, clear of the shapes maps
        /// (1 to 67). Its hub maps 28, 48 and 49 (MAP_UN_COLLECTED) give 128, 148 and 149.
        /// </summary>
        MAP_Menu_Map_A = 100,
        MAP_L0001 = 101,
        MAP_L0002 = 102,
        MAP_L0003 = 103,
        MAP_L0004 = 104,
        MAP_L0005 = 105,
        MAP_L0006 = 106,
        MAP_L0007 = 107,
        MAP_L0008 = 108,
        MAP_L0009 = 109,
        MAP_L0010 = 110,
        MAP_L0011 = 111,
        MAP_L0012 = 112,
        MAP_L0013 = 113,
        MAP_L0014 = 114,
        MAP_L0015 = 115,
        MAP_L0016 = 116,
        MAP_L0017 = 117,
        MAP_L0018 = 118,
        MAP_L0019 = 119,
        MAP_L0020_PLA_Test = 120,
        MAP_L0021 = 121,
        MAP_L0022 = 122,
        MAP_L0023 = 123,
        MAP_L0024 = 124,
        MAP_L0026 = 126,
        MAP_L0027 = 127,
        MAP_L0031 = 131,
        MAP_L0032 = 132,
        MAP_L0033_Lost_Miner = 133,
        MAP_L0034 = 134,
        MAP_L0035 = 135,
        MAP_L0036 = 136,
        MAP_L0037 = 137,
        MAP_L0038_Lost_Miner = 138,
        MAP_L0039 = 139,
        MAP_L0040 = 140,
        MAP_L0041 = 141,
        MAP_L0042_Lost_Miner = 142,
        MAP_L0043 = 143,
        MAP_L0044 = 144,
        MAP_L0045 = 145,
        MAP_L0046 = 146,
        MAP_L0047 = 147,
        MAP_L0051 = 151,
        MAP_L0052_Lost_Miner = 152,
        MAP_L0053 = 153,
        MAP_L0054 = 154,
        MAP_L0055 = 155,
        MAP_L0056 = 156,
        MAP_L0057_Lost_Miner = 157,
        MAP_L0058 = 158,
        MAP_L0059 = 159,
        MAP_L0060_Lost_Miner = 160,
        MAP_L0061 = 161,
        MAP_L0062 = 162,
        MAP_L0063 = 163,
        MAP_L0064_Lost_Miner_Alien = 164,
        MAP_L0065 = 165,
        MAP_L0066 = 166,
        MAP_L0067 = 167,
        ID_MAP_TO_BASE = 128,
        ID_MAP_TO_A_TUNNEL = 148,
        ID_MAP_TO_B_TUNNEL = 149,

        /// <summary>
        /// Maps of the car game, ten per game mode from 201.
        /// </summary>
        MAP_Avatar_L01 = 201,
        MAP_Avatar_L02 = 202,
        MAP_Avatar_L03 = 203,
        MAP_Avatar_L04 = 204,
        MAP_Avatar_L05 = 205,
        MAP_Avatar_L06 = 206,
        MAP_Avatar_L07 = 207,
        MAP_Avatar_L08 = 208,
        MAP_Avatar_L09 = 209,
        MAP_Avatar_L10 = 210,
        MAP_Parking_L01 = 211,
        MAP_Parking_L02 = 212,
        MAP_Parking_L03 = 213,
        MAP_Parking_L04 = 214,
        MAP_Parking_L05 = 215,
        MAP_Parking_L06 = 216,
        MAP_Parking_L07 = 217,
        MAP_Parking_L08 = 218,
        MAP_Parking_L09 = 219,
        MAP_Parking_L10 = 220,
        MAP_Timed_L01 = 221,
        MAP_Timed_L02 = 222,
        MAP_Timed_L03 = 223,
        MAP_Timed_L04 = 224,
        MAP_Timed_L05 = 225,
        MAP_Timed_L06 = 226,
        MAP_Timed_L07 = 227,
        MAP_Timed_L08 = 228,
        MAP_Timed_L09 = 229,
        MAP_Timed_L10 = 230,
        MAP_Defender_L01 = 231,
        MAP_Defender_L02 = 232,
        MAP_Defender_L03 = 233,
        MAP_Defender_L04 = 234,
        MAP_Defender_L05 = 235,
        MAP_Defender_L06 = 236,
        MAP_Defender_L07 = 237,
        MAP_Defender_L08 = 238,
        MAP_Defender_L09 = 239,
        MAP_Defender_L10 = 240,
        MAP_Mole_L01 = 241,
        MAP_Mole_L02 = 242,
        MAP_Mole_L03 = 243,
        MAP_Mole_L04 = 244,
        MAP_Mole_L05 = 245,
        MAP_Mole_L06 = 246,
        MAP_Mole_L07 = 247,
        MAP_Mole_L08 = 248,
        MAP_Mole_L09 = 249,
        MAP_Mole_L10 = 250,
    }
}
