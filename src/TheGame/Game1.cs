/*
 * XNA game class that sets up the window and services and runs the engine's update and draw each
 * frame. Its static fields give the rest of the code global access to the game, graphics, content,
 * timing, bloom effect and engine objects. Initialize starts the engine, creates the game data and
 * loads base content. Update runs input, sound, network and engine steps in a fixed order. Draw
 * renders 2D layers, then 3D, then components, and finally a top 2D pass for the highest layers
 * and overdraw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

using ENGINE;
using HELPER;

namespace TheGame
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public static Microsoft.Xna.Framework.Game m_MyGame;
        public static GraphicsDeviceManager graphics;
        public static ContentManager content;
        public static GameTime m_GameTime;
        public static BloomComponent m_BloomEffect;

        public static int m_BloomEffectIndex = 4;
        public static bool m_bExit = false;
        public static EngineDataBase m_gGameBase = new EngineDataBase();
        public static GameData m_gGameData = null;
        public static Display2D m_gDisplayBase = new Display2D();
        public static Display3D m_gDisplay3DBase = new Display3D();
        public static NetworkData m_gNetwork = new NetworkData();

        public Game1()
        {
            m_MyGame = this;
            // Times the setup done in this constructor.
            DebugTimer pTimer = new DebugTimer("Game");

            graphics = new GraphicsDeviceManager(this);
            // A separate content manager is stored in the static field, and its root is set
            // alongside the built-in Content manager below.
            content = new ContentManager(Services);

            Components.Add(new GamerServicesComponent(this));

            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;

            content.RootDirectory = "Content";
            Content.RootDirectory = "Content";

            // The bloom component is created here but not added to Components; its Update and
            // BeginDraw are called directly from Update and Draw.
            m_BloomEffect = new BloomComponent(this);

            pTimer.Stop();
        }

        protected override void Initialize()
        {
            // The engine base is started before base.Initialize. XNA's base.Initialize runs
            // LoadContent, so CameraController is set up before GameData is created.
            m_gGameBase.Initialize();
            base.Initialize();

            m_gGameData = new GameData();
            m_gGameData.Init();

            m_gGameBase.LoadBaseContect(this);

            IsMouseVisible = true;
            Console.WriteLine("BASE:Initialize");
        }

        protected override void LoadContent()
        {
            CameraController.Initialize();
        }

        protected override void UnloadContent()
        {
            m_gGameBase.UnLoadBaseContect();
        }

        protected override void Update(GameTime gameTime)
        {
            // On an exit request the game data is shut down first. XNA's Exit only requests the
            // exit, so the rest of this update still runs.
            if (m_bExit == true)
            {
                m_gGameData.Exit();
                Exit();
            }

            m_GameTime = gameTime;
            base.Update(gameTime);

            m_BloomEffect.Update();

            GameCode.m_Controls.Update();

            if (m_gGameBase.GetGameCode().m_SoundControl != null)
            {
                m_gGameBase.GetGameCode().m_SoundControl.Update();
            }

            // Network Update_Pre and Update_Post bracket the engine and camera updates, so the
            // game logic runs between the two network steps.
            m_gNetwork.Update_Pre();
            m_gGameBase.Update();
            CameraController.GetInstance().Update();
            m_gNetwork.Update_Post();
        }

        protected override void OnExiting(object sender, EventArgs args)
        {
            m_gGameData.Exit();
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice pDevice = graphics.GraphicsDevice;

            // BeginDraw is called before the clear and before any scene drawing this frame.
            m_BloomEffect.BeginDraw();

            pDevice.Clear(new Color(0, 0, 0, 255));

            m_gGameBase.GetGameCode().m_GameEffect.BeginRender();
            m_gGameBase.GetGameCode().GetSpriteBatch().Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            m_gGameBase.m_GameCode.m_Display.DrawAllLayer();
            m_gGameBase.GetGameCode().GetSpriteBatch().End();
            m_gGameBase.GetGameCode().m_GameEffect.AfterRender();

            // The default depth stencil state is set again before the 3D pass, because SpriteBatch
            // changes it when it draws.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            m_gGameBase.GetGameCode().Draw3D();

            // Components are drawn after the 3D pass and before the final sprite pass.
            base.Draw(gameTime);

            // A second sprite batch draws the two top layers and the overdraw, so they appear over
            // the 3D scene and the components.
            m_gGameBase.GetGameCode().GetSpriteBatch().Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            m_gGameBase.m_GameCode.m_Display.DrawLayer_Only(Base_Items.LAYERS.LAYER_UNDERMAX);
            m_gGameBase.m_GameCode.m_Display.DrawLayer_Only(Base_Items.LAYERS.LAYER_MAX);
            m_gGameBase.DrawOverdraw();
            m_gGameBase.GetGameCode().GetSpriteBatch().End();
        }
    }
}
