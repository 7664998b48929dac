using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheGame
{
    /// <summary>
    /// The post-process the whole frame is drawn through. BeginDraw sends drawing into a scene
    /// target; Draw (run by base.Draw, after the other components) puts the scene on the back
    /// buffer with a glow added: the parts brighter than the threshold are cut out at half size,
    /// blurred down to a quarter and an eighth, and added back. Only SpriteBatch blend states are
    /// used, no custom shader. SetNextFade moves to another of BloomSettings.PresetSettings over a
    /// number of frames.
    /// </summary>
    public class BloomComponent : DrawableGameComponent
    {
        /// <summary>
        /// The preset shown or being faded to.
        /// </summary>
        public BloomSettings m_Settings;
        BloomSettings m_From;
        BloomSettings m_Current;
        int m_nFadeFrames;
        int m_nFadeCount;

        SpriteBatch m_SpriteBatch;
        Texture2D m_White;
        RenderTarget2D m_Scene;
        /// <summary>
        /// Half size (bright pass), then quarter and eighth size (blur).
        /// </summary>
        RenderTarget2D[] m_Targets = new RenderTarget2D[3];

        /// <summary>
        /// Takes the drawn colour off what is already in the target, stopping at black.
        /// </summary>
        static readonly BlendState m_Subtract = new BlendState { ColorBlendFunction = BlendFunction.ReverseSubtract, ColorSourceBlend = Blend.One, ColorDestinationBlend = Blend.One };

        /// <summary>
        /// Adds itself to the game's components, last in draw order so the 3D particle systems
        /// (DrawOrder 400) are drawn into the scene before it.
        /// </summary>
        public BloomComponent(Game _Game) : base(_Game)
        {
            m_Settings = BloomSettings.PresetSettings[Game1.m_BloomEffectIndex];
            m_Current = m_Settings;
            DrawOrder = 1000;
            _Game.Components.Add(this);
        }

        protected override void LoadContent()
        {
            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            m_SpriteBatch = new SpriteBatch(GraphicsDevice);
            m_White = new Texture2D(GraphicsDevice, 1, 1);
            m_White.SetData(new Color[] { Color.White });
            // Kept when other targets are set in between (GameEffect, ApplyWorld).
            m_Scene = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight, false, pp.BackBufferFormat, pp.DepthStencilFormat, 0, RenderTargetUsage.PreserveContents);
            for (int i = 0; i < m_Targets.Length; i++)
            {
                m_Targets[i] = new RenderTarget2D(GraphicsDevice, pp.BackBufferWidth >> (i + 1), pp.BackBufferHeight >> (i + 1));
            }
        }

        /// <summary>
        /// Fades from the current look to preset _Index over _Frames calls of Update (one a frame).
        /// Asking again for the preset already chosen, as the effect option does every frame,
        /// leaves the running fade alone.
        /// </summary>
        public void SetNextFade(int _Index, int _Frames)
        {
            if (BloomSettings.PresetSettings[_Index] == m_Settings)
            {
                return;
            }
            m_From = m_Current;
            m_Settings = BloomSettings.PresetSettings[_Index];
            m_nFadeFrames = _Frames;
            m_nFadeCount = 0;
        }

        /// <summary>
        /// Steps the fade by one frame.
        /// </summary>
        public void Update()
        {
            if (m_Current != m_Settings)
            {
                m_nFadeCount++;
                m_Current = (m_nFadeCount >= m_nFadeFrames) ? m_Settings : BloomSettings.Lerp(m_From, m_Settings, (float)m_nFadeCount / m_nFadeFrames);
            }
        }

        /// <summary>
        /// Everything drawn from here until Draw goes into the scene target.
        /// </summary>
        public void BeginDraw()
        {
            GraphicsDevice.SetRenderTarget(m_Scene);
        }

        public override void Draw(GameTime _GameTime)
        {
            // Bright pass: the scene at half size, then the threshold taken off every pixel.
            GraphicsDevice.SetRenderTarget(m_Targets[0]);
            m_SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, SamplerState.LinearClamp, null, null);
            m_SpriteBatch.Draw(m_Scene, m_Targets[0].Bounds, Color.White);
            m_SpriteBatch.End();
            m_SpriteBatch.Begin(SpriteSortMode.Deferred, m_Subtract);
            m_SpriteBatch.Draw(m_White, m_Targets[0].Bounds, new Color(new Vector3(m_Current.Threshold)));
            m_SpriteBatch.End();

            // Blur: each smaller target adds four copies of the one before, moved Blur pixels
            // diagonally, at a quarter strength each.
            for (int i = 1; i < m_Targets.Length; i++)
            {
                GraphicsDevice.SetRenderTarget(m_Targets[i]);
                GraphicsDevice.Clear(Color.Black);
                m_SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, SamplerState.LinearClamp, null, null);
                for (int n = 0; n < 4; n++)
                {
                    Vector2 vOffset = new Vector2((n & 1) * 2 - 1, (n & 2) - 1) * m_Current.Blur;
                    m_SpriteBatch.Draw(m_Targets[i - 1], vOffset, null, new Color(new Vector3(0.25f)), 0, Vector2.Zero, 0.5f, SpriteEffects.None, 0);
                }
                m_SpriteBatch.End();
            }

            // Back buffer: the scene at BaseIntensity, then the glow added at BloomIntensity, one
            // pass per whole unit.
            GraphicsDevice.SetRenderTarget(null);
            m_SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
            m_SpriteBatch.Draw(m_Scene, m_Scene.Bounds, new Color(new Vector3(m_Current.BaseIntensity)));
            m_SpriteBatch.End();
            m_SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, SamplerState.LinearClamp, null, null);
            for (float f = m_Current.BloomIntensity; f > 0; f -= 1)
            {
                m_SpriteBatch.Draw(m_Targets[m_Targets.Length - 1], m_Scene.Bounds, new Color(new Vector3(MathHelper.Min(f, 1))));
            }
            m_SpriteBatch.End();
        }
    }
}
