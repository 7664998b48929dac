namespace TheGame
{
    public enum MAP3D
    {
        MAP3D_Map3D_Test = 1,
        MAP3D__MapTest,
   
        /// <summary>
        /// 3: only two 3D maps exist.
        /// </summary>
        MAP3D_LASTID
    }

    public enum MODELS
    {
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
        /// Jumps from MOD_Shapes_Outter at 28 to 41, so MOD_TestEffect is 45 and MOD_LASTID 46.
        /// </summary>
        MOD_Ring = 41,
        MOD_SemiSphere,
        MOD_SemiSphereRing,
        MOD_Sphere,
        MOD_TestEffect,

        MOD_LASTID,
    }

    public enum AVATARANIMS
    {
        /// <summary>
        /// A LASTID of 1 means no entries yet; the first would take 1 and push LASTID to 2.
        /// </summary>
        AVAM_LASTID = 1,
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

        CST_LASTID = 31,
    }

}
