namespace TheGame
{
    public enum MAP3D
    {
        MAP3D_Map3D_Test = 1,
        MAP3D__MapTest,

        /// <summary>
        /// Car-game maps; only maps 1 and 2 are registered (RawData_Map3D).
        /// </summary>
        MAP3D_L02_GrounTest,
        MAP3D_L00_2by2_Sand,
        MAP3D_2by2_CornField,
   
        /// <summary>
        /// 6: one past the highest 3D map id.
        /// </summary>
        MAP3D_LASTID
    }

    public enum MODELS
    {
        /// <summary>
        /// 0 is the empty slot of Model_Manager.m_Models: no model.
        /// </summary>
        NONE = 0,
        MODEL_NON = NONE,
        MOD_NO_MODEL = NONE,
        MOD_Shape_Box = 1,
        MOD_Shape_BackGround,
        MOD_Shape_TwoA,
        MOD_Shape_X,
        MOD_Shape_C,
        MOD_Grid,
        MOD_Selector,
        MOD_Shape_TwoB,
        MOD_Shape_T,
        MOD_MODELTEST,
        MOD_Shape_L,
        MOD_Shape_Three,
        MOD_Shape_2D_Box,
        MOD_Shape_ZigZagA,
        MOD_Shape_ZigZagB,
        MOD_Shape_6,
        MOD_Shape_7,
        MOD_Shape_Up_L,
        MOD_Shape_Small_L,
        MOD_CopyTest,
        MOD_Shapes_Single,
        /// <summary>
        /// MOD_Medal_Gold is 22; 23 and 24 have no name before MOD_Title at 25.
        /// </summary>
        MOD_Medal_Gold,

        MOD_Title = 25,
        MOD_Shapes_MainBody,
        MOD_ArrowTest,
        MOD_Shapes_Outter,
        /// <summary>
        /// Jumps from MOD_Shapes_Outter at 28 to 41, so MOD_TestEffect is 45.
        /// </summary>
        MOD_Ring = 41,
        MOD_SemiSphere,
        MOD_SemiSphereRing,
        MOD_Sphere,
        MOD_TestEffect,

        /// <summary>
        /// Models of the car game, 46 to 90; Model_Manager.m_Models has no entries for them.
        /// </summary>
        MOD_Car_Wheel_Left = 46,
        MOD_Car_Wheel_Right,
        MOD_Jeep_Body_Open,
        MOD_Jeep_Glass,
        MOD_Jeep_HeadLights,
        MOD_Jeep_StearingWheel,
        MOD_QuadBike,
        MOD_Quad_HeadLights,
        MOD_Quad_Wheel_Left,
        MOD_Quad_Wheel_Right,
        MOD_SideBySide_Body,
        MOD_SbS_Wheel_Left,
        MOD_SbS_Wheel_Right,
        MOD_Monster_Under_FT,
        MOD_Monster_Wheel_Left,
        MOD_Monster_Wheel_Right,
        MOD_Fence,
        MOD_Fence_Rot,
        MOD_Fence_Long,
        MOD_Fence_Long_Rot,
        MOD_FlatSet,
        MOD_FlagSet_Rot,
        MOD_ArrowDown,
        MOD_Concreat_Ring_A,
        MOD_Concreate_Tubes,
        MOD_House_A,
        MOD_Pen,
        MOD_BrickWall_NS,
        MOD_BrickWall_EW,
        MOD_BrickWall_END,
        MOD_StoneWall_NS,
        MOD_StoneWall_EW,
        MOD_StoneWall_NS_Broken,
        MOD_StoneWall_EW_Broken,
        MOD_Traffic_Cone,
        MOD_Rock,
        MOD_RockBig,
        MOD_Tree,
        MOD_Tree_Dead,
        MOD_Trees_Leaves,
        MOD_Mole,
        MOD_Mole_MudRing,
        MOD_Mole_MudRock,
        MOD_UFO_Base,
        MOD_UFO_Base_Beam,

        /// <summary>
        /// 91, one past MOD_UFO_Base_Beam; also used as "no model".
        /// </summary>
        MOD_LASTID,
    }

    public enum AVATARANIMS
    {
        /// <summary>
        /// Avatar animations of the car game, 1 to 11; RawData_AvatarAnims3D registers none.
        /// </summary>
        AVAM_Driving_Idle_A = 1,
        AVAM_Driving_Turn_Left,
        AVAM_Driving_Turn_Right,
        AVAM_Passanager_Idle_A,
        AVAM_Quad_Idle_A,
        AVAM_Quad_Idle_Stand,
        AVAM_Standing_Idle_A,
        AVAM_Standing_Idle_B,
        AVAM_Standing_Idle_C,
        AVAM_UFO_BeamStart,
        AVAM_UFO_Beam,

        AVAM_LASTID,
    }

    public enum BOOK
    {
        BOOK_LASTID = 1,
    }

    public enum BRICKANIM
    {
        BAN_LASTID = 1,
    }

    public enum CHARACTERSETS
    {
        /// <summary>
        /// 2 to 27 and 29 have no name here.
        /// </summary>
        CST_Player_Rat = 1,

        CST_LOD_Loading = 28,

        CST_024_SparkController = 30,

        /// <summary>
        /// Character sets of the miner game, 31 to 42; RawData_CharacterSets registers none.
        /// </summary>
        CST_MainPlayers = 31,
        CST_Lost_Miner_A,
        CST_Lost_Miner_B,
        CST_Lost_Miner_C,
        CST_Lost_Miner_D,
        CST_Lost_Miner_E,
        CST_Lost_Miner_F,
        CST_Losr_Miner_G,
        CST_Lost_Miner_H,
        CST_Lost_Miner_I,
        CST_Ant_A,
        CST_Ant_B,

        CST_LASTID,
    }

    /// <summary>
    /// Character-set ids that RawData_CharacterSets registers (Character_Manager slots, below
    /// 100). MAP_TEST1 is set 1, the set every sprite starts with.
    /// </summary>
    public enum MAP_LIST
    {
        MAP_TEST1 = 1,
        MAP_Menu_Game_Win_00 = 2,
        MAP_Menu_559 = 3,
    }

    /// <summary>
    /// Slot numbers inside a character set (CharacterData.SetArray, 0 to 23). HUMAN_IS_SET and
    /// ALIEN_IS_SET are the _Dir argument of Animation_2D.SetAnimDatFromCSet (0 takes the Left
    /// entry, anything else the Right). Constants rather than an enum because _Dir is an int.
    /// </summary>
    public static class CHARACTERS
    {
        public const int _PLAYER = 0;
        public const int CHAR_1 = 1;
        public const int CHAR_2 = 2;
        public const int CHAR_3 = 3;
        public const int CHAR_4 = 4;
        public const int CHAR_5 = 5;
        public const int CHAR_6 = 6;
        public const int CHAR_7 = 7;
        public const int CHAR_8 = 8;
        public const int CHAR_9 = 9;
        public const int CHAR_10 = 10;
        public const int CHAR_11 = 11;
        public const int CHAR_12 = 12;
        public const int CHAR_13 = 13;
        public const int CHAR_14 = 14;
        public const int CHAR_15 = 15;
        public const int CHAR_16 = 16;
        public const int CHAR_17 = 17;
        public const int CHAR_18 = 18;
        public const int CHAR_19 = 19;
        public const int CHAR_20 = 20;
        public const int CHAR_21 = 21;
        public const int CHAR_22 = 22;
        public const int CHAR_23 = 23;

        public const int HUMAN_IS_SET = 0;
        public const int ALIEN_IS_SET = 1;
    }

}
