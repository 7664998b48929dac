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

        /// <summary>
        /// Bounds of the game-mode menu value, both included: NONE is the logo screen (the first
        /// row of Table_Level_Discription) and CARGAMEQTY the number of playable modes, which is
        /// also the last one.
        /// </summary>
        CARGAME_LOGOSCREEN = NONE,
        CARGAMEQTY = MOLE_CHASER,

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
