/*
 * Draws the scene into an offscreen target the size of the back buffer, then draws that target to
 * the screen rotated by the gameplay gravity direction, scaled by a zoom and shifted by an offset.
 * Callers must draw the scene between BeginRender and AfterRender, because BeginRender saves the
 * bound render targets and AfterRender restores them. Update reads the shared keyboard state on
 * each call to change the zoom and offset. The BasicEffect built here holds a fixed camera, but
 * AfterRender only loops over its passes.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using ENGINE;
using HELPER;
using TheGame;

namespace ENGINE
{
    public class GameEffect
    {

        /// <summary>
        /// Created with a 24-bit depth buffer so the scene drawn into it can use depth testing.
        /// </summary>
        RenderTarget2D m_pRenderTarget_Main;

        Matrix viewMatrix;
        Matrix projectionMatrix;
        BasicEffect basicEffect;

        /// <summary>
        /// Targets that were bound before BeginRender; AfterRender binds them again, so every
        /// BeginRender needs a matching AfterRender.
        /// </summary>
        RenderTargetBinding[] oldTarget;
        public float m_fOffSetX;
        public float m_fOffSetY;
        public float m_fZoom= 1.0f;

        public GameEffect()
        {
            // InitializeTransform must run first, because InitializeEffect copies the view and
            // projection matrices into the effect when it assigns them.
            InitializeTransform();
            InitializeEffect();

            m_pRenderTarget_Main = new RenderTarget2D(Game1.graphics.GraphicsDevice, Game1.graphics.PreferredBackBufferWidth, Game1.graphics.PreferredBackBufferHeight, false , SurfaceFormat.Color, DepthFormat.Depth24);
            m_fZoom = 1.0f;
        }

        public GamePlayInfo GetGamePlayInfo()
        {
            return Game1.m_gGameBase.GetGameCode().m_GamePlayInfo;
        }

        /// <summary>
        /// Each call adds one step per held key, so the rate depends on how often Update runs. At
        /// 60 calls a second, holding Add raises the zoom by 0.3 a second and holding NumPad6 moves
        /// the offset 600 pixels a second. NumPad5 resets the zoom and both offsets.
        /// </summary>
        public void Update()
        {

            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.Add))
                m_fZoom += 0.005f;
            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.Subtract))
                m_fZoom -= 0.005f;

            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.NumPad6))
                m_fOffSetX += 10.0f;
            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.NumPad4))
                m_fOffSetX -= 10.0f;
            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.NumPad8))
                m_fOffSetY -= 10.0f;
            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.NumPad2))
                m_fOffSetY += 10.0f;

            if ( GameCode.m_Controls.m_KeyboardState.IsKeyDown(Keys.NumPad5))
             {
                m_fOffSetY = 0.0f;
                m_fOffSetX =0.0f;
                m_fZoom =1.0f;}

        }

        public void BeginRender()
        {
            oldTarget = Game1.graphics.GraphicsDevice.GetRenderTargets();
            Game1.graphics.GraphicsDevice.SetRenderTargets(m_pRenderTarget_Main);
            Color bgColor = new Color(0, 0, 0, 255);
            Game1.graphics.GraphicsDevice.Clear(ClearOptions.Target, bgColor, 0, 0);
            // Restores default depth testing for the 3D scene that is drawn next.
            Game1.graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        }

        public void AfterRender()
        {
            Game1.graphics.GraphicsDevice.SetRenderTargets(oldTarget);
            // Clears the restored target before the scene texture is drawn over it.
            Game1.graphics.GraphicsDevice.Clear(Color.Black);

            Game1.m_gGameBase.GetGameCode().m_SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied); //deferred
            basicEffect.TextureEnabled = false;

            int HalfWidth = Game1.graphics.PreferredBackBufferWidth / 2;
            int HalfHeight = Game1.graphics.PreferredBackBufferHeight / 2;
            foreach (EffectPass pass in basicEffect.CurrentTechnique.Passes)
            {
                Rectangle r = new Rectangle(0, 0, Game1.graphics.PreferredBackBufferWidth, Game1.graphics.PreferredBackBufferHeight);
                Vector2 l = new Vector2(HalfWidth, HalfHeight);
               
                // The origin is the screen centre plus the offset, and it is placed at the screen
                // centre, so the picture rotates and scales about that point and moves opposite to
                // the offset. For example, m_fOffSetX = 10 at zoom 1 puts source x = HalfWidth +
                // 10 at the centre, which shifts the picture 10 pixels left.
                Vector2 Offset = new Vector2(HalfWidth + m_fOffSetX  , HalfHeight + m_fOffSetY );


                // m_Gravity_Direction is used as the sprite rotation, in radians.
                Game1.m_gGameBase.GetGameCode().m_SpriteBatch.Draw(m_pRenderTarget_Main, l, r, Color.White, GetGamePlayInfo().m_Gravity_Direction,  Offset, m_fZoom , SpriteEffects.None, 0);
            }
            Game1.m_gGameBase.GetGameCode().m_SpriteBatch.End();
        }



        #region render effect stuff
        void InitializeEffect()
        {
            basicEffect = new BasicEffect(Game1.graphics.GraphicsDevice);
            basicEffect.DiffuseColor = new Vector3(0, 0, 0);

            basicEffect.View = viewMatrix;
            basicEffect.Projection = projectionMatrix;
        }

        void InitializeTransform()
        {
            

            // The camera sits 5 units along +Z looking at the origin. The projection uses a 45
            // degree field of view, the viewport's aspect ratio and a depth range of 1 to 100.
            viewMatrix = Matrix.CreateLookAt(new Vector3(0.0f, 0.0f, 5), Vector3.Zero, Vector3.Up);

            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), Game1.graphics.GraphicsDevice.Viewport.Width / (float)Game1.graphics.GraphicsDevice.Viewport.Height, 1.0f, 100.0f);
        }
#endregion

 



    }

}
