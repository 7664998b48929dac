/*
 * Draws a sky cube centred on the camera, using one of four cube-map textures chosen by the
 * current level's environment settings. GetSkyBox creates one shared instance on first use,
 * registers it with the game code and calls Init. Assets load in two steps. ThreadLoad_First loads
 * the cube model, the shader and the indoor cube map. ThreadLoad loads the three outdoor cube maps
 * and ignores any load error. Draw3D turns culling off, draws through Draw and then restores the
 * earlier rasterizer state. Draw does nothing until the shader is loaded, so ThreadLoad_First must
 * run before anything is drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

using ENGINE;
using CAR_3D;


namespace ENGINE
{
    public class Skybox_Item : TriggerData_Base
    {
       
        /// <summary>
        /// Shared instance, set once by GetSkyBox and returned by every later call.
        /// </summary>
        public static Skybox_Item m_SkyBox;
        private Model m_SkyBoxModel;
        private TextureCube m_SkyBoxTexture;
        private TextureCube m_SkyBoxTexture_Night;
        private TextureCube m_SkyBoxTexture_Sand;
        private TextureCube m_SkyBoxTexture_Inside;
        private Effect m_SkyBoxEffect;
        /// <summary>
        /// Uniform scale in Draw's world matrix, so the cube is drawn this many times the model's
        /// own size around the camera.
        /// </summary>
        float m_fSkySize = 2200;
        
        public Skybox_Item()
        {
            SetStaticItem(true);
            SetTriggerBase();
            m_BaseItemType = Base_Items.ITEMS.ITEM_3D;
            TheGame.Game1.m_gGameData.m_Pages.m_bLoadDefaultFiles = true;
        }
        public override void Init()
        {
            
        }
        /// <summary>
        /// The null check on the model makes repeat calls do nothing. Draw depends on the model and
        /// shader loaded here.
        /// </summary>
        public void ThreadLoad_First()
        {
           
            if (m_SkyBoxModel == null)
            {
                m_SkyBoxTexture_Inside = TheGame.Game1.content.Load<TextureCube>("Graphics/Skybox/Inside");
                m_SkyBoxModel = TheGame.Game1.content.Load<Model>("Graphics/Skybox/cube");
                m_SkyBoxEffect = TheGame.Game1.content.Load<Effect>("Shaders/SkyboxControl");
            }
        }

        /// <summary>
        /// Loads the outdoor cube maps once, guarded by the GreenHills texture still being null.
        /// </summary>
        public void ThreadLoad()
        {

            if (m_SkyBoxTexture == null)
            {
                // Any load exception is swallowed. If GreenHills fails, the next call retries all
                // three. If a later load fails, its field stays null and is not retried, because
                // m_SkyBoxTexture is already set.
                try
                {
                    m_SkyBoxTexture = TheGame.Game1.content.Load<TextureCube>("Graphics/Skybox/GreenHills");
                    m_SkyBoxTexture_Night = TheGame.Game1.content.Load<TextureCube>("Graphics/Skybox/NightSky");
                    m_SkyBoxTexture_Sand = TheGame.Game1.content.Load<TextureCube>("Graphics/Skybox/SandScape");

                }
                catch
                {
                }
               
            }
        }
        /// <summary>
        /// Creates the instance lazily, hands it to the game code's SetItem as a Base_Items and
        /// calls its Init, which is empty here. Later calls return the same object.
        /// </summary>
        public static Skybox_Item GetSkyBox()
        {
            if (m_SkyBox == null)
            {
                m_SkyBox = new Skybox_Item();
                
                Base_Items SkyBox3D = m_SkyBox;
                TheGame.Game1.m_gGameBase.GetGameCode().SetItem(SkyBox3D);
                m_SkyBox.Init();
            }
            return m_SkyBox;
        }

        public override void Draw3D()
        {
            // The sky is drawn only when the current level's details turn it on.
            Table_Envioment.Table_Envioment_Detials _Env = Table_Envioment.GetCurrentLevelDetials();
            if(_Env.m_bUseSkyBox)
            {
                RasterizerState OldState = TheGame.Game1.graphics.GraphicsDevice.RasterizerState;
                // With culling off, faces are drawn whichever way they wind, so the cube shows
                // from inside.
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                TheGame.Game1.graphics.GraphicsDevice.RasterizerState = rasterizerState;
                Vector3 CamPos = CameraController.GetInstance().GetCurrentCamera().m_CameraPosition;
                // The height is pinned at 50, so the sky follows the camera in X and Z but not
                // vertically. For example, a camera at (10, 300, -5) draws the cube centred at
                // (10, 50, -5).
                CamPos.Y = 50;
                Draw(CameraController.GetInstance().GetCurrentCamera().m_View, CameraController.GetInstance().GetCurrentCamera().m_Projection, CamPos);
                // Puts the saved state back so later draws keep their own culling.
                TheGame.Game1.graphics.GraphicsDevice.RasterizerState = OldState;
            }
            
        }
        /// <summary>
        /// For each pass of the effect, binds the skybox effect to every mesh part. It sets World
        /// to a 2200 scale followed by a translation to cameraPosition, then sets View, Projection
        /// and CameraPosition, picks the cube map from the level's SKYBOX value and draws each
        /// mesh.
        /// </summary>
        public void Draw(Matrix view, Matrix projection, Vector3 cameraPosition)
        {
            Table_Envioment.Table_Envioment_Detials _Env = Table_Envioment.GetCurrentLevelDetials();
            if (m_SkyBoxEffect != null)
            { 
                foreach (EffectPass pass in m_SkyBoxEffect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    foreach (ModelMesh mesh in m_SkyBoxModel.Meshes)
                    {
                        foreach (ModelMeshPart meshPart in mesh.MeshParts)
                        {
                            meshPart.Effect = m_SkyBoxEffect;
                            meshPart.Effect.Parameters["World"].SetValue(Matrix.CreateScale(m_fSkySize) *
                            Matrix.CreateTranslation(cameraPosition));

                            meshPart.Effect.Parameters["View"].SetValue(view);
                            meshPart.Effect.Parameters["Projection"].SetValue(projection);
                            // If m_Skybox matches none of the four values, SkyBoxTexture keeps
                            // whatever was last set on the effect.
                            if (_Env.m_Skybox == SKYBOX.NIGHT)
                            {
                                meshPart.Effect.Parameters["SkyBoxTexture"].SetValue(m_SkyBoxTexture_Night);
                            }
                            if (_Env.m_Skybox == SKYBOX.SAND)
                            {
                                meshPart.Effect.Parameters["SkyBoxTexture"].SetValue(m_SkyBoxTexture_Sand);
                            }
                            if (_Env.m_Skybox == SKYBOX.GREEN)
                            {
                                meshPart.Effect.Parameters["SkyBoxTexture"].SetValue(m_SkyBoxTexture);
                            }
                            if (_Env.m_Skybox == SKYBOX.INSIDE)
                            {
                                meshPart.Effect.Parameters["SkyBoxTexture"].SetValue(m_SkyBoxTexture_Inside);
                            }
                            meshPart.Effect.Parameters["CameraPosition"].SetValue(cameraPosition);
                        }
                        mesh.Draw();
                    }
                }
            }
        }
    }
}
