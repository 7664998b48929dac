// Stand-in for the XNA 4.0 avatar types (assembly Microsoft.Xna.Framework.Avatar, namespace
// Microsoft.Xna.Framework.GamerServices), which MonoGame does not ship: like XNA on Windows it
// draws nothing; descriptions are random bytes and animations only keep time.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices
{
    public sealed class AvatarDescription
    {
        static Random m_Random = new Random();

        public byte[] Description { get; }
        public bool IsValid { get { return true; } }

        AvatarDescription(byte[] _Description)
        {
            Description = _Description;
        }

        /// <summary>
        /// A new valid description with its own random data on each call.
        /// </summary>
        public static AvatarDescription CreateRandom()
        {
            byte[] data = new byte[1021];
            m_Random.NextBytes(data);
            return new AvatarDescription(data);
        }

        /// <summary>
        /// Completes at once (the callback runs before this returns) with a new random description.
        /// </summary>
        public static IAsyncResult BeginGetFromGamer(Gamer _gamer, AsyncCallback _callback, object _state)
        {
            return CompletedAsync.Begin(CreateRandom(), _callback, _state);
        }

        public static AvatarDescription EndGetFromGamer(IAsyncResult _result)
        {
            return CompletedAsync.End<AvatarDescription>(_result);
        }
    }

    public struct AvatarExpression
    {
    }

    public interface IAvatarAnimation
    {
        TimeSpan CurrentPosition { get; set; }
        TimeSpan Length { get; }
        void Update(TimeSpan _elapsedAnimationTime, bool _bLoop);
    }

    /// <summary>
    /// Only the numbers matter here: any value, such as the (AvatarAnimationPreset)29 of
    /// CAR_3D/AvatarControl.cs, plays the same one-second rest pose.
    /// </summary>
    public enum AvatarAnimationPreset
    {
        Stand0 = 0,
        Celebrate = 1,
        Clap = 2,
        MaleCry = 3,
        MaleIdleLookAround = 4,
        MaleYawn = 5,
        Preset29 = 29,
    }

    /// <summary>
    /// A preset animation: a rest pose (identity bones) held for one second.
    /// </summary>
    public class AvatarAnimation : IAvatarAnimation
    {
        static ReadOnlyCollection<Matrix> m_BoneTransforms = new ReadOnlyCollection<Matrix>(Enumerable.Repeat(Matrix.Identity, 71).ToArray());

        public AvatarAnimation(AvatarAnimationPreset _preset)
        {
        }

        public ReadOnlyCollection<Matrix> BoneTransforms { get { return m_BoneTransforms; } }
        public AvatarExpression Expression { get { return new AvatarExpression(); } }
        public TimeSpan Length { get { return TimeSpan.FromSeconds(1); } }
        public TimeSpan CurrentPosition { get; set; }

        /// <summary>
        /// Moves the position on; at Length it wraps when looping and stops there otherwise.
        /// </summary>
        public void Update(TimeSpan _elapsedAnimationTime, bool _bLoop)
        {
            CurrentPosition += _elapsedAnimationTime;
            if (CurrentPosition >= Length)
                CurrentPosition = _bLoop ? TimeSpan.FromTicks(CurrentPosition.Ticks % Length.Ticks) : Length;
        }
    }

    /// <summary>
    /// Takes the matrices and draws nothing.
    /// </summary>
    public class AvatarRenderer
    {
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public AvatarRenderer(AvatarDescription _avatarDescription)
        {
        }

        public void Draw(IList<Matrix> _bones, AvatarExpression _expression)
        {
        }

        public void Draw(IAvatarAnimation _animation)
        {
        }
    }
}
