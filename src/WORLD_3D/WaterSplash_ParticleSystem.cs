/*
 * Settings for a short water splash: up to 300 particles on the "water" texture living 1 second,
 * launched up at 50 to 120 under a strong gravity of -95. They spin at up to 2 and are drawn with
 * non-premultiplied blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class WaterSplash_ParticleSystem : XNA_ParticleSystem
    {
        public WaterSplash_ParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "water";

            settings.MaxParticles = 300;

            settings.Duration = TimeSpan.FromSeconds(1);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 50;
            settings.MaxVerticalVelocity = 120;

            settings.Gravity = new Vector3(0, -95, 0);

            settings.EndVelocity = 0.05f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 2;

            // Compared with Water_ParticleSystem it lasts half as long, shoots higher and spins,
            // with start sizes up to 24 and end sizes up to 160.
            settings.MinStartSize = 6;
            settings.MaxStartSize = 24;


            settings.MinEndSize = 80;
            settings.MaxEndSize = 160;

              settings.BlendState = BlendState.NonPremultiplied; 

        
        }
    }
}
