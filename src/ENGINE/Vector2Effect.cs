/*
 * Animates a 2D position toward a target with one of several effects, stepped once per Update call
 * after an optional delay counted in calls. The spring effects keep a velocity in m_Gap: each step
 * pulls it toward the target in proportion to the remaining offset, moves the position by it, then
 * drags it toward zero so the motion settles.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class Vector2Effect
    {
        public enum VetEffect
        {
            VE_NONE,
            VE_WAIT,
            VE_SPRING,
            VE_SPRING_HARD,
            VE_DIRECT,
            VE_DELAY_DROP,
            VE_SPRING_HARD_UNTIL, // same like spring hard, but ends if final position is reached
            VE_HIDE
        }

        public VetEffect m_Effect;
        public Vector2 m_Vec;
        public Vector2 m_FinalVec;
        /// <summary>
        /// Velocity added to m_Vec on each spring step, starting at zero; SetEffect does not reset
        /// it, so motion carries over between effects.
        /// </summary>
        public Vector2 m_Gap;

        /// <summary>
        /// Number of Update calls skipped before the effect runs; zero unless set through
        /// SetEffect.
        /// </summary>
        public int m_StartDelay;

        public Vector2Effect(VetEffect _effect, Vector2 _Pos, Vector2 _FinalPos)
        {
            m_Effect = _effect;
            m_Vec = _Pos;
            m_FinalVec = _FinalPos;

            m_Gap = new Vector2(0, 0);
        }

        public Vector2 GetVec()
        {
            return m_Vec;
        }

        public void SetEffect(VetEffect _efect, int _Delay)
        {
            m_Effect = _efect;
            m_StartDelay = _Delay;
        }

        /// <summary>
        /// Moves m_Gap.Y toward zero by _fDrag without crossing it. Example: 0.3 with drag 0.5
        /// becomes -0.2 and is clamped to 0.
        /// </summary>
        private void DragY(float _fDrag)
        {
            if (m_Gap.Y > 0)
            {
                m_Gap.Y -= _fDrag;
                if (m_Gap.Y < 0)
                {
                    m_Gap.Y = 0;
                }
            }

            if (m_Gap.Y < 0)
            {
                m_Gap.Y += _fDrag;
                if (m_Gap.Y > 0)
                {
                    m_Gap.Y = 0;
                }
            }
        }

        private void DragX(float _fDrag)
        {
            if (m_Gap.X > 0)
            {
                m_Gap.X -= _fDrag;
                if (m_Gap.X < 0)
                {
                    m_Gap.X = 0;
                }
            }

            if (m_Gap.X < 0)
            {
                m_Gap.X += _fDrag;
                if (m_Gap.X > 0)
                {
                    m_Gap.X = 0;
                }
            }
        }

        /// <summary>
        /// VE_NONE snaps to the target at once. The wait, direct, delay-drop and hide effects leave
        /// the position unchanged, so once VE_SPRING_HARD_UNTIL hands over to VE_HIDE within 10
        /// units, the position stays where it stopped.
        /// </summary>
        public void Update()
        {
            if (m_StartDelay > 0)
            {
                m_StartDelay--;
                return;
            }

            switch (m_Effect)
            {
                case VetEffect.VE_NONE:
                    m_Vec.Y = m_FinalVec.Y;
                    m_Vec.X = m_FinalVec.X;
                    break;
                case VetEffect.VE_SPRING:
                    Spring();
                    DragX(0.2f);
                    DragY(0.2f);
                    break;
                case VetEffect.VE_SPRING_HARD:
                    Spring();
                    DragX(0.5f);
                    DragY(0.5f);
                    break;
                case VetEffect.VE_SPRING_HARD_UNTIL:
                    Spring();
                    DragX(0.5f);
                    DragY(0.5f);
                    if (CheckForFinalPos(10))
                    {
                        m_Effect = VetEffect.VE_HIDE;
                    }
                    break;
                case VetEffect.VE_WAIT:
                    break;
                case VetEffect.VE_DIRECT:
                    break;
                case VetEffect.VE_DELAY_DROP:
                    break;
            }
        }

        /// <summary>
        /// Strict test: a GetRangeOf result equal to _Range does not count as reached.
        /// </summary>
        public bool CheckForFinalPos(float _Range)
        {
            float y = m_Vec.Y - m_FinalVec.Y;
            float x = m_Vec.X - m_FinalVec.X;

            if (MATH_LIB.Math_Lib.GetRangeOf(x, y) < _Range)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example on Y with m_Gap zero: position 200 and target 100 give an offset of 100, so
        /// m_Gap.Y becomes -5 and the position 195; VE_SPRING drag then leaves -4.8 for the next
        /// step. Each pull is clamped at 10 only in its own direction, so a speed already beyond 10
        /// the other way is not cut.
        /// </summary>
        private void Spring()
        {
            float y = m_Vec.Y - m_FinalVec.Y;
            float x = m_Vec.X - m_FinalVec.X;

            if (y > 0)
            {
               
                m_Gap.Y -= y / 20;
                if (m_Gap.Y < -10)
                {
                    m_Gap.Y = -10;
                }
            }
            if (y < 0)
            {
                m_Gap.Y -= y / 20;
                if (m_Gap.Y > 10)
                {
                    m_Gap.Y = 10;
                }
            }

            if (x > 0)
            {
                m_Gap.X -= x / 20;
                if (m_Gap.X < -10)
                {
                    m_Gap.X = -10;
                }
            }
            if (x < 0)
            {
                m_Gap.X -= x / 20;
                if (m_Gap.X > 10)
                {
                    m_Gap.X = 10;
                }
            }
            
            
            m_Vec.Y += m_Gap.Y;
            m_Vec.X += m_Gap.X;
 
        }
    }
}
