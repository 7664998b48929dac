/*
 * Names the skybox variants; NONE is zero, the enum's default value.
 */
namespace ENGINE
{
    public enum SKYBOX
    {
        NONE =0,
        GREEN,
        NIGHT,
        SAND,
        INSIDE,
    }
}
