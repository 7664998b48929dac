/*
 * Names the vehicle kinds; NONE is zero, the enum's default value.
 */
namespace VEHICLE_3D
{
    public enum VEHICLETYPES
    {
        NONE =0,
        DOSER,
        LANDROVER,
        LANDROVER2,
        PHYSIC_CAR,
        PHYSIC_CAR2,
        AVATAR
    }
}
