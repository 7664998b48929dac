using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace ENGINE
{
    /// <summary>
    /// Plays one avatar animation at a time; Play blends from the current animation into the new
    /// one over BLEND_TIME, mixing the two sets of bone transforms by the blend weight.
    /// </summary>
    public class AvatarBlendedAnimation : IAvatarAnimation
    {
        /// <summary>
        /// Length of the blend between two animations.
        /// </summary>
        static readonly TimeSpan BLEND_TIME = TimeSpan.FromSeconds(0.25);

        AvatarAnimation m_CurrentAnimation;
        /// <summary>
        /// Animation being blended in, or null when no blend is running.
        /// </summary>
        AvatarAnimation m_TargetAnimation;
        TimeSpan m_BlendTime = TimeSpan.Zero;

        Matrix[] m_BoneTransforms;
        ReadOnlyCollection<Matrix> m_BoneTransformsReadOnly;

        public AvatarBlendedAnimation(AvatarAnimation _Animation)
        {
            m_CurrentAnimation = _Animation;
            m_BoneTransforms = new Matrix[_Animation.BoneTransforms.Count];
            m_BoneTransformsReadOnly = new ReadOnlyCollection<Matrix>(m_BoneTransforms);
            UpdateBoneTransforms();
        }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return m_BoneTransformsReadOnly; }
        }

        /// <summary>
        /// Expressions cannot be mixed, so the one with the larger blend weight is shown.
        /// </summary>
        public AvatarExpression Expression
        {
            get
            {
                if (m_TargetAnimation != null && GetBlendWeight() >= 0.5f)
                    return m_TargetAnimation.Expression;
                return m_CurrentAnimation.Expression;
            }
        }

        /// <summary>
        /// Position and length are those of the animation being played towards.
        /// </summary>
        public TimeSpan CurrentPosition
        {
            get { return GetPlayingAnimation().CurrentPosition; }
            set { GetPlayingAnimation().CurrentPosition = value; }
        }

        public TimeSpan Length
        {
            get { return GetPlayingAnimation().Length; }
        }

        /// <summary>
        /// Starts the new animation from its beginning and blends into it. Playing the animation
        /// already playing does nothing; a blend still running is cut short and its target becomes
        /// the animation blended from.
        /// </summary>
        public void Play(AvatarAnimation _Animation)
        {
            if (_Animation == GetPlayingAnimation())
                return;
            if (m_TargetAnimation != null)
                m_CurrentAnimation = m_TargetAnimation;
            m_TargetAnimation = _Animation;
            m_TargetAnimation.CurrentPosition = TimeSpan.Zero;
            m_BlendTime = TimeSpan.Zero;
        }

        public void Update(TimeSpan _ElapsedTime, bool _bLoop)
        {
            m_CurrentAnimation.Update(_ElapsedTime, _bLoop);
            if (m_TargetAnimation != null)
            {
                m_TargetAnimation.Update(_ElapsedTime, _bLoop);
                m_BlendTime += _ElapsedTime;
                // The blend is over: the target becomes the only animation played.
                if (m_BlendTime >= BLEND_TIME)
                {
                    m_CurrentAnimation = m_TargetAnimation;
                    m_TargetAnimation = null;
                }
            }
            UpdateBoneTransforms();
        }

        AvatarAnimation GetPlayingAnimation()
        {
            return m_TargetAnimation != null ? m_TargetAnimation : m_CurrentAnimation;
        }

        float GetBlendWeight()
        {
            return (float)(m_BlendTime.TotalSeconds / BLEND_TIME.TotalSeconds);
        }

        /// <summary>
        /// Copies the current bones, or while blending decomposes both bones and mixes scale and
        /// translation linearly and rotation by slerp.
        /// </summary>
        void UpdateBoneTransforms()
        {
            ReadOnlyCollection<Matrix> From = m_CurrentAnimation.BoneTransforms;
            if (m_TargetAnimation == null)
            {
                From.CopyTo(m_BoneTransforms, 0);
                return;
            }
            ReadOnlyCollection<Matrix> To = m_TargetAnimation.BoneTransforms;
            float fWeight = GetBlendWeight();
            for (int i = 0; i < m_BoneTransforms.Length; i++)
            {
                Vector3 vFromScale, vFromTranslation, vToScale, vToTranslation;
                Quaternion qFromRotation, qToRotation;
                From[i].Decompose(out vFromScale, out qFromRotation, out vFromTranslation);
                To[i].Decompose(out vToScale, out qToRotation, out vToTranslation);

                m_BoneTransforms[i] = Matrix.CreateScale(Vector3.Lerp(vFromScale, vToScale, fWeight)) *
                                      Matrix.CreateFromQuaternion(Quaternion.Slerp(qFromRotation, qToRotation, fWeight)) *
                                      Matrix.CreateTranslation(Vector3.Lerp(vFromTranslation, vToTranslation, fWeight));
            }
        }
    }
}
