namespace ENGINE
{
    /// <summary>
    /// list of brick types
    /// </summary>
    public enum BRICKTYPES
    {
        /// <summary>
        /// Every value is written out, so stored level data keeps its meaning if members are
        /// reordered; a new type needs a number not already used.
        /// </summary>
        None = 0,
        Jump = 1,
        Solid = 2,
        Ladder = 3,
        SOLID_Ice = 4,
        JUMP_Ice = 5,
        SOLID_Rollers = 6,
        Jump_Rollers = 7,

        // Platforms with gradiens changes
        Plat_p192p32 = 8,
        Plat_p192n32 = 9,
        Plat_p192p32_Ice = 10,
        Plat_p192n32_Ice = 11,
        Plat_p64p32 = 12,
        Plat_p64n32 = 13,
        Plat_p96p32 = 14,
        Plat_p96n32 = 15,
        Plat_p64p32_Ice = 16,
        Plat_p64n32_Ice = 17,
        Plat_p96p16 = 18,
        Plat_p96n16 = 19,
        Plat_p96p16_Ice = 20,
        Plat_p96n16_Ice = 21,

        //Moving Conveyor blocks
        Solid_Converyor = 22,
        Jump_Converyor = 23,
        Solid_Converyor_p96p16 = 24,
        Solid_Converyor_p96n16 = 25,
        Solid_Converyor_p64p16 = 26,
        Solid_Converyor_p64n16 = 27,
        Solid_KILLER = 28,

        Golf_Hole = 29,

        //Solid Blocks with gradiens changes
        Solid_p32p16 = 30,
        Solid_p32n16 = 31,
        Solid_p32p32 = 32,
        Solid_p32n32 = 33,
        Solid_p96p16 = 34,
        Solid_p96n16 = 35,

        Solid_Bullet = 36,

        Water_Shallow = 37,
        Water_Deep = 38,
        Solid_Bullet_Rain = 39,
        /// <summary>
        /// nearMAX (40) and MAX (41) sit above the highest real brick, Solid_Bullet_Rain at 39.
        /// </summary>
        nearMAX = 40,
        MAX = 41,
    };

    /// <summary>
    /// Tile ids the miner-game aliens read and write in MapData.m_MapArray (int cells), so int
    /// constants. BRK_NOBRICK is 0, the value ALIEN_MOVEBRICK clears a tile with; the doors are
    /// the miner game's door tiles (PlayerData_MinerMan.BRICK_IDS.DOOR_OPEN/DOOR_CLOSED); the
    /// others take numbers no BRICK_IDS tile uses.
    /// </summary>
    public static class MAP_BRICKTYPES
    {
        public const int BRK_NOBRICK = 0;
        public const int BRK_MINER_OPEN_DOOR = 17;
        public const int BRK_MINER_CLOSE_DOOR = 18;
        public const int BRK_BLOCKDRAWN = 1280;
        public const int BRK_QUAD1 = 1281;
        public const int BRK_QUAD2 = 1282;
        public const int BRK_QUAD3 = 1283;
        public const int BRK_QUAD4 = 1284;
        public const int BRK_ROCKS = 1285;
        public const int BRK_ROCKDROP_SMASHING = 1286;
        public const int BRK_ANT_SPAWN = 1287;
        public const int BRK_ANT_HILL = 1288;
    }
}
