using TheGame;

namespace ENGINE
{
    /// <summary>
    /// The 3D particle presets: the same table and Add calls as Particle_Manager, filled by
    /// RawData_Particle3D.
    /// </summary>
    public class Particle3D_Manager : Particle_Manager
    {
        public override void Load_RawData()
        {
            new RawData_Particle3D();
        }
    }
}
