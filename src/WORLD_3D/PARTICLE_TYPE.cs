namespace WORLD_3D {
    // particles
    public enum PARTICLE_TYPE {
        /// <summary>
        /// Zero is kept for the no-particle case.
        /// </summary>
        NONE = 0,
        SHAPES_DUSTLAND = 1,
    }
}
