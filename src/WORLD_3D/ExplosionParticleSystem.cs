/*
 * Configures the explosion effect: up to 100 particles on the "explosion" texture, each living 2
 * seconds with a duration randomness of 1. They are flung sideways at 20 to 30 and vertically at
 * ±20, tinted dark gray to gray, and drawn additively.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class ExplosionParticleSystem : XNA_ParticleSystem
    {
        public ExplosionParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "explosion";

            settings.MaxParticles = 100;

            settings.Duration = TimeSpan.FromSeconds(2);

            settings.DurationRandomness = 1;


            settings.MinHorizontalVelocity = 20;
            settings.MaxHorizontalVelocity = 30;

            settings.MinVerticalVelocity = -20;
            settings.MaxVerticalVelocity = 20;

            
            // Gravity is left at the base default here, unlike the smoke and mud systems.
            settings.EndVelocity = 0;

  

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            // Every particle starts at size 7 and ends between 70 and 140.
            settings.MinStartSize = 7;
            settings.MaxStartSize = 7;




            settings.MinEndSize = 70;
            settings.MaxEndSize = 140;

              settings.BlendState = BlendState.Additive; 

        
        }
    }
}
