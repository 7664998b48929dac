/*
 * Settings for a short mud burst on the "mud" texture: up to 300 particles living 1 second, rising
 * at 10 to 30 under a gravity of -25. They do not rotate and are drawn with non-premultiplied
 * blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
   internal  class Mole_ParticleSystem : XNA_ParticleSystem
   {
     public Mole_ParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "mud";

            settings.MaxParticles = 300;

            settings.Duration = TimeSpan.FromSeconds(1);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 10;
            settings.MaxVerticalVelocity = 30;

            settings.Gravity = new Vector3(0, -25, 0);

            settings.EndVelocity = 0.05f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Compared with Mud_ParticleSystem, which shares the texture, start sizes are larger
            // (20 to 30), and the burst is lower and half as long.
            settings.MinStartSize = 20;
            settings.MaxStartSize = 30;


            settings.MinEndSize = 50;
            settings.MaxEndSize = 90;

              settings.BlendState = BlendState.NonPremultiplied; 

        
        }
    
   }
}
