namespace CAR_3D
{
    /// <summary>
    /// MAX follows the last real mode, so it equals the number of entries including NONE.
    /// </summary>
    public enum CARGAMEMODE
    {
        NONE =0,
        GATE,
        AVATAR_PICKUP,
        PARKING,
        AVATAR_DEFENDER,
        MOLE_CHASER,
        MAX,

    }

     public enum ENVIOMENTS
    {
        NONE = 0,
        DAY,
        NIGHT,
        DAY_SAND,
        DAY_CORN,
        BLACK_OUT_DRAW,
        INSIDE,
        NIGHT_SKY,
        DAY_SAND_SKY,
    }

}
