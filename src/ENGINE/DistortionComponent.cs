namespace ENGINE
{
    /// <summary>
    /// Holds the distortion technique names; only the enum is used (DistorterEffect_Base), no
    /// distortion pass is drawn.
    /// </summary>
    public class DistortionComponent
    {
        public enum DistortionTechnique
        {
            ZeroDisplacement,
        }
    }
}
