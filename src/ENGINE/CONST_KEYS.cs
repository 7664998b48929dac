namespace ENGINE
{
    /// <summary>
    /// list of global numbers that the game needs to know about, to set ammount of arrays(not lists as list can grow as needed, once set up).
    /// Normally set up level data and level player.
    /// 
    /// </summary>
    internal enum CONST_KEYS
    {
        /// <summary>
        /// Size of fixed base-node arrays; more than 100 nodes will not fit.
        /// </summary>
        MAX_BASENODES = 100,
    };
}
