using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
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

    /// <summary>
    /// Base of the 3D particle effects. A subclass fills in the XNA_ParticleSettings; AddParticle
    /// starts one particle, Update ages the particles until their Duration ends, and Draw shows the
    /// live ones as quads facing the camera given to SetCamera, through a BasicEffect with the
    /// settings' texture. Sizes and velocities are in world units (per second).
    /// </summary>
    public abstract class XNA_ParticleSystem : DrawableGameComponent
    {
        class Particle
        {
            public Vector3 m_Position;
            public Vector3 m_Velocity;
            public float m_fAge;
            public float m_fLife;
            public float m_fStartSize;
            public float m_fEndSize;
            public float m_fRotateSpeed;
            public Color m_Colour;
        }

        /// <summary>
        /// Two triangles per quad, as corner offsets from the particle's centre.
        /// </summary>
        static readonly Vector2[] m_Corners = { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, -1), new Vector2(1, 1), new Vector2(-1, 1) };

        XNA_ParticleSettings m_Settings = new XNA_ParticleSettings();
        ContentManager m_Content;
        List<Particle> m_Particles = new List<Particle>();
        Random m_Random = new Random();
        BasicEffect m_Effect;
        Matrix m_View;
        Matrix m_Projection;

        protected XNA_ParticleSystem(Game _Game, ContentManager _Content) : base(_Game)
        {
            m_Content = _Content;
            InitializeSettings(m_Settings);
        }

        protected abstract void InitializeSettings(XNA_ParticleSettings _Settings);

        /// <summary>
        /// The texture is loaded by its bare name from the content root.
        /// </summary>
        protected override void LoadContent()
        {
            m_Effect = new BasicEffect(GraphicsDevice);
            m_Effect.VertexColorEnabled = true;
            if (m_Settings.TextureName != null)
            {
                m_Effect.TextureEnabled = true;
                m_Effect.Texture = m_Content.Load<Texture2D>(m_Settings.TextureName);
            }
        }

        public void SetCamera(Matrix _View, Matrix _Projection)
        {
            m_View = _View;
            m_Projection = _Projection;
        }

        /// <summary>
        /// Starts one particle moving with _Velocity times EmitterVelocitySensitivity, plus a
        /// random sideways speed in any direction and a random upward speed. Nothing is added
        /// while MaxParticles are alive. DurationRandomness shortens the life by up to 1/(1+R).
        /// </summary>
        public void AddParticle(Vector3 _Position, Vector3 _Velocity)
        {
            if (m_Particles.Count >= m_Settings.MaxParticles)
            {
                return;
            }
            Particle p = new Particle();
            float fAngle = Rnd(0, MathHelper.TwoPi);
            float fSide = Rnd(m_Settings.MinHorizontalVelocity, m_Settings.MaxHorizontalVelocity);
            p.m_Position = _Position;
            p.m_Velocity = _Velocity * m_Settings.EmitterVelocitySensitivity + new Vector3((float)Math.Cos(fAngle) * fSide, Rnd(m_Settings.MinVerticalVelocity, m_Settings.MaxVerticalVelocity), (float)Math.Sin(fAngle) * fSide);
            p.m_fLife = (float)m_Settings.Duration.TotalSeconds / (1 + Rnd(0, m_Settings.DurationRandomness));
            p.m_fStartSize = Rnd(m_Settings.MinStartSize, m_Settings.MaxStartSize);
            p.m_fEndSize = Rnd(m_Settings.MinEndSize, m_Settings.MaxEndSize);
            p.m_fRotateSpeed = Rnd(m_Settings.MinRotateSpeed, m_Settings.MaxRotateSpeed);
            p.m_Colour = Color.Lerp(m_Settings.MinColor, m_Settings.MaxColor, Rnd(0, 1));
            m_Particles.Add(p);
        }

        public override void Update(GameTime _GameTime)
        {
            float fSeconds = (float)_GameTime.ElapsedGameTime.TotalSeconds;
            foreach (Particle p in m_Particles)
            {
                p.m_fAge += fSeconds;
            }
            m_Particles.RemoveAll(p => p.m_fAge >= p.m_fLife);
        }

        /// <summary>
        /// Over its life a particle's speed goes from its start velocity to EndVelocity times it,
        /// gravity accelerates it, its size goes from start to end size, and it fades out.
        /// </summary>
        public override void Draw(GameTime _GameTime)
        {
            if (m_Particles.Count == 0)
            {
                return;
            }
            Matrix mCamera = Matrix.Invert(m_View);
            VertexPositionColorTexture[] aVerts = new VertexPositionColorTexture[m_Particles.Count * 6];
            int v = 0;
            foreach (Particle p in m_Particles)
            {
                float a = p.m_fAge / p.m_fLife;
                Vector3 vPos = p.m_Position + p.m_Velocity * p.m_fAge * (1 + (m_Settings.EndVelocity - 1) * a / 2) + m_Settings.Gravity * p.m_fAge * p.m_fAge / 2;
                float fHalf = MathHelper.Lerp(p.m_fStartSize, p.m_fEndSize, a) / 2;
                float fTurn = p.m_fRotateSpeed * p.m_fAge;
                Vector3 vRight = (mCamera.Right * (float)Math.Cos(fTurn) + mCamera.Up * (float)Math.Sin(fTurn)) * fHalf;
                Vector3 vUp = (mCamera.Up * (float)Math.Cos(fTurn) - mCamera.Right * (float)Math.Sin(fTurn)) * fHalf;
                Color cColour = p.m_Colour;
                cColour.A = (byte)(cColour.A * (1 - a));
                foreach (Vector2 vCorner in m_Corners)
                {
                    aVerts[v++] = new VertexPositionColorTexture(vPos + vRight * vCorner.X + vUp * vCorner.Y, cColour, new Vector2(vCorner.X + 1, 1 - vCorner.Y) / 2);
                }
            }
            m_Effect.View = m_View;
            m_Effect.Projection = m_Projection;
            GraphicsDevice.BlendState = m_Settings.BlendState;
            GraphicsDevice.DepthStencilState = DepthStencilState.DepthRead;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            m_Effect.CurrentTechnique.Passes[0].Apply();
            GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, aVerts, 0, m_Particles.Count * 2);
        }

        float Rnd(float _fMin, float _fMax)
        {
            return _fMin + (float)m_Random.NextDouble() * (_fMax - _fMin);
        }
    }
}
