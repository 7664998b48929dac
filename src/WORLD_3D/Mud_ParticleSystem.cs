/*
 * Settings for thrown mud on the "mud" texture: up to 300 particles living 2 seconds, launched
 * upward at 50 to 80 and pulled down by a gravity of -25, with no rotation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class Mud_ParticleSystem : XNA_ParticleSystem
    {
        public Mud_ParticleSystem(Game game, ContentManager content) : base(game, content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "mud";

            settings.MaxParticles = 300;

            settings.Duration = TimeSpan.FromSeconds(2);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 50;
            settings.MaxVerticalVelocity = 80;

            settings.Gravity = new Vector3(0, -25, 0);

            settings.EndVelocity = 0.05f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Particles grow from 6–15 to 80–130; non-premultiplied blending is used, as in the
            // other mud and water systems.
            settings.MinStartSize = 6;
            settings.MaxStartSize = 15;


            settings.MinEndSize = 80;
            settings.MaxEndSize = 130;

            settings.BlendState = BlendState.NonPremultiplied;

        }
    }
}
