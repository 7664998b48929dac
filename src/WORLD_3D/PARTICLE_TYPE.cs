/*
 * Lists particle effect kinds: NONE is 0, and the other kinds use ids 1 to 6.
 */
namespace WORLD_3D {
    // particles
    public enum PARTICLE_TYPE {
        NONE = 0,
        SHAPES_DUSTLAND = 1,
        CAR_DUST = 2,
        CAR_MUD = 3,
        CAR_WATER = 4,
        CAR_WATER_SPLASH = 5,
        CAR_MOLE_DIRT = 6,
    }
}
