/*
 * Wraps one randomly generated XNA avatar and plays custom animations on it from the game's shared
 * avatar-animation manager. The constructor builds the renderer and a blended preset animation,
 * loads custom slot 1 and makes a private copy of it, then requests the driving idle. The
 * Set*Idles methods choose a clip from caller state, stick input or a random roll and pass it to
 * PlayAnimation. PlayAnimation swaps in a new copy only when the manager reports that clip loaded.
 * Update advances the blended animation and the copy each frame and goes back to the driving idle
 * when the copy reports it has finished. Draw builds a world matrix from position, rotation and
 * scale and renders the copy's pose with the current camera.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
namespace CAR_3D
{
    public class AvatarControl
    {
        public AvatarDescription m_AvatarDescription;
        public AvatarRenderer m_AvatarRenderer;
        public ENGINE.AvatarBlendedAnimation m_BlendedAnimation;
        /// <summary>
        /// Two slots, but only index 1 is assigned in this class; that one instance also backs the
        /// blended animation and the non-blending fallback.
        /// </summary>
        AvatarAnimation[] m_AvatarAnimations;
        AvatarAnimation m_NoBlendingAnimation;
        /// <summary>
        /// Chooses which source Draw reads bone transforms and expression from.
        /// </summary>
        bool m_bUseAnimationBlending = true;



        /// <summary>
        /// Id of the clip last accepted by PlayAnimation; PlayAnimationIfNot compares against it so
        /// a clip already playing is not restarted.
        /// </summary>
        TheGame.AVATARANIMS m_nCurrentIndex = 0;
        /// <summary>
        /// Private instance built from the manager's shared entry, so this avatar advances its own
        /// playback; replaced on every successful PlayAnimation.
        /// </summary>
        ENGINE.AvatarAnims m_AvatarAnimCopy;

        TimeSpan m_time = TimeSpan.Zero;
        public AvatarControl()
        {
            m_AvatarDescription = AvatarDescription.CreateRandom();
            m_AvatarRenderer = new AvatarRenderer(m_AvatarDescription);

            m_AvatarAnimations = new AvatarAnimation[2];
            m_AvatarAnimations[1] = new AvatarAnimation((AvatarAnimationPreset)29);
            m_BlendedAnimation = new ENGINE.AvatarBlendedAnimation(m_AvatarAnimations[1]);
            m_NoBlendingAnimation = m_AvatarAnimations[1];

            // Slot 1 is loaded and copied before any idle is requested, so a copy exists for
            // Update and Draw even if the idle that follows never reports loaded.
            TheGame.Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[1].Load();
            m_AvatarAnimCopy = new ENGINE.AvatarAnims(TheGame.Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[1]);

            PlayRandomIdle();

        }
        void PlayRandomIdle()
        {
            PlayAnimation(TheGame.AVATARANIMS.AVAM_Driving_Idle_A);
        }
        void PlayAnimation(TheGame.AVATARANIMS animation)
        {
            // SetUpAnim runs on the shared entry first; if it still isn't m_bLoaded, the previous
            // copy keeps playing and m_nCurrentIndex stays unchanged.
            TheGame.Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[(int)animation].SetUpAnim();
            if (TheGame.Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[(int)animation].m_bLoaded)
            {

                m_AvatarAnimCopy = new ENGINE.AvatarAnims(TheGame.Game1.m_gGameData.m_AvatarAnims_Manager.m_CustomAvatarAnims[(int)animation]);
                // The new copy is advanced once straight away, and the return value is ignored
                // here.
                m_AvatarAnimCopy.Update();
                m_nCurrentIndex = animation;
            }
        }
       /// <summary>
       /// Used where a request repeats every frame, such as a held turn, so the clip keeps its
       /// progress instead of restarting.
       /// </summary>
       public void PlayAnimationIfNot(TheGame.AVATARANIMS animation)
       {
           if (m_nCurrentIndex != animation)
           {
               PlayAnimation(animation);
           }
       }

       public TheGame.AVATARANIMS GetCurrentAnimID()
       {
           return m_nCurrentIndex;
       }
        /// <summary>
        /// Per-frame update.
        /// </summary>
        public void Update()
        {
            // The blended animation advances by the frame's elapsed game time, whatever the custom
            // copy is doing.
            m_BlendedAnimation.Update(TheGame.Game1.m_GameTime.ElapsedGameTime, true);
            // A false return from the copy is taken as the clip having ended, and the driving idle
            // is started in its place.
            if (m_AvatarAnimCopy.Update() == false)
            {
                PlayRandomIdle();
            }
        }

       /// <summary>
       /// Same per-frame advance as Update, but it reports the end and leaves the caller to choose
       /// the next clip.
       /// </summary>
       public  bool Update_IsPlaying()
       {
           m_BlendedAnimation.Update(TheGame.Game1.m_GameTime.ElapsedGameTime, true);
           if (m_AvatarAnimCopy.Update() == false)
           {
               return false;
           }
           return true;
       }
        public void SetDriverIdles()
        {
            PlayAnimation(TheGame.AVATARANIMS.AVAM_Driving_Idle_A);
        }


        public void SetQuadBikeIdles()
        {
            // Next(100) yields 0–99, so 36–99 (64 in 100) pick the quad idle A and 0–35 (36 in
            // 100) pick the standing quad idle.
            if (TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(100) > 35)
            {
                PlayAnimation(TheGame.AVATARANIMS.AVAM_Quad_Idle_A);
            }
            else
            {
                PlayAnimation(TheGame.AVATARANIMS.AVAM_Quad_Idle_Stand);
            }
        }
        public void SetDriverIdles(WORLD_3D.PlayerData_World3D _PlayerBase)
        {
            bool bTurned = false;
            // Stick X beyond ±0.5 requests a turn clip through PlayAnimationIfNot; inside that
            // band the driving idle goes through PlayAnimation, which rebuilds the copy on every
            // call.
            if (ENGINE.GameCode.m_Controls.pControl[_PlayerBase.m_ControllPad].m_StickX < -0.50f)
            {
                PlayAnimationIfNot(TheGame.AVATARANIMS.AVAM_Driving_Turn_Left);
                bTurned = true;
            }
            // A single stick value can't be both below -0.5 and above 0.5, so at most one turn
            // clip is requested.
            if (ENGINE.GameCode.m_Controls.pControl[_PlayerBase.m_ControllPad].m_StickX > 0.50f)
            {
                PlayAnimationIfNot(TheGame.AVATARANIMS.AVAM_Driving_Turn_Right);
                bTurned = true;
            }

            if (!bTurned)
            {
                PlayAnimation(TheGame.AVATARANIMS.AVAM_Driving_Idle_A);
            }
        }
        public void SetPassangerIdels()
        {
            PlayAnimation(TheGame.AVATARANIMS.AVAM_Passanager_Idle_A);
        }
        public void SetStandingIdles()
        {



            int nRand = TheGame.Game1.m_gGameBase.GetGameCode().m_RandomClass.Next(100);
            // With Next(100), 61–99 (39 values) pick A, 31–60 (30) pick B and 0–30 (31) pick C.
            if (nRand > 60)
            {
                PlayAnimation(TheGame.AVATARANIMS.AVAM_Standing_Idle_A);
            }
            else
                if (nRand > 30)
                {
                    PlayAnimation(TheGame.AVATARANIMS.AVAM_Standing_Idle_B);
                }
                else
                {
                    PlayAnimation(TheGame.AVATARANIMS.AVAM_Standing_Idle_C);
                }
        }
        public void Draw(Vector3 _vecPos, Vector3 _vecRot)
        {
            Draw(_vecPos, _vecRot, 1.0f);
         
        }
        public void Draw(Vector3 _vecPos,Vector3 _vecRot,float fScale)
        {
            Vector3 vecPos = _vecPos;
            Vector3 vecRot = _vecRot;
            Matrix avatarWorldMatrix = Matrix.Identity;

            // Rotations apply in X, Z, Y order, then a uniform scale of 30 × fScale, then
            // CreateWorld translates to the position; for example, fScale 0.5 gives a scale of 15.
            avatarWorldMatrix =
                 Matrix.CreateRotationX(vecRot.X)
                 * Matrix.CreateRotationZ(vecRot.Z)
                 * Matrix.CreateRotationY(vecRot.Y)
                 * Matrix.CreateScale(30.0f * fScale)
                 * Matrix.CreateWorld(vecPos, Vector3.Forward, Vector3.Up);

            m_AvatarRenderer.World = avatarWorldMatrix;
            // View and projection are read again on every draw from whichever camera the
            // CameraController singleton reports as current.
            m_AvatarRenderer.View = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_View;
            m_AvatarRenderer.Projection = ENGINE.CameraController.GetInstance().GetCurrentCamera().m_Projection;

            IList<Matrix> animation;
            AvatarExpression expression;
            if (m_bUseAnimationBlending)
            {
                animation = m_BlendedAnimation.BoneTransforms;
                expression = m_BlendedAnimation.Expression;
            }
            else
            {
                animation = m_NoBlendingAnimation.BoneTransforms;
                expression = m_NoBlendingAnimation.Expression;
            }

            if (m_AvatarRenderer != null)
            {
                // The pose handed to the renderer is the custom copy's animation.
                m_AvatarRenderer.Draw(m_AvatarAnimCopy.m_CustomAnimation);
            }
        }

    }
}
