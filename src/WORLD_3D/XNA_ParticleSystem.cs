using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;


namespace WORLD_3D
{
    #region ParticleSettings

    /// <summary>
    /// Left unchanged, these defaults give white particles of size 100 that last one second, with
    /// zero velocity, rotation and gravity.
    /// </summary>
    public class XNA_ParticleSettings
    {
        // The name of the texture used to render particles.
        public string TextureName;

        // Maximum number of particles which can be displayed at one time.
        public int MaxParticles = 100;

        // How long a particle lasts.
        public TimeSpan Duration = TimeSpan.FromSeconds(1);

        // If greater than zero, some particles will last a shorter time than others.
        public float DurationRandomness;

        // How much particles are affected by the velocity of the object that
        // was used to create them. At 0.0, the particles are unaffected by
        // the object movement. At 1.0, they move around with the object. Higher
        // values make the particles spray backward as the object moves forward.
        public float EmitterVelocitySensitivity = 1;

        // Range of values controlling the particle velocity, which
        // is picked randomly when each particle is first created.
        public float MinHorizontalVelocity;
        public float MaxHorizontalVelocity;
        public float MinVerticalVelocity;
        public float MaxVerticalVelocity;

        // Direction and strength of the acceleration
        // that will be applied to the particles over time.
        public Vector3 Gravity = Vector3.Zero;
        public float EndVelocity = 1;

        // Range of values controlling how fast the particles rotate.
        public float MinRotateSpeed;
        public float MaxRotateSpeed;

        // Range of values controlling how big the particles
        // are when first created and how fast they grow.
        public Color MinColor = Color.White;
        /// <summary>
        /// Min and max start equal, so colour has no spread until one of them is changed.
        /// </summary>
        public Color MaxColor = Color.White;

        /// <summary>
        /// Min and max are equal by default, so sizes do not vary between particles. Start and end
        /// are both 100, so particles neither grow nor shrink.
        /// </summary>
        public float MinStartSize = 100;
        public float MaxStartSize = 100;

        public float MinEndSize = 100;
        public float MaxEndSize = 100;

        // The blend state used to draw the particles.
        public BlendState BlendState = BlendState.NonPremultiplied;
    }

    #endregion

    #region Vertex Struct

    // Custom vertex structure for drawing the particles.
    struct XNA_ParticleVertex
    {
        /// <summary>
        /// This must equal the field sizes in order: Short2 4 + Vector3 12 + Vector3 12 + Color 4 +
        /// float 4 = 36. The declaration offsets 0, 4, 16, 28 and 32 follow the same order, so
        /// reordering or resizing a field means updating the fields, this constant and the offsets
        /// together.
        /// </summary>
        public const int SizeInBytes = 36;

        public Short2 Corner;
        public Vector3 Position;
        /// <summary>
        /// Velocity is declared with Normal usage and Time with TextureCoordinate usage, so
        /// whatever reads these vertices gets them under those usages.
        /// </summary>
        public Vector3 Velocity;
        public Color Random;
        public float Time;

        // Describe the layout of this vertex structure.
        public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration
        (
            new VertexElement(0, VertexElementFormat.Short2,                        VertexElementUsage.Position,    0),
            new VertexElement(4, VertexElementFormat.Vector3,                       VertexElementUsage.Position,    1),
            new VertexElement(16, VertexElementFormat.Vector3,                      VertexElementUsage.Normal,      0),
            new VertexElement(28, VertexElementFormat.Color,                        VertexElementUsage.Color,       0),
            new VertexElement(32, VertexElementFormat.Single,                       VertexElementUsage.TextureCoordinate, 0)
        );
    }
#endregion
}
