using Microsoft.Xna.Framework;

namespace ENGINE
{
    /// <summary>
    /// list of playing state that animated sprite, has
    /// </summary>
    public enum ANIMPLAYBACK_TYPE
    {

        /// <summary>
        /// ANIMPLAY_NONE is 0, the value a new field holds before a playback mode is set.
        /// </summary>
        ANIMPLAY_NONE = 0,
        ANIMPLAY_LOOP,
        ANIMPLAY_ONCE,
        ANIMPLAY_JUMPANIM,
        ANIMPLAY_MAX,
    }
}
