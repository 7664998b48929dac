/*
 * Settings for water spray: up to 300 particles on the "water" texture living 2 seconds, launched
 * up at 50 to 80 with a gravity of -95. They do not rotate and are drawn with non-premultiplied
 * blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class Water_ParticleSystem : XNA_ParticleSystem
    {
        public Water_ParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "water";

            settings.MaxParticles = 300;

            settings.Duration = TimeSpan.FromSeconds(2);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 50;
            settings.MaxVerticalVelocity = 80;

            // Matches Mud_ParticleSystem setting for setting, apart from the texture and a gravity
            // of -95 instead of -25.
            settings.Gravity = new Vector3(0, -95, 0);

            settings.EndVelocity = 0.05f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 6;
            settings.MaxStartSize = 15;


            settings.MinEndSize = 80;
            settings.MaxEndSize = 130;

              settings.BlendState = BlendState.NonPremultiplied; 

        
        }
    }
}
