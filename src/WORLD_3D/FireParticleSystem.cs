/*
 * Settings for fire: the largest pool here at 2400 particles on the "fire" texture, with 2-second
 * lives and a duration randomness of 1. Particles have a small horizontal and ±10 vertical spread,
 * a gravity of +15 on Y that pushes them upward, and additive blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class FireParticleSystem : XNA_ParticleSystem
    {
        public FireParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "fire";

            settings.MaxParticles = 2400;

            settings.Duration = TimeSpan.FromSeconds(2);

            settings.DurationRandomness = 1;


 
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = -10;
            settings.MaxVerticalVelocity = 10;


            settings.Gravity = new Vector3(0, 15, 0);

            // White tint with alpha of only 10 to 40 out of 255, so each particle is faint and
            // brightness builds up where many overlap under additive blending.
            settings.MinColor = new Color(255, 255, 255, 10);
            settings.MaxColor = new Color(255, 255, 255, 40);

    
            
            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 40;



            settings.BlendState = BlendState.Additive;        
        }
    }
}
