/*
 * Names the camera modes; SKY_CAM comes after MAX, so its value is 4.
 */
namespace WORLD_3D
{
    public enum CAMERA_MODE
    {
        NONE = 0,
        FOLLOW_CAM = 1,
        INCAR_CAM,
        MAX,
        SKY_CAM,
    }
}
