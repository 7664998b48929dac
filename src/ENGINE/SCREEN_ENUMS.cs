/*
 * Holds the screen size, effect switches, grid-appear modes, content-processor ids and
 * particle-system limits and flags as enum constants that other code casts to int.
 */
namespace ENGINE
{
    /// <summary>
    /// screen resolution used by the game
    /// </summary>
    public enum SCREENRES
    {
        WIDTH = 1024,
        HEIGHT = 768,
        /// <summary>
        /// The halves are WIDTH and HEIGHT divided by two: 1024 / 2 = 512 and 768 / 2 = 384.
        /// </summary>
        WIDTH_HALF = 512,
        HEIGHT_HALF = 384,
    }

    public enum EFFECT_LIST
    {
        DROP_RIPPEL = 1,
        /// <summary>
        /// Members share the values 0 and 1, so an int cast back to EFFECT_LIST cannot tell, for
        /// example, DROP_RIPPEL from OBJECT_MOVING_COLOR_EFFECT.
        /// </summary>
        OBJECT_MOVING_COLOR_EFFECT = 1,
        BACKGROUND_Z_OFFSET = 0,
        BACKGROUND_SPRITES_OVERLAP = 0,
        BACKGROUND_BACKDROP = 1,
        BACKGROUND_SPRITES_TWO = 0,
    }

    public enum GRID_APPEAR_EFFECTS
    {
        DROP_NORMAL = 0,
        DROP_SPIN,
        SPLIT,
        MAX,
    }

    public enum CUSTOM_PROCESSOR
    {
        START = 0,
        ModelProcessor,
        DistorterModelProcessor,
        EnvironmentMappedModelProcessor,
        SkinnedModelProcessor,
        VegetationProcessor,
        MAX,
    }

    public enum PS_CONST
    {
        MAX_ELEMENTS = 240,
    }

    /// <summary>
    /// particle system flags, bit based values
    /// </summary>
    public enum PS_FLAGS
    {
        /// <summary>
        /// Each flag is its own bit, so flags combine with OR: GRAVITY | RANDOM_SPIN is 8 + 4 = 12.
        /// </summary>
        START_RANDOM_COLOUR = 1,
        DIR_SPIN = 2,
        RANDOM_SPIN = 4,
        GRAVITY = 8,
    }
}
