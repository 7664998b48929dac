/*
 * Settings for explosion smoke: up to 200 particles on the "smoke" texture living 4 seconds,
 * launched sideways at 0 to 50 and vertically at -10 to 50. They are pulled down by a gravity of
 * 20 and rotate at up to ±2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class ExplosionSmokeParticleSystem : XNA_ParticleSystem
    {
        public ExplosionSmokeParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 200;

            settings.Duration = TimeSpan.FromSeconds(4);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 50;

            settings.MinVerticalVelocity = -10;
            settings.MaxVerticalVelocity = 50;

            settings.Gravity = new Vector3(0, -20, 0);

            settings.EndVelocity = 0;

            // Light gray to white tint with end velocity 0.
            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Start size is fixed at 7 and end size runs from 70 to 140, as in the explosion
            // system; no blend state is set, so the base default applies.
            settings.MinStartSize = 7;
            settings.MaxStartSize = 7;


            settings.MinEndSize = 70;
            settings.MaxEndSize = 140;
        }
    }
}
