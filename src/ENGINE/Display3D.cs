/*
 * Draws flat textured quads and 3D models from the global game data (TheGame.Game1.m_gGameData).
 * Public entry points take a position, a rotation vector and a frame or model id. They look the
 * asset up, build a world matrix and pass the resolved Model to a private or lower-level overload.
 * That overload fills each mesh effect, either through BasicEffect properties or through named
 * parameters of a custom effect, and calls mesh.Draw. Textures come from pages and are used only
 * once IsPageLoaded reports the page ready; page ids of zero or less route to a fallback overload.
 * Effects belong to the shared Model and several paths leave device states changed, so values
 * written by one draw persist until a later draw overwrites them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
    /// <summary>
    /// Holds one lazily created BasicEffect for frame quads and a world scale read only by the
    /// DrawModel_Basic entry points; cameras, pages and models are read from globals on each call.
    /// </summary>
    public class Display3D
    {
        /// <summary>
        /// Created on the first frame-quad draw and then shared by both DrawModel_Frame overloads.
        /// Values from the previous call stay set, so each call rewrites the World, View,
        /// Projection, Texture and Alpha it relies on.
        /// </summary>
        private BasicEffect m_DefaultEffect = null;
        public Effect m_BillBoard = null;
        /// <summary>
        /// Multiplies both the per-call scale and the position in DrawModel_Basic, so 0.5 halves
        /// object sizes and distances from the origin alike; at 1.0 nothing changes.
        /// </summary>
        public float m_fWorldScale = 1.0f;

        /// <summary>
        /// Creates nothing; the graphics device is touched only inside the draw calls.
        /// </summary>
        public Display3D()
        {

        }

        /// <summary>
        /// Indexes the frame table by the enum's integer value with no range check; an entry may be
        /// null, which DrawModel_Frame tests before use.
        /// </summary>
        public FrameData GetFrameData(TheGame.FRAMES _FrameId)
        {
            return TheGame.Game1.m_gGameData.m_Frames.m_Frames[(int)_FrameId];
        }

        /// <summary>
        /// Draws a flat quad textured with the pixel rectangle _Rect cut from page _PageId, placed
        /// at _Pos and turned by _Rot. The world matrix is built first, but nothing is drawn when
        /// the page is not loaded.
        /// </summary>
        public void DrawModel_Frame(Vector3 _Pos, Vector3 _Rot, int _PageId, Microsoft.Xna.Framework.Rectangle _Rect, float _fScaleX, float _fScaleY, Color _Col)
        {
            // With no graphics device manager there is no device to draw on, so the call returns
            // before any work.
            if(TheGame.Game1.graphics == null)
            {
                return;
            }

            // The first two factors both turn about the Y axis, so together they yaw by _Rot.Y +
            // _Rot.X, and _Rot.Z then rolls about Z. For _Rot = (0.5, 1.0, 0) the quad yaws by 1.5
            // radians.
            Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                * Matrix.CreateRotationY(_Rot.X)
                * Matrix.CreateRotationZ(_Rot.Z);

            // Rotating the standard basis vectors and rebuilding a matrix from them keeps only
            // orientation; normalising removes any length drift from the rotation.
            Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
            Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
            v3Forward.Normalize();
            v3Up.Normalize();
            // Cross of Forward (0, 0, -1) and Up (0, 1, 0) is (1, 0, 0), the XNA Right vector, so
            // the rebuilt basis matches mRot's handedness.
            Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);
           
            // Starting from Identity keeps the last column at (0, 0, 0, 1), so only orientation
            // and _Pos are set and no scale enters the matrix.
            Matrix worldMatrix1 = Matrix.Identity;
            worldMatrix1.Forward = v3Forward;
            worldMatrix1.Up = v3Up;
            worldMatrix1.Right = v3Right;
            worldMatrix1.Translation = _Pos;

            // The page check comes after the matrix work, so an unloaded page costs the rotation
            // math but draws nothing.
            if(TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
            {
                // Pixel edges become UV coordinates by dividing by the texture size: Left 64 and
                // Right 96 on a 256-wide page give U from 0.25 to 0.375.
                float fLeft = _Rect.Left;
                float fTop = _Rect.Top;
                float fRight = _Rect.Right;
                float fBottom = _Rect.Bottom;
                Page_Manager.PageData Page = TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId];
                fLeft /= Page.m_Textures.Width;
                fTop /= Page.m_Textures.Height;
                fRight /= Page.m_Textures.Width;
                fBottom /= Page.m_Textures.Height;
                // Half sizes use integer division on the rectangle size before scaling, so a width
                // of 33 gives 16 * _fScaleX; at scale 1 one world unit matches one source pixel.
                float fWidth = (_Rect.Width / 2) * _fScaleX;
                float fHeight = (_Rect.Height / 2) * _fScaleY;

                if(m_DefaultEffect == null)
                {
                    // Needs the device that exists by now, which is why creation waits for the
                    // first draw rather than the constructor.
                    m_DefaultEffect = new BasicEffect(TheGame.Game1.graphics.GraphicsDevice);
                }

                // Disables back-face culling so the quad shows from both sides; this state is left
                // set for whatever draws next.
                TheGame.Game1.graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;

                // Only the alpha byte of _Col reaches the effect: A = 128 gives Alpha 128 / 255,
                // about 0.502, while R, G and B are not applied.
                float fCol = (float)_Col.A;

                m_DefaultEffect.Alpha = fCol / 255.0f;

                m_DefaultEffect.World = worldMatrix1;
                // View and projection are fetched from the current camera on every draw, so a
                // camera switch takes effect on the next quad.
                m_DefaultEffect.View = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View;
                m_DefaultEffect.Projection = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection;
                m_DefaultEffect.TextureEnabled = true;
                m_DefaultEffect.Texture = Page.m_Textures;


                // Each pass of the current technique is applied and then the same quad is
                // submitted again.
                foreach (EffectPass pass in m_DefaultEffect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    // Six vertices form two triangles in the local XZ plane at Y = 0, spanning
                    // plus and minus fWidth on X and plus and minus fHeight on Z; the texture's
                    // top edge maps to -Z. Offset 0 and primitive count 2 submit both triangles.
                    TheGame.Game1.graphics.GraphicsDevice.DrawUserPrimitives(
                        PrimitiveType.TriangleList,
                        new VertexPositionNormalTexture[6]
			            {        
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, -fHeight), Vector3.Forward, new Vector2(fLeft, fTop)),    
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, fHeight), Vector3.Forward, new Vector2(fLeft, fBottom)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, -fHeight),  Vector3.Forward, new Vector2(fRight, fTop)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, -fHeight),  Vector3.Forward, new Vector2(fRight, fTop)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, fHeight), Vector3.Forward, new Vector2(fRight, fBottom)),
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, fHeight), Vector3.Forward, new Vector2(fLeft, fBottom))
                        },
                        0, 2
                    );
                }
            }
        }

        /// <summary>
        /// Draws a frame at full opacity by forwarding Alpha 1.0 to the overload below.
        /// </summary>
        public void DrawModel_Frame(Vector3 _Pos, Vector3 _Rot, TheGame.FRAMES _FrameId, float _fScaleX, float _fScaleY)
        {
            DrawModel_Frame(_Pos, _Rot, _FrameId, _fScaleX, _fScaleY, 1.0f);
        }

        /// <summary>
        /// Same as the rectangle overload, except that page, source edges and size come from the
        /// frame table entry for _FrameId and Alpha is passed in directly.
        /// </summary>
        public void DrawModel_Frame(Vector3 _Pos, Vector3 _Rot, TheGame.FRAMES _FrameId, float _fScaleX, float _fScaleY, float _fAlpha)
        {
            if (TheGame.Game1.graphics == null)
            {
                return;
            }

            Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                * Matrix.CreateRotationY(_Rot.X)
                * Matrix.CreateRotationZ(_Rot.Z);

            Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
            Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
            v3Forward.Normalize();
            v3Up.Normalize();
            Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

            Matrix worldMatrix1 = Matrix.Identity;
            worldMatrix1.Forward = v3Forward;
            worldMatrix1.Up = v3Up;
            worldMatrix1.Right = v3Right;
            worldMatrix1.Translation = _Pos;

            FrameData Frame = GetFrameData(_FrameId);
            // A null table entry means this id has no frame data, and nothing is drawn.
            if(Frame != null)
            {
                if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(Frame.m_PageId))
                {
                    float fLeft = Frame.m_Left;
                    float fTop = Frame.m_Top;
                    float fRight = Frame.m_Right;
                    float fBottom = Frame.m_Bottom;
                    // Frame edges in pixels become UVs by dividing by the page texture's width and
                    // height, as in the rectangle overload.
                    fLeft /= TheGame.Game1.m_gGameData.m_Pages.m_Page[Frame.m_PageId].m_Textures.Width;
                    fTop /= TheGame.Game1.m_gGameData.m_Pages.m_Page[Frame.m_PageId].m_Textures.Height;
                    fRight /= TheGame.Game1.m_gGameData.m_Pages.m_Page[Frame.m_PageId].m_Textures.Width;
                    fBottom /= TheGame.Game1.m_gGameData.m_Pages.m_Page[Frame.m_PageId].m_Textures.Height;
                    // Frame dimensions are halved before scaling so the quad is centred on _Pos.
                    float fWidth = (Frame.m_Width / 2) * _fScaleX;
                    float fHeight = (Frame.m_Height / 2) * _fScaleY;


                    if (m_DefaultEffect == null)
                    {
                        m_DefaultEffect = new BasicEffect(TheGame.Game1.graphics.GraphicsDevice);
                    }

                    // Culling is turned off and left off, as in the rectangle overload.
                    TheGame.Game1.graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;

                    m_DefaultEffect.World = worldMatrix1;
                    m_DefaultEffect.View = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View;
                    m_DefaultEffect.Projection = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection;
                    m_DefaultEffect.TextureEnabled = true;
                    m_DefaultEffect.Texture = TheGame.Game1.m_gGameData.m_Pages.m_Page[Frame.m_PageId].m_Textures;
                    // Written before the passes are applied, so this call's alpha is the one used
                    // for the draw.
                    m_DefaultEffect.Alpha = _fAlpha;


                    foreach (EffectPass pass in m_DefaultEffect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        TheGame.Game1.graphics.GraphicsDevice.DrawUserPrimitives(
                            PrimitiveType.TriangleList,
                            new VertexPositionNormalTexture[6]
			            {        
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, -fHeight), Vector3.Forward, new Vector2(fLeft, fTop)),    
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, fHeight), Vector3.Forward, new Vector2(fLeft, fBottom)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, -fHeight),  Vector3.Forward, new Vector2(fRight, fTop)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, -fHeight),  Vector3.Forward, new Vector2(fRight, fTop)),
                            new VertexPositionNormalTexture(new Vector3(fWidth, 0, fHeight), Vector3.Forward, new Vector2(fRight, fBottom)),
                            new VertexPositionNormalTexture(new Vector3(-fWidth, 0, fHeight), Vector3.Forward, new Vector2(fLeft, fBottom))
                        },
                            0, 2
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The literal 0 binds to the int page overload, which takes its page-less branch and
        /// textures from page 14.
        /// </summary>
        public void DrawModel(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha)
        {
            DrawModel(_Pos, _Rot, _ModelID, _Alpha, 0);
        }

        /// <summary>
        /// Draws with a caller-chosen colour used as both light and ambient colour; the private
        /// overload textures from page 14 and draws only while that page is loaded.
        /// </summary>
        public void DrawModel(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, Vector3 _Col)
        {
            // A missing ModelData entry, or one whose GetModel returns null, skips the draw
            // without error.
            if (TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID] != null)
            {
                Model model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID].GetModel();
                if(model == null)
                {
                    return;
                }

                // Same yaw-yaw-roll composition as the frame quads, turned into a
                // rotation-plus-translation matrix with no scale.
                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                * Matrix.CreateRotationY(_Rot.X)
                * Matrix.CreateRotationZ(_Rot.Z);

                Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
                Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
                v3Forward.Normalize();
                v3Up.Normalize();
                Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

                Matrix worldMatrix1 = Matrix.Identity;
                worldMatrix1.Forward = v3Forward;
                worldMatrix1.Up = v3Up;
                worldMatrix1.Right = v3Right;
                worldMatrix1.Translation = _Pos;

                DrawModel(model, worldMatrix1, _Alpha, _Col);
            }
        }

        /// <summary>
        /// Resolves the model and world matrix, then takes the textured path for positive page ids
        /// and the page-14 path otherwise; _PageID 0 and -1 both take the else branch.
        /// </summary>
        public void DrawModel(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
        {
            if (TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID] != null)
            {
                Model model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID].GetModel();
                if (model == null)
                {
                    return;
                }

                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                * Matrix.CreateRotationY(_Rot.X)
                * Matrix.CreateRotationZ(_Rot.Z);

                Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
                Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
                v3Forward.Normalize();
                v3Up.Normalize();
                Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

                Matrix worldMatrix1 = Matrix.Identity;
                worldMatrix1.Forward = v3Forward;
                worldMatrix1.Up = v3Up;
                worldMatrix1.Right = v3Right;
                worldMatrix1.Translation = _Pos;

                if (_PageID > 0)
                {
                    DrawModel(model, worldMatrix1, _Alpha, _PageID);
                }
                else
                {
                    DrawModel(model, worldMatrix1, _Alpha);
                }
            }
        }

        /// <summary>
        /// Forwards page 0, so the selected model is drawn through the black-diffuse BasicEffect
        /// branch.
        /// </summary>
        public void DrawModel_Selected(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha)
        {
            DrawModel_Selected(_Pos, _Rot, _ModelID,_Alpha, 0);
        }

        /// <summary>
        /// Supplies the default grey selection colour for the page overload.
        /// </summary>
        public void DrawModel_Selected(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
        {
            Vector3 v3SelectedCol = new Vector3(0.588f, 0.588f, 0.588f);
            DrawModel_Selected(_Pos, _Rot, _ModelID, _Alpha, _PageID, v3SelectedCol);
        }

        /// <summary>
        /// Drawing happens only when RequestLoadModelIfNot returns true for this id, and _Rot.Z is
        /// not used, so a selected model is only yawed.
        /// </summary>
        public void DrawModel_Selected(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID, Vector3 _Col)
        {
            if (TheGame.Game1.m_gGameData.m_Pages.RequestLoadModelIfNot((int)_ModelID))
            {
                if (TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID] != null)
                {
                    Model model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID].GetModel();

                    // Both factors rotate about Y, giving a total yaw of _Rot.Y + _Rot.X.
                    Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                        * Matrix.CreateRotationY(_Rot.X);

                    Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
                    Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
                    v3Forward.Normalize();
                    v3Up.Normalize();
                    Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

                    Matrix worldMatrix1 = Matrix.Identity;
                    worldMatrix1.Forward = v3Forward;
                    worldMatrix1.Up = v3Up;
                    worldMatrix1.Right = v3Right;
                    worldMatrix1.Translation = _Pos;

                    // Positive page ids take the custom-effect path lit by _Col; otherwise the
                    // BasicEffect path runs and _Col is not passed on.
                    if (_PageID > 0)
                    {
                        DrawModel_Selected(model, worldMatrix1, _Alpha, _PageID, _Col);
                    }
                    else
                    {
                        DrawModel_Selected(model, worldMatrix1, _Alpha);
                    }
                }
            }
        }



        /// <summary>
        /// Lights everything with a fixed green light and page 14's texture. World includes
        /// the mesh bone transform, and _Alpha is not applied. Every effect must expose the named
        /// parameters, because a missing name yields null and throws on SetValue.
        /// </summary>
        private void DrawModel(Model model, Matrix world, float _Alpha)
        {
            // The array needs one slot per bone for CopyAbsoluteBoneTransformsTo. Each slot
            // receives that bone's transform relative to the model root, so bone * world places a
            // mesh first inside the model and then in the scene.
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (Effect effect in mesh.Effects)
                {
                    effect.Parameters["Texture"].SetValue(TheGame.Game1.m_gGameData.m_Pages.m_Page[14].m_Textures);
                    // Lighting constants are rebuilt for every effect; the direction (0.5, 0.5,
                    // 0.5) is passed without normalising.
                    Vector3 LightDirection = new Vector3(0.5f, 0.5f, 0.5f);
                    Vector3 LightColor = new Vector3(0.0f,0.4f,0.0f);
                    Vector3 AmbientColor = new Vector3(0.0f,0.4f, 0.0f);
                    effect.Parameters["LightDirection"].SetValue(LightDirection);
                    effect.Parameters["LightColor"].SetValue(LightColor);
                    effect.Parameters["AmbientColor"].SetValue(AmbientColor);
                    effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                    effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                    effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                }

                // Draw renders with the values just written into all of this mesh's effects, so
                // they must be filled before this call.
                mesh.Draw();
            }
        }

        /// <summary>
        /// Same as the page-14 overload, but it textures from _PageId, lights with a neutral 0.3
        /// grey and draws nothing unless that page is loaded; a null model returns early.
        /// </summary>
        private void DrawModel(Model model, Matrix world, float _Alpha, int _PageId)
        {
            if (model == null)
            {
                return;
            }
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            // Bone transforms are copied before the page check, so an unloaded page still costs
            // the copy but draws nothing.
            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Texture"].SetValue(TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId].m_Textures);
                        Vector3 LightDirection = new Vector3(0.5f, 0.5f, 0.5f);
                        Vector3 LightColor = new Vector3(0.3f, 0.3f, 0.3f);
                        Vector3 AmbientColor = new Vector3(0.3f, 0.3f, 0.3f);
                        effect.Parameters["LightDirection"].SetValue(LightDirection);
                        effect.Parameters["LightColor"].SetValue(LightColor);
                        effect.Parameters["AmbientColor"].SetValue(AmbientColor);
                        effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                        effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                        effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Lights with _Col as both directional and ambient colour, so (1, 0, 0) gives a red tint.
        /// Nothing is drawn unless page 14 is loaded.
        /// </summary>
        private void DrawModel(Model model, Matrix world, float _Alpha, Vector3 _Col)
        {
            if (model == null)
            {
                return;
            }
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded((int)14))
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Texture"].SetValue(TheGame.Game1.m_gGameData.m_Pages.m_Page[14].m_Textures);
                        Vector3 LightDirection = new Vector3(0.5f, 0.5f, 0.5f);
                        Vector3 LightColor = _Col;
                        Vector3 AmbientColor = _Col;
                        effect.Parameters["LightDirection"].SetValue(LightDirection);
                        effect.Parameters["LightColor"].SetValue(LightColor);
                        effect.Parameters["AmbientColor"].SetValue(AmbientColor);
                        effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                        effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                        effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                    }

                    mesh.Draw();
                }
            }
        }



        /// <summary>
        /// The foreach casts each effect to BasicEffect, which throws InvalidCastException if a
        /// mesh carries another effect type.
        /// </summary>
        private void DrawModel_Selected(Model model, Matrix world, float _Alpha)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // EnableDefaultLighting turns on the three-light rig. Setting DiffuseColor to
                    // black then zeroes the diffuse and ambient terms, so the surface shows mostly
                    // specular highlights on a dark base.
                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;
                    effect.Alpha = _Alpha;
                    effect.DiffuseColor = new Vector3(0.0f, 0.0f, 0.0f);
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                    effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Passes the default grey as _Col so the page path gets a colour.
        /// </summary>
        private void DrawModel_Selected(Model model, Matrix world, float _Alpha, int _PageId)
        {
            Vector3 _Col = new Vector3(0.588f, 0.588f, 0.588f);
            DrawModel_Selected(model, world, _Alpha, _PageId, _Col);
        }

        /// <summary>
        /// Unlike the other page-14 or grey custom paths, this one also sets the Alpha parameter
        /// and lights from (-1, -1, -1), so both fading and tint follow the arguments; a null model
        /// draws nothing.
        /// </summary>
        private void DrawModel_Selected(Model model, Matrix world, float _Alpha, int _PageId, Vector3 _Col)
        {
            if (model != null)
            {
                 Matrix[] transforms = new Matrix[model.Bones.Count];
                 model.CopyAbsoluteBoneTransformsTo(transforms);
                 
                 if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
                 {
                     foreach (ModelMesh mesh in model.Meshes)
                     {
                         foreach (Effect effect in mesh.Effects)
                         {
                             effect.Parameters["Texture"].SetValue(TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId].m_Textures);
                             // The effect must declare an Alpha parameter as well as the lighting
                             // and matrix names.
                             effect.Parameters["Alpha"].SetValue(_Alpha);
                             Vector3 LightDirection = new Vector3(-1.0f, -1.0f, -1.0f);
                             Vector3 LightColor = _Col;
                             Vector3 AmbientColor = _Col;
                             effect.Parameters["LightDirection"].SetValue(LightDirection);
                             effect.Parameters["LightColor"].SetValue(LightColor);
                             effect.Parameters["AmbientColor"].SetValue(AmbientColor);
                             effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                             effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                             effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                         }

                         mesh.Draw();
                     }
                 }
            }
        }


        /// <summary>
        /// Requests the model through IsModelLoaded and draws only when it reports true; as in
        /// DrawModel_Selected, _Rot.Z is ignored.
        /// </summary>
        public void DrawModel_Basic_Selected(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID, Vector3 _Col)
        {
            if (IsModelLoaded((int)_ModelID))
            {
                Model model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID].GetModel();

                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                    * Matrix.CreateRotationY(_Rot.X);

                Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
                Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
                v3Forward.Normalize();
                v3Up.Normalize();
                Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

                Matrix worldMatrix1 = Matrix.Identity;
                worldMatrix1.Forward = v3Forward;
                worldMatrix1.Up = v3Up;
                worldMatrix1.Right = v3Right;
                worldMatrix1.Translation = _Pos;

                // Positive pages draw textured with BasicEffect and _Col as diffuse colour;
                // otherwise the black-diffuse selected path runs and _Col has no effect.
                if (_PageID > 0)
                {
                    DrawModel_Basic_Selected(model, worldMatrix1, _Alpha, _PageID, _Col);
                }
                else
                {
                    DrawModel_Basic_Selected(model, worldMatrix1, _Alpha);
                }
            }
        }

        /// <summary>
        /// Delegates to the untextured BasicEffect selection draw.
        /// </summary>
        private void DrawModel_Basic_Selected(Model model, Matrix world, float _Alpha)
        {
            DrawModel_Selected(model, world, _Alpha);
        }

        /// <summary>
        /// BasicEffect version of the textured selection draw, with default lighting, per-pixel
        /// shading and _Col as diffuse colour; nothing is drawn unless the page is loaded.
        /// </summary>
        private void DrawModel_Basic_Selected(Model model, Matrix world, float _Alpha, int _PageId, Vector3 _Col)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        effect.Texture = TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId].m_Textures;
                        effect.PreferPerPixelLighting = true;
                        effect.Alpha = _Alpha;
                        effect.DiffuseColor = _Col;
                        effect.World = transforms[mesh.ParentBone.Index] * world;
                        effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                        effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Draws a model at _fScale times the world scale, with its position also multiplied by the
        /// world scale.
        /// </summary>
        public void DrawModel_Basic(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID, float _fScale)
        {
            // MOD_NO_MODEL returns before any lookup or load request.
            if (_ModelID == TheGame.MODELS.MOD_NO_MODEL) return;

            // With _fScale 2 and m_fWorldScale 0.5, the model is drawn at scale 1.
            _fScale *= m_fWorldScale;

            if (IsModelLoaded((int)_ModelID))
            {
                ModelData ModelData = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID];
                if (ModelData == null) return;
                Model model = ModelData.GetModel();
                if (model == null) return;

                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                             * Matrix.CreateRotationY(_Rot.X)
                             * Matrix.CreateRotationZ(_Rot.Z);

                // XNA multiplies row vectors left to right, so vertices are scaled, then rotated,
                // then moved. _Pos (10, 0, 4) at world scale 0.5 lands at (5, 0, 2).
                Matrix worldMatrix1 = 
                    Matrix.CreateScale(_fScale) * 
                    mRot *
                    Matrix.CreateTranslation(_Pos * m_fWorldScale);


                // Models built with the environment-mapped processor go through DrawModel_Effect,
                // which sets effect parameters by name, with page 14 when no positive page is
                // given. Other models use the BasicEffect paths.
                if(ModelData.m_eProcessor == CUSTOM_PROCESSOR.EnvironmentMappedModelProcessor)
                {
                    if (_PageID > 0)
                    {
                        DrawModel_Effect(model, worldMatrix1, _Alpha, _PageID);
                    }
                    else
                    {
                        DrawModel_Effect(model, worldMatrix1, _Alpha, 14);
                    }
                }
                else
                {
                    if (_PageID > 0)
                    {
                        DrawModel_Basic(model, worldMatrix1, _Alpha, _PageID);
                    }
                    else
                    {
                        DrawModel_Basic(model, worldMatrix1, _Alpha);
                    }
                }
            }
        }

        /// <summary>
        /// Same routing as the scaled overload, with the model scale fixed at m_fWorldScale;
        /// MOD_LASTID also returns at once.
        /// </summary>
        public void DrawModel_Basic(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
        {
            if (_ModelID == TheGame.MODELS.MOD_NO_MODEL) return;
            if (_ModelID == TheGame.MODELS.MOD_LASTID) return;

            if (IsModelLoaded((int)_ModelID))
            {
                ModelData ModelData = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID];
                if (ModelData == null) return;
                Model model = ModelData.GetModel();
                if (model == null) return;

                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                             * Matrix.CreateRotationY(_Rot.X)
                             * Matrix.CreateRotationZ(_Rot.Z);

                // Scale and translation both use m_fWorldScale, so at 1.0 the matrix is rotation
                // followed by translation to _Pos.
                Matrix worldMatrix1 =
                    Matrix.CreateScale(m_fWorldScale) *
                    mRot *
                    Matrix.CreateTranslation(_Pos * m_fWorldScale); 

                if (ModelData.m_eProcessor == CUSTOM_PROCESSOR.EnvironmentMappedModelProcessor)
                {
                    if (_PageID > 0)
                    {
                        DrawModel_Effect(model, worldMatrix1, _Alpha, _PageID);
                    }
                    else
                    {
                        DrawModel_Effect(model, worldMatrix1, _Alpha, 14);
                    }
                }
                else
                {
                    if (_PageID > 0)
                    {
                        DrawModel_Basic(model, worldMatrix1, _Alpha, _PageID);
                    }
                    else
                    {
                        DrawModel_Basic(model, worldMatrix1, _Alpha);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a vehicle body or part with its paint page (a Table_Color entry, 93 by default)
        /// through the same path as DrawModel_Basic.
        /// </summary>
        public void DrawModel_Jeep(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
        {
            DrawModel_Basic(_Pos, _Rot, _ModelID, _Alpha, _PageID);
        }

        public void ApplyFog(BasicEffect effect)
        {
        }

        public void ApplyFog(Effect effect)
        {
        }

        /// <summary>
        /// Untextured draw that special-cases meshes by name. For the Billboards and BEAM meshes,
        /// the device ends with NonPremultiplied blend, default depth and counter-clockwise
        /// culling.
        /// </summary>
        public void DrawModel_Basic(Model model, Matrix world, float _Alpha)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            // Any exception inside the loop ends it and is discarded by the empty catch, including
            // Substring on a mesh name shorter than four characters, so the model's remaining
            // meshes are not drawn that frame.
            try
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    // The first four characters select the BEAM and UFO0 branches, while the
                    // Billboards test compares the full name.
                    string meshName = mesh.Name.Substring(0, 4);

                    // (3, -1, 1) normalised is about (0.905, -0.302, 0.302).
                    Vector3 lightDirection = Vector3.Normalize(new Vector3(3, -1, 1));
                    // Wind time runs at a third of game time, so after 30 seconds it is about
                    // 9.99.
                    float time = (float)TheGame.Game1.m_GameTime.TotalGameTime.TotalSeconds * 0.333f;

                    GraphicsDevice device = TheGame.Game1.graphics.GraphicsDevice;

                    if (mesh.Name == "Billboards")
                    {
                        foreach (Effect effect in mesh.Effects)
                        {
                            effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                            effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                            effect.Parameters["LightDirection"].SetValue(lightDirection);
                            effect.Parameters["WindTime"].SetValue(time);

                            // AlphaTestDirection is 1 for the opaque pass below and is flipped to
                            // -1 before the translucent pass.
                            effect.Parameters["AlphaTestDirection"].SetValue(1f);
                            ApplyFog(effect);
                        }
                        
                        // The opaque pass writes depth with blending off, so the translucent pass
                        // that follows is depth-tested against it.
                        device.BlendState = BlendState.Opaque;
                        device.DepthStencilState = DepthStencilState.Default;
                        device.RasterizerState = RasterizerState.CullNone;
                        device.SamplerStates[0] = SamplerState.LinearClamp;

                        // First we draw any parts of the tree that are opaque.
                        mesh.Draw();

                        foreach (Effect effect in mesh.Effects)
                        {
                            effect.Parameters["AlphaTestDirection"].SetValue(-1f);
                            ApplyFog(effect);
                        }

                        device.BlendState = BlendState.NonPremultiplied;
                        // DepthRead tests against the depth buffer without writing to it, so
                        // overlapping translucent fragments do not hide one another.
                        device.DepthStencilState = DepthStencilState.DepthRead;

                        // Then we make a second pass to draw the semitransparent parts.
                        mesh.Draw();

                        // These states stay set for whatever is drawn next.
                        device.BlendState = BlendState.NonPremultiplied;
                        device.DepthStencilState = DepthStencilState.Default;
                        device.RasterizerState = RasterizerState.CullCounterClockwise;
                    }
                    else if (meshName == "BEAM")
                    {
                        // BEAM meshes get grey diffuse with vertex lighting and are drawn
                        // alpha-blended with culling off, so both faces show.
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.PreferPerPixelLighting = false;
                            effect.Alpha = _Alpha;
                            effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                            effect.World = transforms[mesh.ParentBone.Index] * world;
                            effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                            effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;
                        }

                        device.BlendState = BlendState.Opaque;
                        device.BlendState = BlendState.AlphaBlend;
                        device.DepthStencilState = DepthStencilState.Default;
                        device.RasterizerState = RasterizerState.CullNone;
                        mesh.Draw();

                        // The same closing states as the Billboards branch are applied after the
                        // beam draw.
                        device.BlendState = BlendState.NonPremultiplied;
                        device.DepthStencilState = DepthStencilState.Default;
                        device.RasterizerState = RasterizerState.CullCounterClockwise;
                    }
                    else if ( meshName == "UFO0")
                    {
                        // UFO0 meshes use the same effect values as the default branch but change
                        // no device state.
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.PreferPerPixelLighting = false;
                            effect.Alpha = _Alpha;
                            effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                            effect.World = transforms[mesh.ParentBone.Index] * world;
                            effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                            effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;
                        }
                        mesh.Draw();
                    }

                    else
                    {
                        // Lighting is not enabled or disabled here, so the effect keeps whatever
                        // it already holds. Because effects belong to the shared Model, an earlier
                        // textured draw of the same model leaves its default lighting and texture
                        // in place.
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.PreferPerPixelLighting = false;
                            effect.Alpha = _Alpha;
                            effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                            effect.World = transforms[mesh.ParentBone.Index] * world;
                            effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                            effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;

                            ApplyFog(effect);
                        }

                        mesh.Draw();
                    } 
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Textured BasicEffect draw with the default three-light rig, per-pixel lighting and grey
        /// diffuse; nothing is drawn unless the page is loaded, and a null model returns early.
        /// </summary>
        public void DrawModel_Basic(Model model, Matrix world, float _Alpha, int _PageId)
        {
            if (model == null)
            {
                return;
            }

            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        effect.Texture = TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId].m_Textures;
                        effect.PreferPerPixelLighting = true;
                        effect.Alpha = _Alpha;
                        effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                        effect.World = transforms[mesh.ParentBone.Index] * world;
                        effect.View = CameraController.GetInstance().GetCurrentCamera().m_View;
                        effect.Projection = CameraController.GetInstance().GetCurrentCamera().m_Projection;
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Drives a custom effect by parameter name. A fixed blue-tinted colour (0, 0.3, 0.9)
        /// serves as both light and ambient colour, and Alpha is applied as well. The model is not
        /// null-checked here; the DrawModel_Basic callers check it first.
        /// </summary>
        public void DrawModel_Effect(Model model, Matrix world, float _Alpha, int _PageID)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageID))
            {
                // Built once outside the mesh loop because it does not change per effect.
                Vector3 LightColor = new Vector3(0.0f, 0.3f, 0.9f);

                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (Effect effect in mesh.Effects)
                    {
                        effect.Parameters["Texture"].SetValue(TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageID].m_Textures);
                        Vector3 LightDirection = new Vector3(0.5f, 0.5f, 0.5f);
                        Vector3 AmbientColor = LightColor;
                        effect.Parameters["LightDirection"].SetValue(LightDirection);
                        effect.Parameters["LightColor"].SetValue(LightColor);
                        effect.Parameters["AmbientColor"].SetValue(AmbientColor);
                        effect.Parameters["Alpha"].SetValue(_Alpha);
                        effect.Parameters["World"].SetValue(transforms[mesh.ParentBone.Index] * world);
                        effect.Parameters["View"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View);
                        effect.Parameters["Projection"].SetValue(ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection);
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Switches on three directional lights at 0.7 grey, with a bluish second light. Each
        /// direction is normalised, so (-1, -0.5, 0) becomes about (-0.894, -0.447, 0).
        /// </summary>
        private static void ApplyLighing(BasicEffect effect)
        {
            effect.DirectionalLight0.Enabled = true;
            if (effect.DirectionalLight0.Enabled)
            {
                effect.DirectionalLight0.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(-1.0f, -0.5f, 0.0f));
                effect.DirectionalLight0.SpecularColor = Vector3.One;
            }

            effect.DirectionalLight1.Enabled = true;
            if (effect.DirectionalLight1.Enabled)
            {
                effect.DirectionalLight1.DiffuseColor = new Vector3(0.7f, 0.75f, 1.0f);
                effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.5f, -1.0f, 0.0f));
                effect.DirectionalLight1.SpecularColor = Vector3.One;
            }

            effect.DirectionalLight2.Enabled = true;
            if (effect.DirectionalLight2.Enabled)
            {
                effect.DirectionalLight2.DiffuseColor = new Vector3(0.7f, 0.7f, 0.7f);
                effect.DirectionalLight2.Direction = Vector3.Normalize(new Vector3(0.0f, -0.4f, -0.8f));
                effect.DirectionalLight2.SpecularColor = Vector3.One;
            }
        }

        /// <summary>
        /// Same directions as ApplyLighing, with all three diffuse colours at full white.
        /// </summary>
        private static void ApplyLighing_Bright(BasicEffect effect)
        {
            effect.DirectionalLight0.Enabled = true;
            if (effect.DirectionalLight0.Enabled)
            {
                effect.DirectionalLight0.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(-1.0f, -0.5f, 0.0f));
                effect.DirectionalLight0.SpecularColor = Vector3.One;
            }

            effect.DirectionalLight1.Enabled = true;
            if (effect.DirectionalLight1.Enabled)
            {
                effect.DirectionalLight1.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(0.5f, -1.0f, 0.0f));
                effect.DirectionalLight1.SpecularColor = Vector3.One;
            }

            effect.DirectionalLight2.Enabled = true;
            if (effect.DirectionalLight2.Enabled)
            {
                effect.DirectionalLight2.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                effect.DirectionalLight2.Direction = Vector3.Normalize(new Vector3(0.0f, -0.4f, -0.8f));
                effect.DirectionalLight2.SpecularColor = Vector3.One;
            }
        }

        /// <summary>
        /// Builds the world matrix the same way as DrawModel; the overloads it calls read view and
        /// projection from the HUD camera, so the model sits in HUD camera space.
        /// </summary>
        public void DrawModel_Basic_CameraHud(Vector3 _Pos, Vector3 _Rot, TheGame.MODELS _ModelID, float _Alpha, int _PageID)
        {
            if (TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID] != null)
            {
                Model model = TheGame.Game1.m_gGameData.m_Models.m_Models[(int)_ModelID].GetModel();
                if (model == null)
                {
                    return;
                }

                Matrix mRot = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), _Rot.Y)
                * Matrix.CreateRotationY(_Rot.X)
                * Matrix.CreateRotationZ(_Rot.Z);

                Vector3 v3Forward = Vector3.TransformNormal(Vector3.Forward, mRot);
                Vector3 v3Up = Vector3.TransformNormal(Vector3.Up, mRot);
                v3Forward.Normalize();
                v3Up.Normalize();
                Vector3 v3Right = Vector3.Cross(v3Forward, v3Up);

                Matrix worldMatrix1 = Matrix.Identity;
                worldMatrix1.Forward = v3Forward;
                worldMatrix1.Up = v3Up;
                worldMatrix1.Right = v3Right;
                worldMatrix1.Translation = _Pos;

                // Positive page ids take the textured HUD path; zero or negative ids take the
                // untextured one.
                if (_PageID > 0)
                {
                    DrawModel_Basic_CameraHud(model, worldMatrix1, _Alpha, _PageID);
                }
                else
                {
                    DrawModel_Basic_CameraHud(model, worldMatrix1, _Alpha);
                }
            }
        }

        /// <summary>
        /// Textured HUD draw whose effect setup matches the textured DrawModel_Basic, apart from
        /// the camera it reads.
        /// </summary>
        private void DrawModel_Basic_CameraHud(Model model, Matrix world, float _Alpha, int _PageId)
        {
            if (model == null)
            {
                return;
            }

            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            if (TheGame.Game1.m_gDisplayBase.IsPageLoaded(_PageId))
            {
                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        effect.Texture = TheGame.Game1.m_gGameData.m_Pages.m_Page[_PageId].m_Textures;
                        effect.PreferPerPixelLighting = true;
                        effect.Alpha = _Alpha;
                        effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                        effect.World = transforms[mesh.ParentBone.Index] * world;
                        effect.View = CameraController.GetInstance().GetCurrentHud().m_View;
                        effect.Projection = CameraController.GetInstance().GetCurrentHud().m_Projection;
                    }

                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Untextured HUD draw with default lighting and grey diffuse; the model is not
        /// null-checked here, since the public overload checks it beforehand.
        /// </summary>
        private void DrawModel_Basic_CameraHud(Model model, Matrix world, float _Alpha)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;
                    effect.Alpha = _Alpha;
                    effect.DiffuseColor = new Vector3(0.588f, 0.588f, 0.588f);
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = CameraController.GetInstance().GetCurrentHud().m_View;
                    effect.Projection = CameraController.GetInstance().GetCurrentHud().m_Projection;
                }

                mesh.Draw();
            }
        }

        /// <summary>
        /// Returns the page manager's RequestLoadModelIfNot result for this id; DrawModel_Basic and
        /// DrawModel_Basic_Selected draw only when it is true.
        /// </summary>
        public bool IsModelLoaded(int _nModelID)
        {
            return TheGame.Game1.m_gGameData.m_Pages.RequestLoadModelIfNot(_nModelID);
        }
    }

}
