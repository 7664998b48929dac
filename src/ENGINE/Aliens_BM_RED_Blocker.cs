/*
 * A red blocker variant that ends a ram by playing an idle animation instead of resuming its
 * earlier mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
    public class Aliens_BM_RED_Blocker : Aliens_BM_Blocker 
    {
        public Aliens_BM_RED_Blocker(int _MapID)
        {
            m_BaseMap = _MapID;
        }

        public override void RamLeft()
        {

            // Once the count has run out, short-circuiting skips the rammed step; either outcome
            // enters ANIMWAIT with STAND_IDLE_2.
            if (m_Delay-- < 0 || Update_Blocker_Left_Rammed() == RETCODE.NEXT)
            {
                SetAnimWait(FrameTypes.STAND_IDLE_2);
            }

        }

        public override void RamRight()
        {
            if (m_Delay-- < 0 || Update_Blocker_Right_Rammed() == RETCODE.NEXT)
            {
                SetAnimWait(FrameTypes.STAND_IDLE_2);
            }


        }
    }
}
