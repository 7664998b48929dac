/*
 * Lets a player walk as an avatar. It loads the signed-in gamer's avatar asynchronously, steers
 * and moves the shared player position across the terrain on each update, and hands drawing to
 * AvatarControl. m_PlayerBase is the player record it moves, and AvatarControl holds the avatar
 * renderer and animation.
 */
using System;
using System.Xml.Serialization;
using TheGame;
using MATH_LIB;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using ENGINE;
using CAR_3D;

namespace VEHICLE_3D
{
    public class Avatar_Walking : VEHICLE_Base
    {
        AvatarDescription m_AvatarDescription_SignedIn;

        public int m_AvatarId = -1;
        AvatarControl m_AvatarControl;
        public int m_AvatarDelay;

        /// <summary>
        /// The avatar description is requested only when a gamer is signed in on the main active
        /// pad; otherwise AvatarControl never gets a description or renderer from here.
        /// </summary>
        public Avatar_Walking(WORLD_3D.PlayerData_World3D _PlayerBase )
        {
            m_VehicleType = VEHICLETYPES.AVATAR;
            m_PlayerBase = _PlayerBase; 

            m_AvatarControl = new AvatarControl();
           
            if (Gamer.SignedInGamers[(PlayerIndex)(GameCode.m_Controls.GetMainActivePad())] != null)
            {
                AvatarDescription.BeginGetFromGamer(Gamer.SignedInGamers[(PlayerIndex)(GameCode.m_Controls.GetMainActivePad())], LoadAvatarDescription, null);
            }
        }

        /// <summary>
        /// Completion callback for BeginGetFromGamer; an invalid description leaves AvatarControl
        /// unchanged.
        /// </summary>
        private void LoadAvatarDescription(IAsyncResult result)
        {
            // Get the avatar description, then use it to initialize the renderer.
            this.m_AvatarDescription_SignedIn = AvatarDescription.EndGetFromGamer(result);
                
            if (m_AvatarDescription_SignedIn.IsValid)
            {
                m_AvatarControl.m_AvatarDescription = m_AvatarDescription_SignedIn;
                m_AvatarControl.m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription_SignedIn );
            }
        }

        /// <summary>
        /// Forward speed along the player's facing; the X button sets it to zero, and the Math_Lib
        /// calls bound and damp it.
        /// </summary>
        public float m_fPower;

        public override void Update()
        {
            if (ENGINE.GameCode.m_Controls.pControl[(ENGINE.GameCode.m_Controls.GetMainActivePad())].m_Button_X)
            {
                m_fPower = 0;

            }

            Math_Lib.Cap(ref m_fPower, 3.5f, -1.5f);
            Math_Lib.Drag_Positive(ref m_fPower, 0.04f);
            Math_Lib.Drag_Negitave(ref m_fPower, 0.03f);

            float StickX = GameCode.m_Controls.pControl[(ENGINE.GameCode.m_Controls.GetMainActivePad())].m_StickX;

            float avatarWheelRotationInc = 0.04f;

            // Yaw turns by stick X times 0.04 radians per update, so a full stick of 1 turns 0.04
            // radians, about 2.3 degrees. The subtraction makes a positive stick turn toward
            // negative yaw.
            float fWheelPpos = StickX * avatarWheelRotationInc;

            m_PlayerBase.m_Rotation.Y -= fWheelPpos;

               
            Vector3 newPPos = new Vector3();
            newPPos.X = 0;
            newPPos.Y = 0;
            newPPos.Z = m_fPower;

            Vector3 vRot;

            vRot = m_PlayerBase.m_Rotation;

            // The rotation order X, Z, Y is the one used for drawing solid objects, so the walk
            // direction follows the player's local Z axis.
            Matrix matWorld = Matrix.CreateRotationX(vRot.X) * Matrix.CreateRotationZ(vRot.Z) * Matrix.CreateRotationY(vRot.Y);
            Vector3 Output = Vector3.TransformNormal(newPPos, matWorld);

            m_PlayerBase.m_Position += Output;
            float newPPos_Y;
            newPPos_Y = Base_Items.GetCurrentMap3D().GetHightMap(m_PlayerBase.m_Position).Y;

            // Height is taken straight from the height map after moving, so the avatar stays on
            // the ground with no falling.
            m_PlayerBase.m_Position.Y = newPPos_Y;

            // Idle animations start whenever no other avatar animation is playing.
            if (!m_AvatarControl.Update_IsPlaying() )
            {
                m_AvatarControl.SetDriverIdles(m_PlayerBase);
            }

            Vector3 vecNormal;

            vecNormal = new Vector3();

            Vector3 Uppos = m_PlayerBase.m_Position;

            Base_Items.GetCurrentMap3D().GetHightMapNormal(Uppos, ref vecNormal);
          


            // f is acos of the normal's X; on flat ground X is 0 and f is pi/2.
            float f = (float)Math.Acos((double)vecNormal.X);
 
             Uppos.Y += 15;

            Vector3 newLook;
            newLook = Uppos;

            float newLook_X, newLook_Z;

            // The look point is 15 units above the avatar, moved by 50 sin f in X and lowered by
            // 50 cos f. On flat ground that is 50 units along X with no drop.
            newLook_Z = (float)Math.Sin(f) * 50;
            newLook_X = (float)Math.Cos(f) * 50;


            newLook.X += newLook_Z;
            newLook.Y -= newLook_X;
      
        }


        public override void Draw()
        {
            // Draws at the player's current position and rotation, which Update has just moved.
            m_AvatarControl.Draw(m_PlayerBase.m_Position, m_PlayerBase.m_Rotation);
        }

    }
}
