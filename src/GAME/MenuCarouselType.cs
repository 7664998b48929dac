/*
 * Names the menu carousel stages; MAX follows the last stage, GAME_START.
 */
namespace GAME
{
    public enum MenuCarouselType
    {
        NONE =0,
        GAME_MODE,
        GAME_LEVEL,
        GAME_START,
        MAX,
    }
}
