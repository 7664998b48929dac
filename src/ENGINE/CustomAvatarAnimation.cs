// The custom avatar animation types that ENGINE/AvatarAnims.cs loads and plays (namespace
// CustomAvatarAnimation), written for this project.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace CustomAvatarAnimation
{
    /// <summary>
    /// One bone transform that applies from Time on.
    /// </summary>
    public class Keyframe
    {
        public int Bone;
        public TimeSpan Time;
        public Matrix Transform;

        public Keyframe(int _Bone, TimeSpan _Time, Matrix _Transform)
        {
            Bone = _Bone;
            Time = _Time;
            Transform = _Transform;
        }
    }

    /// <summary>
    /// One avatar expression that applies from Time on.
    /// </summary>
    public class AvatarExpressionKeyFrame
    {
        public TimeSpan Time;
        public AvatarExpression Expression;

        public AvatarExpressionKeyFrame(TimeSpan _Time, AvatarExpression _Expression)
        {
            Time = _Time;
            Expression = _Expression;
        }
    }

    /// <summary>
    /// A custom avatar animation as loaded from content (Graphics\CustomAvatarAnims\...); both
    /// keyframe lists are sorted by time.
    /// </summary>
    public class CustomAvatarAnimationData
    {
        public string Name;
        public TimeSpan Length;
        public List<Keyframe> Keyframes = new List<Keyframe>();
        public List<AvatarExpressionKeyFrame> ExpressionKeyframes = new List<AvatarExpressionKeyFrame>();
    }

    /// <summary>
    /// Content reader for CustomAvatarAnimationData. Layout: name string, length ticks (Int64),
    /// keyframe count (Int32) then per keyframe bone (Int32), time ticks (Int64) and 16 matrix
    /// floats, expression keyframe count (Int32) then per keyframe time ticks (Int64); the
    /// AvatarExpression stand-in has no fields, so no expression data follows.
    /// </summary>
    public class CustomAvatarAnimationDataReader : ContentTypeReader<CustomAvatarAnimationData>
    {
        protected override CustomAvatarAnimationData Read(ContentReader cr, CustomAvatarAnimationData existingInstance)
        {
            CustomAvatarAnimationData l_Data = new CustomAvatarAnimationData();
            l_Data.Name = cr.ReadString();
            l_Data.Length = TimeSpan.FromTicks(cr.ReadInt64());

            int nCount = cr.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                int nBone = cr.ReadInt32();
                TimeSpan Time = TimeSpan.FromTicks(cr.ReadInt64());
                l_Data.Keyframes.Add(new Keyframe(nBone, Time, cr.ReadMatrix()));
            }

            nCount = cr.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                TimeSpan Time = TimeSpan.FromTicks(cr.ReadInt64());
                l_Data.ExpressionKeyframes.Add(new AvatarExpressionKeyFrame(Time, new AvatarExpression()));
            }
            return l_Data;
        }
    }

    /// <summary>
    /// Plays a CustomAvatarAnimationData: each Update moves the position on and applies every
    /// keyframe up to it, so each bone keeps the transform of its latest keyframe.
    /// </summary>
    public class CustomAvatarAnimationPlayer : IAvatarAnimation
    {
        /// <summary>
        /// Bones in the avatar skeleton, as many as the preset animations carry.
        /// </summary>
        public const int BONE_COUNT = 71;

        TimeSpan m_Length;
        List<Keyframe> m_Keyframes;
        List<AvatarExpressionKeyFrame> m_ExpressionKeyframes;

        TimeSpan m_CurrentPosition = TimeSpan.Zero;
        /// <summary>
        /// Next keyframe of each list still to apply.
        /// </summary>
        int m_nCurrentKeyframe = 0;
        int m_nCurrentExpressionKeyframe = 0;

        Matrix[] m_BoneTransforms;
        ReadOnlyCollection<Matrix> m_BoneTransformsReadOnly;
        AvatarExpression m_Expression;

        public CustomAvatarAnimationPlayer(string _sName, TimeSpan _Length, List<Keyframe> _Keyframes, List<AvatarExpressionKeyFrame> _ExpressionKeyframes)
        {
            m_Length = _Length;
            m_Keyframes = _Keyframes;
            m_ExpressionKeyframes = _ExpressionKeyframes;

            m_BoneTransforms = new Matrix[BONE_COUNT];
            for (int i = 0; i < m_BoneTransforms.Length; i++)
            {
                m_BoneTransforms[i] = Matrix.Identity;
            }
            m_BoneTransformsReadOnly = new ReadOnlyCollection<Matrix>(m_BoneTransforms);
            ApplyKeyframes();
        }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return m_BoneTransformsReadOnly; }
        }

        public AvatarExpression Expression
        {
            get { return m_Expression; }
        }

        public TimeSpan Length
        {
            get { return m_Length; }
        }

        /// <summary>
        /// Setting the position replays the keyframes from the start up to it on the next Update.
        /// </summary>
        public TimeSpan CurrentPosition
        {
            get { return m_CurrentPosition; }
            set
            {
                m_CurrentPosition = value;
                m_nCurrentKeyframe = 0;
                m_nCurrentExpressionKeyframe = 0;
            }
        }

        /// <summary>
        /// A looping animation wraps past Length back to the start; a one-shot stops exactly on
        /// Length, which AvatarAnims.Update reads as finished.
        /// </summary>
        public void Update(TimeSpan _ElapsedTime, bool _bLoop)
        {
            TimeSpan Position = m_CurrentPosition + _ElapsedTime;
            if (Position >= m_Length)
            {
                if (_bLoop && m_Length > TimeSpan.Zero)
                {
                    CurrentPosition = TimeSpan.FromTicks(Position.Ticks % m_Length.Ticks);
                }
                else
                {
                    m_CurrentPosition = m_Length;
                }
            }
            else
            {
                m_CurrentPosition = Position;
            }
            ApplyKeyframes();
        }

        void ApplyKeyframes()
        {
            while (m_nCurrentKeyframe < m_Keyframes.Count && m_Keyframes[m_nCurrentKeyframe].Time <= m_CurrentPosition)
            {
                Keyframe l_Key = m_Keyframes[m_nCurrentKeyframe++];
                m_BoneTransforms[l_Key.Bone] = l_Key.Transform;
            }
            while (m_nCurrentExpressionKeyframe < m_ExpressionKeyframes.Count && m_ExpressionKeyframes[m_nCurrentExpressionKeyframe].Time <= m_CurrentPosition)
            {
                m_Expression = m_ExpressionKeyframes[m_nCurrentExpressionKeyframe++].Expression;
            }
        }
    }
}
