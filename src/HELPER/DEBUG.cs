/*
 * Lists debug options, from NONE at 0 to MAX at 6.
 */
namespace HELPER
{
    public enum DEBUG
    {
        NONE = 0,
        GAME_FULL,
        GAME_UPDATE,
        GAME_DRAW,
        DRAW_LAYER_1,
        DRAW_MAP,
        MAX,
    }
}
