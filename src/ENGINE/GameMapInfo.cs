/*
 * Holds the brick sizes for map display. The brick width and height are fixed at 32 whatever is
 * set, while the number of bricks displayed across and down starts at 32 each and can be changed
 * with the setters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TheGame;

namespace ENGINE
{
    public class GameMapInfo
    {
        protected int m_Brick_DisplayWidth = 32;
        protected int m_Brick_DisplayHeight = 32;
        public GameMapInfo()
        {
        }

        public int GetBrickWidth()
        {
            return 32;
        }
        public int GetBrickHeight()
        {
            return 32;
        }
        public int GetBrickDisplayedAcross()
        {
            return m_Brick_DisplayWidth;
        }
        public int GetBrickDisplayedDown()
        {
            return m_Brick_DisplayHeight;
        }
        public void SetBrickDisplayedAcross(int _Width)
        {
            m_Brick_DisplayWidth = _Width;
        }
        public void SetBrickDisplayedDown(int _Height)
        {
            m_Brick_DisplayHeight = _Height;
        }
    }

}
