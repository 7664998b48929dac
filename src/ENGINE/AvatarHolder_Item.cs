/*
 * Shows a console avatar as a 3D scene item. Init decides how the avatar description is obtained,
 * builds a table of preset animations indexed by ANIM, and sets the world and projection matrices.
 * LoadContent starts an asynchronous request for the avatar of the gamer signed in on the main
 * pad, and its callback either creates the renderer or falls back to a random avatar. Each frame,
 * Update rebuilds the view matrix from the camera fields and m_x and advances the active
 * animation, and Draw3D draws the renderer with that animation's bones and expression. Until a
 * renderer exists, Update returns early and Draw3D skips drawing.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MATH_LIB;
using ENGINE;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;


namespace ENGINE
{
    public class AvatarHolder_Item : Base_Items
    {
        /// <summary>
        /// Indexes into m_AvatarAnimations; MAX is not an animation but the array length.
        /// </summary>
        public enum ANIM
        {
            STAND,
            CELEBRATE,
            CLAP,
            MALEYAWN,
            LOOKAROUND,
            MALECRY,
            MAX,
        }

        /// <summary>
        /// If this is true before Init, Init builds the renderer straight from m_AvatarDescription
        /// instead of requesting the gamer's avatar. LoadAvatarDescription also sets it once a
        /// valid description arrives.
        /// </summary>
        public bool m_bSetAvatarDescription;
        public AvatarDescription m_AvatarDescription;

        AvatarRenderer m_AvatarRenderer;

        /// <summary>
        /// Used while m_bUseAnimationBlending is true; SetAnim switches it to another preset by
        /// calling Play.
        /// </summary>
        public AvatarBlendedAnimation m_BlendedAnimation;
        AvatarAnimation[] m_AvatarAnimations;
        /// <summary>
        /// Holds the same Stand0 instance as the table entry and is used only when blending is off.
        /// </summary>
        AvatarAnimation m_NoBlendingAnimation;
        /// <summary>
        /// When true, LoadContent returns without requesting anything, so no renderer exists until
        /// SetRandomAvatar is called.
        /// </summary>
        public bool m_bUseRandomAvater = false;

        public Matrix m_World;
        public Matrix m_View;
        public Matrix m_Projection;
        /// <summary>
        /// Lowers the camera's look-at target by m_x times CameraMaxDistance; for example, m_x =
        /// 0.1 moves the target Y from 1.3 to 0.3.
        /// </summary>
        public float m_x = 0;

        /// <summary>
        /// Both Update and Draw3D read this flag, so the animation that is advanced is the same one
        /// that is drawn.
        /// </summary>
        bool m_bUseAnimationBlending = true;

        // Camera arc angle.
        float cameraArc = 30;

        // Camera rotation.
        float cameraRotation = 0;

        // Camera distance from the origin.
        float cameraDistance = 5;
        const float CameraRotateSpeed = .1f;
        const float CameraZoomSpeed = .01f;
        const float CameraMaxDistance = 10.0f;
        const float CameraMinDistance = 2.0f;

        public AvatarHolder_Item()
        {
            m_bSetAvatarDescription = false;
        }
        public void Init()
        {
            m_bUpdate = true;
            m_BaseItemType = Base_Items.ITEMS.ITEM_AVATAR;

            // LoadContent completes asynchronously, so the renderer may still be null when Init
            // returns.
            if (m_bSetAvatarDescription == false)
            {
                LoadContent(TheGame.Game1.graphics.GraphicsDevice);
            }
            else
            {
                m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription);
            }

            // Sized by ANIM.MAX so that each enum value below MAX gets one slot.
            m_AvatarAnimations = new AvatarAnimation[(int)ANIM.MAX];
            m_AvatarAnimations[(int)ANIM.STAND] = new AvatarAnimation(AvatarAnimationPreset.Stand0);
            m_AvatarAnimations[(int)ANIM.CELEBRATE] = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
            m_AvatarAnimations[(int)ANIM.CLAP] = new AvatarAnimation(AvatarAnimationPreset.Clap);
            m_AvatarAnimations[(int)ANIM.MALEYAWN] = new AvatarAnimation(AvatarAnimationPreset.MaleYawn);
            m_AvatarAnimations[(int)ANIM.LOOKAROUND] = new AvatarAnimation(AvatarAnimationPreset.MaleIdleLookAround);
            m_AvatarAnimations[(int)ANIM.MALECRY] = new AvatarAnimation(AvatarAnimationPreset.MaleCry);

            m_BlendedAnimation = new AvatarBlendedAnimation(m_AvatarAnimations[(int)ANIM.STAND]);
            m_NoBlendingAnimation = m_AvatarAnimations[(int)ANIM.STAND];
            m_World = Matrix.CreateRotationY(MathHelper.Pi);

            // Set projection matrix
            m_Projection = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45.0f),
                TheGame.Game1.graphics.GraphicsDevice.Viewport.AspectRatio,
                0.01f,
                200.0f);
            SetLayer(Base_Items.LAYERS.LAYER_5);
            
        }

        public void LoadContent(GraphicsDevice GraphicsDevice)
        {
            if (m_bUseRandomAvater)
            {
                return;
            }
            // The pad index is cast to PlayerIndex. If nobody is signed in on that pad, no request
            // is made and the renderer stays null.
            if (Gamer.SignedInGamers[(PlayerIndex)GameCode.m_Controls.GetMainActivePad()] != null)
            {
                AvatarDescription.BeginGetFromGamer(Gamer.SignedInGamers[(PlayerIndex)GameCode.m_Controls.GetMainActivePad()],
                    LoadAvatarDescription, null);

            }


        }

        /// <summary>
        /// Completes the avatar request. An invalid description falls back to a random avatar,
        /// which leaves m_bSetAvatarDescription false.
        /// </summary>
        void LoadAvatarDescription(IAsyncResult result)
        {

            m_AvatarDescription = AvatarDescription.EndGetFromGamer(result);

            if (m_AvatarDescription.IsValid)
            {
                m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription);
                m_bSetAvatarDescription = true;
            }
            else
            {
                LoadRandomAvatar();
            }
        }
        void LoadRandomAvatar()
        {
            m_AvatarDescription = AvatarDescription.CreateRandom();
            m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription);

        }

        /// <summary>
        /// Replaces any current renderer, including one built from a gamer avatar; the animation
        /// objects are not touched.
        /// </summary>
        public void SetRandomAvatar()
        {
            m_AvatarDescription = AvatarDescription.CreateRandom();
            m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription);
        }

        /// <summary>
        /// Needs Init to have run first; only the blended animation is switched, and the unblended
        /// one stays on the standing pose.
        /// </summary>
        public void SetAnim(ANIM _id)
        {
            m_BlendedAnimation.Play(m_AvatarAnimations[(int)_id]);
        }
        public override void Update()
        {
            // Camera and animation updates are skipped while no renderer exists, so animations do
            // not advance while the avatar is loading.
            if (m_AvatarRenderer == null)
            {
                return;
            }
            // Compute camera matrices.
            Matrix invertedView = Matrix.CreateLookAt(
                new Vector3(0, -.2f, cameraDistance),
                new Vector3(-1.35f, 1.3f - m_x * CameraMaxDistance, 0),
                Vector3.Up);

            // Rotation about Y and then about X is applied before the look-at matrix. With
            // cameraRotation 0 and cameraArc 30, the scene is tilted 30 degrees about X around the
            // origin before it is viewed.
            m_View = Matrix.CreateRotationY(MathHelper.ToRadians(cameraRotation)) *
                            Matrix.CreateRotationX(MathHelper.ToRadians(cameraArc)) *
                            invertedView;

            m_AvatarRenderer.World = m_World;
            m_AvatarRenderer.View = m_View;
            m_AvatarRenderer.Projection = m_Projection;

            if (m_bUseAnimationBlending)
            {
                // The true argument makes the animation loop.
                m_BlendedAnimation.Update(TheGame.Game1.m_GameTime.ElapsedGameTime, true);
            }
            else
            {
                m_NoBlendingAnimation.Update(TheGame.Game1.m_GameTime.ElapsedGameTime, true);
            }
        }


        public override void Draw3D()
        {
            // Bones and expression are read even when no renderer exists; only the Draw call is
            // guarded.
            ReadOnlyCollection<Matrix> boneTransforms;
            AvatarExpression expression;
            if (m_bUseAnimationBlending)
            {
                boneTransforms = m_BlendedAnimation.BoneTransforms;
                expression = m_BlendedAnimation.Expression;
            }
            else
            {
                boneTransforms = m_NoBlendingAnimation.BoneTransforms;
                expression = m_NoBlendingAnimation.Expression;
            }


            if (m_AvatarRenderer != null)
            {
                m_AvatarRenderer.Draw(boneTransforms, expression);

            }
        }
    }
}
