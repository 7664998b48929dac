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

        Temp2 = 23,
        /// <summary>
        /// MAX (24) is one past the highest frame, Temp2 at 23.
        /// </summary>
        MAX = 24,
    };
    #endregion ------------------------------------------------------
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
        /// here.
        /// </summary>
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

        FRM_Buttons_B = 166,
        FRM_Buttons_A = 167,
        FRM_Buttons_X = 168,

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
        GFS_LASTID = 117
    };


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
        /// 53, one past MAP_6b6_12 at 52.
        /// </summary>
        MAP_LASTID,


    }
}
