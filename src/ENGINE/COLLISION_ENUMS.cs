using Microsoft.Xna.Framework;

namespace ENGINE
{
    public enum SHAPETYPE
    {
        /// <summary>
        /// ST_NONE is 0, so an empty grid cell or zero-initialised field holds no shape.
        /// </summary>
        ST_NONE = 0,
        ST_SINGLE,
        ST_BOX,
        ST_X,
        ST_TWO_A,
        ST_TWO_B,
        ST_THREE_A,
        ST_THREE_B,
        /// <summary>
        /// The four rotations A to D of a shape are consecutive, so ST_SMALL_L_A + r gives rotation
        /// r for r from 0 to 3; keep each set of four together and in order.
        /// </summary>
        ST_SMALL_L_A,

        ST_SMALL_L_B,
        ST_SMALL_L_C,
        ST_SMALL_L_D,

        ST_C_A,

        ST_C_B,
        ST_C_C,
        ST_C_D,

        ST_T_A,

        ST_T_B,
        ST_T_C,
        ST_T_D,

        ST_UP_L_A,

        ST_UP_L_B,
        ST_UP_L_C,
        ST_UP_L_D,

        ST_L_A,

        ST_L_B,
        ST_L_C,
        ST_L_D,

        ZIG_ZAG_1_A,
        ZIG_ZAG_1_B,
        ZIG_ZAG_2_A,
        ZIG_ZAG_2_B,

        /// <summary>
        /// ST_MAX is one past the last shape and can size per-shape tables.
        /// </summary>
        ST_MAX,
    };

    public enum SHAPE_COLOR
    {
        /// <summary>
        /// SC_NONE is 0, the colour of an unset field.
        /// </summary>
        SC_NONE,
        SC_Red,
        SC_Blue,
        SC_White,
        SC_Black,
        SC_Green,
        SC_LightGray,
        SC_Orange,
        SC_Yellow,
        SC_Pink,
        SC_Brown,
        SC_Red_Extra,
        SC_Brown_Extra,
        SC_Green_Extra,

        SC_Extra_C,


        SC_Max,
    };


    public enum SHAPE_CONST
    {
        MAX_SHAPES_LEVELS = 48,
        /// <summary>
        /// The board is 10 columns by 12 rows, 120 cells.
        /// </summary>
        GRID_X = 10,
        GRID_Y = 12,
        SCREEN_XOFFSET = 300,
        SCREEN_YOFFSET = 320,
        TIMEOUT = 1,
       
    };

    public enum LINETYPE
    {
       /// <summary>
       /// NONE is -1 so that 0 stays a real line type, SOLID, and MAX (10) counts SOLID to LADDER.
       /// </summary>
       NONE = -1,
       SOLID = 0,
       PLATFORM = 1,
       SOLID_ICE = 2,
       PLATFORM_ICE = 3,
       SOLID_ROLLER = 4,
       PLATFORM_ROLLER = 5,
       SOLID_CONVEYOR = 6,
       PLATFORM_CONVEYOR = 7,
       KILLER = 8,
       LADDER = 9,
       MAX = 10,

    };

    public enum TYPE
    {
        NONE,
        CIRCLE,
        SQUARE,
        POINT,
        BALL,
    };

    /// <summary>
    /// Collision sizes for MapData.AddToCollision; COLL_ID_ALL is the 32 by 32 box that the
    /// overload without a size uses.
    /// </summary>
    public enum COLL_MASK_ID
    {
        COLL_ID_ALL = 32,
    }

    /// <summary>
    /// Draw ids of graphic-script keys; only keys with draw id 0 take part in collision
    /// (Collision_2D), so a zone is not 0.
    /// </summary>
    public enum MAP_DRAW_IDS
    {
        DRAW_ZONE = 1,
    }
}
