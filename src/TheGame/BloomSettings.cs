namespace TheGame
{
    /// <summary>
    /// One look of the bloom pass. Threshold is the brightness (0..1) above which a pixel glows,
    /// Blur the spread of the glow in low-resolution pixels, BloomIntensity and BaseIntensity the
    /// strengths of the glow and of the plain scene when they are added together.
    /// </summary>
    public class BloomSettings
    {
        public string Name;
        public float Threshold;
        public float Blur;
        public float BloomIntensity;
        public float BaseIntensity;

        public BloomSettings(string _Name, float _Threshold, float _Blur, float _BloomIntensity, float _BaseIntensity)
        {
            Name = _Name;
            Threshold = _Threshold;
            Blur = _Blur;
            BloomIntensity = _BloomIntensity;
            BaseIntensity = _BaseIntensity;
        }

        /// <summary>
        /// The settings between _From (at 0) and _To (at 1); the name is _To's.
        /// </summary>
        public static BloomSettings Lerp(BloomSettings _From, BloomSettings _To, float _Amount)
        {
            return new BloomSettings(_To.Name,
                _From.Threshold + (_To.Threshold - _From.Threshold) * _Amount,
                _From.Blur + (_To.Blur - _From.Blur) * _Amount,
                _From.BloomIntensity + (_To.BloomIntensity - _From.BloomIntensity) * _Amount,
                _From.BaseIntensity + (_To.BaseIntensity - _From.BaseIntensity) * _Amount);
        }

        /// <summary>
        /// Chosen by index with SetNextFade: 3 is used at a level's end and on the daily menu, 4 is
        /// the normal look (Game1.m_BloomEffectIndex) and 13 sits behind the pause menus. The
        /// effect option (Menu_Data_Item_Pause_Effect) steps from 1 up to "End", which sends it
        /// back to 4, so "End" must stay last.
        /// </summary>
        public static BloomSettings[] PresetSettings =
        {
            //               Name          Threshold Blur  Bloom  Base
            new BloomSettings("Off",        1.0f,   0.0f,  0.0f,  1.0f),
            new BloomSettings("Subtle",     0.6f,   1.0f,  0.5f,  1.0f),
            new BloomSettings("Soft",       0.3f,   2.0f,  0.7f,  1.0f),
            new BloomSettings("Bright",     0.1f,   2.0f,  1.5f,  1.0f),
            new BloomSettings("Default",    0.5f,   1.5f,  1.0f,  1.0f),
            new BloomSettings("Glow",       0.35f,  2.0f,  1.25f, 1.0f),
            new BloomSettings("Strong",     0.25f,  1.5f,  2.0f,  1.0f),
            new BloomSettings("Blurry",     0.0f,   3.0f,  1.0f,  0.2f),
            new BloomSettings("Dream",      0.2f,   3.0f,  1.5f,  0.8f),
            new BloomSettings("Dim",        0.5f,   1.0f,  0.5f,  0.6f),
            new BloomSettings("Hot",        0.1f,   1.0f,  2.0f,  0.9f),
            new BloomSettings("Haze",       0.05f,  3.0f,  0.8f,  0.7f),
            new BloomSettings("Night",      0.7f,   1.0f,  1.0f,  0.4f),
            new BloomSettings("Paused",     0.3f,   3.0f,  0.6f,  0.4f),
            new BloomSettings("End",        0.5f,   1.5f,  1.0f,  1.0f),
        };
    }
}
