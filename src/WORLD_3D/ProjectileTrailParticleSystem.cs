/*
 * Settings for a long, slow smoke trail: up to 1000 particles on the "smoke" texture living 3
 * seconds with a duration randomness of 1.5. Spawn speeds are at most 1 and particles spin fast,
 * at up to ±4.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    //
    // Particle system for a rocket trace.
    //
    internal class ProjectileTrailParticleSystem : XNA_ParticleSystem
    {
        public ProjectileTrailParticleSystem(Game game, ContentManager content)
            : base(game, content)
        {
        }



        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(3);

            settings.DurationRandomness = 1.5f;

            // A low emitter velocity sensitivity of 0.1, together with spawn speeds of at most 1,
            // keeps particles close to where they were emitted.
            settings.EmitterVelocitySensitivity = 0.1f;


            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 1;

            settings.MinVerticalVelocity = -1;
            settings.MaxVerticalVelocity = 1;

            // Tint runs from opaque (64, 96, 128) to half-alpha white; no gravity or blend state
            // is set here.
            settings.MinColor = new Color(64, 96, 128, 255);
            settings.MaxColor = new Color(255, 255, 255, 128);

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            settings.MinStartSize = 1;
            settings.MaxStartSize = 3;

            // Sizes grow only from 1–3 to 4–11, the smallest of these systems.
            settings.MinEndSize = 4;
            settings.MaxEndSize = 11;
        }
    }
}
