/*
 * Settings for a lingering smoke plume: up to 600 particles on the "smoke" texture with the
 * longest life here, 10 seconds. They rise at 10 to 20 and drift toward -X under a gravity of
 * (-20, -5, 0).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WORLD_3D
{
    internal  class SmokePlumeParticleSystem : XNA_ParticleSystem
    {
        public SmokePlumeParticleSystem(Game game, ContentManager content): base( game , content)
        {
        }

        protected override void InitializeSettings(XNA_ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 600;

            settings.Duration = TimeSpan.FromSeconds(10);



            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 10;
            settings.MaxVerticalVelocity = 20;

            settings.Gravity = new Vector3(-20, -5, 0);

            // An end velocity of 0.75 keeps most of the motion through each particle's life; sizes
            // grow from 4–7 to 35–140, and no blend state is set here.
            settings.EndVelocity = 0.75f;

         

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 4;
            settings.MaxStartSize = 7;


            settings.MinEndSize = 35;
            settings.MaxEndSize = 140;
        }
    }
}
