/*
 * Base vehicle holding its vehicle type and owning player data; Update, Draw and Draw_Glass are
 * empty virtual hooks for subclasses to override.
 */
using ENGINE;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace VEHICLE_3D
{
    public class VEHICLE_Base
    {
        public VEHICLETYPES m_VehicleType;
        public WORLD_3D.PlayerData_World3D m_PlayerBase;
        public VEHICLE_Base()
        {

        }


        public virtual void Update()
        {

        }
        public virtual void Draw_Glass()
        {

        }
        public virtual void Draw()
        {

        }
    }
}
