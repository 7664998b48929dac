using System;
using Microsoft.Xna.Framework;

namespace MATH_LIB
{
    /// <summary>
    /// Math helpers shared by the game code. Angles are in radians.
    /// </summary>
    public static class Math_Lib
    {
        /// <summary>
        /// Keeps _fValue between _fMax and _fMin (maximum first).
        /// </summary>
        public static void Cap(ref float _fValue, float _fMax, float _fMin)
        {
            if (_fValue > _fMax) _fValue = _fMax;
            if (_fValue < _fMin) _fValue = _fMin;
        }

        /// <summary>
        /// Moves the angle one turn into 0..2Pi; callers repeat it for angles further out.
        /// </summary>
        public static float ClampAngle(float _fAngle)
        {
            if (_fAngle < 0) return _fAngle + MathHelper.TwoPi;
            if (_fAngle >= MathHelper.TwoPi) return _fAngle - MathHelper.TwoPi;
            return _fAngle;
        }

        /// <summary>
        /// Moves the value toward 0 by _fDrag from either side, stopping at 0.
        /// </summary>
        public static void Drag_Both(ref float _fValue, float _fDrag)
        {
            Drag_Negitave(ref _fValue, _fDrag);
            Drag_Positive(ref _fValue, _fDrag);
        }

        /// <summary>
        /// Raises a negative value toward 0 by _fDrag, stopping at 0.
        /// </summary>
        public static void Drag_Negitave(ref float _fValue, float _fDrag)
        {
            if (_fValue < 0) _fValue = Math.Min(_fValue + _fDrag, 0);
        }

        /// <summary>
        /// Lowers a positive value toward 0 by _fDrag, stopping at 0.
        /// </summary>
        public static void Drag_Positive(ref float _fValue, float _fDrag)
        {
            if (_fValue > 0) _fValue = Math.Max(_fValue - _fDrag, 0);
        }

        /// <summary>
        /// Angle of the direction (x, y): 0 along +X, Pi/2 along +Y.
        /// </summary>
        public static float GetAngleFromXY(float _x, float _y)
        {
            return (float)Math.Atan2(_y, _x);
        }

        /// <summary>
        /// Crossing point of segments a1-a2 and b1-b2, or (-9999, -9999) when they do not cross.
        /// </summary>
        public static Vector2 GetLinetoLine(Vector2 _a1, Vector2 _a2, Vector2 _b1, Vector2 _b2)
        {
            Vector2 a = _a2 - _a1;
            Vector2 b = _b2 - _b1;
            float fDenom = a.X * b.Y - a.Y * b.X;
            if (fDenom != 0)
            {
                Vector2 d = _b1 - _a1;
                float t = (d.X * b.Y - d.Y * b.X) / fDenom;
                float u = (d.X * a.Y - d.Y * a.X) / fDenom;
                if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
                {
                    return _a1 + a * t;
                }
            }
            return new Vector2(-9999, -9999);
        }

        public static float GetRangeOf(float _x, float _y)
        {
            return (float)Math.Sqrt(_x * _x + _y * _y);
        }

        public static float GetRangeOf(float _x, float _y, float _z)
        {
            return (float)Math.Sqrt(_x * _x + _y * _y + _z * _z);
        }

        public static float GetRangeOf(Vector3 _Vec)
        {
            return _Vec.Length();
        }

        public static float GetSqrt(float _x, float _y, float _z)
        {
            return GetRangeOf(_x, _y, _z);
        }

        public static float GetSqrt(int _x, int _y)
        {
            return GetRangeOf(_x, _y);
        }

        /// <summary>
        /// Steps each axis of _Pos toward _Target by up to _Speed, landing exactly on it.
        /// </summary>
        public static void MoveVectorToVector(ref Vector2 _Pos, ref Vector2 _Target, int _Speed)
        {
            _Pos.X += MathHelper.Clamp(_Target.X - _Pos.X, -_Speed, _Speed);
            _Pos.Y += MathHelper.Clamp(_Target.Y - _Pos.Y, -_Speed, _Speed);
        }

        /// <summary>
        /// Turns _fCurrent toward _fTarget the short way round by at most _fStep.
        /// </summary>
        public static float TurnToFaceAngle(float _fCurrent, float _fTarget, float _fStep)
        {
            return _fCurrent + MathHelper.Clamp(MathHelper.WrapAngle(_fTarget - _fCurrent), -_fStep, _fStep);
        }

        /// <summary>
        /// Turns by _fStep only while the angles are more than _fGap apart, so small differences
        /// are left alone.
        /// </summary>
        public static float TurnToFaceAngleGap(float _fCurrent, float _fTarget, float _fStep, float _fGap)
        {
            if (Math.Abs(MathHelper.WrapAngle(_fTarget - _fCurrent)) <= _fGap) return _fCurrent;
            return TurnToFaceAngle(_fCurrent, _fTarget, _fStep);
        }

        /// <summary>
        /// Turns by _fStep times the difference, so large differences close faster.
        /// </summary>
        public static float TurnToFaceAngleLarge(float _fCurrent, float _fTarget, float _fStep)
        {
            return _fCurrent + MathHelper.WrapAngle(_fTarget - _fCurrent) * _fStep;
        }
    }
}
