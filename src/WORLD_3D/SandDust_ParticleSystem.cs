/*
 * Settings for sand dust: up to 300 particles on the "dust" texture living 2 seconds, launched up
 * at 50 to 80 and sideways at up to 15. A gravity of (-20, -5, 0) drifts them toward -X, and they
 * are drawn additively.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class SandDust_ParticleSystem : XNA_ParticleSystem
    {
        public SandDust_ParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "dust";

            settings.MaxParticles = 300;

            settings.Duration = TimeSpan.FromSeconds(2);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 50;
            settings.MaxVerticalVelocity = 80;

            settings.Gravity = new Vector3(-20, -5, 0);

            settings.EndVelocity = .35f;
            settings.MinRotateSpeed = -.5f;
            settings.MaxRotateSpeed = 0.5f;

            // Particles swell from 4–15 to 150–250, the largest end sizes among these systems,
            // with an end velocity of 0.35 and a slow spin of ±0.5.
            settings.MinStartSize = 4;
            settings.MaxStartSize = 15;


            settings.MinEndSize = 150;
            settings.MaxEndSize = 250;

              settings.BlendState = BlendState.Additive; 

        
        }
    }
}
