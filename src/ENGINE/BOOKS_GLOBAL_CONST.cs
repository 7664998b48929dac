namespace ENGINE
{
    /// <summary>
    /// Brick re-sizable sizes
    /// </summary>
    public enum BRICKS_DISPLAYSIZE
    {
        /// <summary>
        /// Both sizes are 32, so display and storage bricks are the same square for now and either
        /// enum can be changed alone.
        /// </summary>
        WIDTH = 32,
        HEIGHT = 32,
    }
    public enum BRICKS_SIZE
    {
        WIDTH = 32,
        HEIGHT = 32,
    }
}
