/*
 * Tests overlap between sprite collision zones. A type 1 zone is a plain rectangle, 47 by 47 by
 * default, that UpdatePos moves to the owner's position. A type 2 zone takes its boxes from the
 * display entries of a KeyBase_Game. HaveWeHitThis first checks the active flags and the
 * m_ActiveTime cooldown, then either runs an edge-inclusive rectangle test or hands over to
 * HaveWeHitThisScript. UpdatePos also counts the cooldown down, one step per call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    // Collision - Active then do it
    public class Collision_2D
    {
        public bool m_bActive;
        public bool m_bHarmAlien;
        public bool m_bHarmPlayer;
        /// <summary>
        /// Cooldown counted in UpdatePos calls; while it is nonzero, this zone reports no hits.
        /// </summary>
        public int m_ActiveTime;
        public Rectangle m_Size;
        public KeyBase_Game m_GScript;
		/// <summary>
		/// 1 tests m_Size directly; 2 tests the boxes built from m_GScript.
		/// </summary>
		public int m_Type;

		#region Constructor and Destructor

        public Collision_2D()
        {
            m_ActiveTime = 0;
            m_bActive = true;
            m_bHarmPlayer = true;
            m_bHarmAlien = false;
            m_Size = new Rectangle(0, 0, 47, 47);
			m_Type = 1;
        }
		
		/// <summary>
		/// Copy leaves m_ActiveTime at 0 and shares m_GScript with the original.
		/// </summary>
		public Collision_2D(Collision_2D _Col_Other)
		{
            m_bActive = _Col_Other.m_bActive;
            m_bHarmPlayer = _Col_Other.m_bHarmPlayer;
            m_bHarmAlien = _Col_Other.m_bHarmAlien;
            m_Size = new Rectangle(0, 0, 47, 47);
            m_Size.X = _Col_Other.m_Size.X;
            m_Size.Y = _Col_Other.m_Size.Y;
            m_Size.Width = _Col_Other.m_Size.Width;
            m_Size.Height = _Col_Other.m_Size.Height;
			m_Type = _Col_Other.m_Type;
            m_GScript = _Col_Other.m_GScript;
		}

        // Two Types: One is just like another (by size)
        //            Two is uses a Script
        public Collision_2D(KeyBase_Game _Stage)
        {
            // m_Size keeps its default, an empty rectangle at 0,0, until UpdatePos moves it. When
            // this zone is the other side of a test, only that position point takes part.
            m_ActiveTime = 0;
            m_bActive = true;
            m_bHarmPlayer = true;
            m_bHarmAlien = false;
            m_GScript = _Stage;
            m_Type = 2;
        }

        /// <summary>
        /// Turns an existing zone into a script zone, resetting the same flags as the script
        /// constructor but keeping m_Size.
        /// </summary>
        public void SetStage(KeyBase_Game _Stage)
        {
            m_ActiveTime = 0;
            m_bActive = true;
            m_bHarmPlayer = true;
            m_bHarmAlien = false;
            m_GScript = _Stage;
            m_Type = 2;
        }

        public void SetSize(int _w, int _h)
        {
            m_Size.Width = _w;
            m_Size.Height = _h;
        }

        #endregion
		
        public void UpdatePos(float _x, float _y)
        {
            // The cooldown ticks even while inactive, but the rectangle follows the owner only
            // while active. An inactive zone therefore keeps its last position.
            if (m_ActiveTime > 0)
                m_ActiveTime--;

            if (!m_bActive)
                return;

            m_Size.X = (int)_x;
            m_Size.Y = (int)_y;
        }

        public bool IsToTheRight(Collision_2D _Col_Other)
        {
            // Compares left edges only; equal edges count as not to the right.
            if (m_Size.Left > _Col_Other.m_Size.Left)
                return true;
            return false;
        }

        public bool HaveWeHitThis(SpriteData _pSprite, Collision_2D _Col_Other)
        {
            if (!m_bActive)
                return false;

            // Only this zone's cooldown is checked; the other zone's m_ActiveTime is not
            // consulted, only its active flag.
            if (m_ActiveTime != 0)
                return false;

            if (!_Col_Other.m_bActive)
                return false;

			if (m_Type == 2)
				return HaveWeHitThisScript(_pSprite, _Col_Other);
			
            // XNA's Bottom is Y+Height and Right is X+Width, and the comparisons are strict, so
            // touching edges count as a hit. Example: a zone at x 0 with width 47 has Right 47, so
            // another zone at x 47 hits and one at x 48 does not.
            if (m_Size.Bottom < _Col_Other.m_Size.Top)
                return false;
            if (m_Size.Top > _Col_Other.m_Size.Bottom)
                return false;
            if (m_Size.Left > _Col_Other.m_Size.Right)
                return false;
            if (m_Size.Right < _Col_Other.m_Size.Left)
                return false;

            return true;
        }

        /// <summary>
        /// The same edge-inclusive test as the rectangle branch of HaveWeHitThis, applied to two
        /// given rectangles.
        /// </summary>
        public bool HaveZonesHits(Rectangle _a, Rectangle _b)
        {
            if (_a.Bottom < _b.Top)
                return false;
            if (_a.Top > _b.Bottom)
                return false;
            if (_a.Left > _b.Right)
                return false;
            if (_a.Right < _b.Left)
                return false;

            return true;
        }

        /// <summary>
        /// Builds a box for each non-null display entry, offset by the sprite's integer game
        /// position, and returns true on the first box that touches the other zone's m_Size.
        /// Entries with a frame above 1 use that frame's offsets and a size of Right-Left by
        /// Bottom-Top, and are skipped when m_DrawId is nonzero. Frames 0 and 1 get a fixed 32 by
        /// 32 box at the key position.
        /// </summary>
        public bool HaveWeHitThisScript(SpriteData _pSprite, Collision_2D _Col_Other)
        {
            for (int i = 0; i < m_GScript.m_Total; i++)
            {
                if(m_GScript.p_Display[i] != null)
                {
                    // Create Rec for Sprite
                    float l_NewFX = 0.0f;
                    float l_NewFY = 0.0f;
                    int l_Width = 1;
                    int l_Height = 1;
                    if (m_GScript.p_Display[i].m_KeyFrame.m_Frame > 1)
                    {
                        FrameData FrameInfo = SpriteData.GetFrameData(m_GScript.p_Display[i].m_KeyFrame.m_Frame);
                        if (m_GScript.p_Display[i].m_DrawId != 0)
                            continue;
                        l_NewFX = m_GScript.p_Display[i].m_KeyPosition.m_X + _pSprite.GetIntGameX();
                        l_NewFY = m_GScript.p_Display[i].m_KeyPosition.m_Y + _pSprite.GetIntGameY();
                        l_NewFX += FrameInfo.m_XOffSet;
                        l_NewFY += FrameInfo.m_YOffSet;
                        l_Width = FrameInfo.m_Right - FrameInfo.m_Left;
                        l_Height = FrameInfo.m_Bottom - FrameInfo.m_Top;
                    }
                    else
                    {
                        l_NewFX = m_GScript.p_Display[i].m_KeyPosition.m_X + _pSprite.GetIntGameX();
                        l_NewFY = m_GScript.p_Display[i].m_KeyPosition.m_Y + _pSprite.GetIntGameY();
                        l_Width = 32;
                        l_Height = 32;
                    }

                    Rectangle l_Collision = new Rectangle((int)l_NewFX, (int)l_NewFY, l_Width, l_Height);

                    if (HaveZonesHits(l_Collision, _Col_Other.m_Size))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
