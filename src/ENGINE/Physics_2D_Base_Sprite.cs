/*
 * Line-based 2D collision for a sprite whose position, velocity, size and collision offsets live
 * in the base class. Intersect is the main entry point. It builds the sprite's box at its next
 * position and drops one-way platform lines through CheckPlatformLines. It then tests straight
 * lines with IsLineInRect and sloped lines with the directional IsLineInRect_Angle probes, and
 * records the push-back through the base class's collision-intersect setters, which
 * ResolveIntersection and SetReturnCollision also read and adjust. A value of -9999 marks both a
 * missing crossing from GetLinetoLine and an unset collision Y, and map lookups always go to the
 * first map.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using TheGame;
using Microsoft.Xna.Framework.Net;
namespace ENGINE
{
	public class Physics_2D_Base_Sprite : Physics_2D_Base
	{
        /// <summary>
        /// Stored by SetCollisionItem.
        /// </summary>
        public Base_Items m_pCollisionItem;
        protected Vector2 Position;
     	public CollisionData_Lines m_pCollisionData;
		public CollisionData_Lines m_pCollisionDataStore;
		/// <summary>
		/// The collision line the sprite rests on; when set, the horizontal slope probes redirect
		/// their correction into Y, and GetStandingRatio and GetStandingVector read its direction.
		/// </summary>
		public CollisionData_Lines m_StandingOn;
		protected bool m_OnGround;
      protected float m_Orientation = (float)- (Math.PI);// Up = 0.0 / Right = Pi/2 Down  = PI , Left = PI*1.5f;
        protected float m_Orientation_Delta;

       
	 	/// <summary>
	 	/// Marks the body as a square, active base body with no collision data, item or supporting
	 	/// line yet.
	 	/// </summary>
	 	public Physics_2D_Base_Sprite()
		{
            m_BaseType = TYPE.SQUARE;
            m_pCollisionData = null;
            m_pCollisionItem = null;
            m_StandingOn = null;
            m_bActive = true;
        }
        /// <summary>
        /// The result depends only on the horizontal velocity: a non-zero VX gives true, and every
        /// other path returns false whether or not a supporting line is set.
        /// </summary>
        public bool AreWeMoving()
        {            
            if (GetVX() != 0f)
            {
                return true;
            }
            if (m_StandingOn != null)
            {
                return false;
            }
            if (GetVX() != 0f)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only when the velocity sign points toward the target, e.g. X=100, target 50, VX=-2
        /// gives true, while VX=+2, VX=0 or X already equal to the target gives false.
        /// </summary>
        public bool MovingTo(float _TargetX)
        {
            if (GetX() > _TargetX)
            {
                if (GetVX() < 0f)
                {
                    return true;
                }
                return false;
            }
            if (GetX() < _TargetX)
            {
                if (GetVX() > 0f)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
		public override void SetCollisionItem(Base_Items _SetItem)
		{
            m_pCollisionItem = _SetItem;
		}
		public bool GetOnGround()
		{
		 	return m_OnGround;
		}
		public void SetOnGround(bool _OnGround)
		{
			m_OnGround = _OnGround;
		}
		public float GetOrientation()
		{
			return m_Orientation;
		}
        public void SetOrientation(float _orien)
        {
            m_Orientation = _orien;
        }
        public CollisionData_Lines GetCollisionListItem(int _Index)
        {
            // Always indexes the first map's collision list and casts the entry, so an index past
            // the list or an entry of another type fails at this cast.
            return (CollisionData_Lines)TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[_Index];
        }
        public MapData GetCurrentMap()
        {
            return TheGame.Game1.m_gGameData.m_Maps.Maps[0];
        }
		/// <summary>
		/// Empty here; the virtual slot lets derived bodies clamp their own values.
		/// </summary>
		public virtual void CapPhyics()
		{
		}
        /// <summary>
        /// Copies the final position computed by the base physics onto the sprite, Y before X.
        /// </summary>
        public virtual void MovePhyics(SpriteData _Item)
        {
                _Item.SetY(GetFinal_Y());
                _Item.SetX(GetFinal_X());
        }
        /// <summary>
        /// Projects the centre onto the segment, clamps the projection to the segment's ends, and
        /// compares the squared distance to the nearest point with r squared. For example c=(5,3),
        /// r=4, p1=(0,0), p2=(10,0): t=50/100=0.5, nearest point (5,0), squared distance 9 &lt;=
        /// 16, so the result is true.
        /// </summary>
        public static bool IntersectCircleSegment(Vector2 c, float r, Vector2 p1, Vector2 p2)
        {
            Vector2 p = p2 - p1;
            Vector2 i = c - p1;
            float t = Vector2.Dot(i, p) / Vector2.Dot(p, p);
            if (t < 0f)
            {
                t = 0f;
            }
            if (t > 1f)
            {
                t = 1f;
            }
            Vector2 n = p1 + t * p;
            Vector2 pp = c - n;
            float d = Vector2.Dot(pp, pp);
            return d <= r * r;
        }
        /// <summary>
        /// Returns false in this class; derived bodies can override it with their own map test.
        /// </summary>
        public virtual bool IntersectObjectMap(SpriteData _Item)
        {
            return false;
        }
        /// <summary>
        /// Only LINE-type map data can hit; any other collision type falls through to false.
        /// </summary>
        public virtual bool IntersectObject(SpriteData _Item, CollisionData_Lines _MapData)
        {
            if (_MapData.GetMapCollType() == MAPCOLL_TYPE.LINE)
            {
                // A line of type 1 is passed through while the vertical velocity is negative, so
                // it only blocks in one direction.
                if (_MapData.GetLineType() == 1 && GetVY() < 0f)
                {
                    return false;
                }
                // Cheap rejection first: if both line ends lie on the same side of the sprite's X
                // span, or of its Y span, the rotated test below is skipped.
                int pMapDataX = (int)(GetFinal_X() - (GetWidth() / 2f));
                int pMapDataXNext = (int)(pMapDataX + GetWidth());
                if (pMapDataX > _MapData.GetTestStartX() && pMapDataX > _MapData.GetTestEndX())
                {
                    return false;
                }
                if (pMapDataXNext < _MapData.GetTestStartX() && pMapDataXNext < _MapData.GetTestEndX())
                {
                    return false;
                }
                int pMapDataY = (int)(GetFinal_Y() - (GetHeight() / 2f));
                int pMapDataYNext = (int)(pMapDataY + GetHeight());
                if (pMapDataY > _MapData.GetTestStartY() && pMapDataY > _MapData.GetTestEndY())
                {
                    return false;
                }
                if (pMapDataYNext < _MapData.GetTestStartY() && pMapDataYNext < _MapData.GetTestEndY())
                {
                    return false;
                }
            Vector2 cc = new Vector2((float)_MapData.GetTestStartX(), (float)_MapData.GetTestStartY());
            Vector2 rr = new Vector2((float)_MapData.GetTestEndX(), (float)_MapData.GetTestEndY());
            float hl = GetWidth() / 2f;
            float ht = GetHeight() / 2f;
            // The half diagonal is the distance from centre to each corner, e.g. a 2 by 2 box
            // gives r = sqrt(2).
            float r = (float)Math.Sqrt((float)(hl * hl + ht * ht));
            float o = GetOrientation();
            // The corners sit at orientation + 3*PI/4 and at each further quarter turn; with
            // orientation 0 and r = sqrt(2), the first two corner offsets are (-1, 1) and (-1,
            // -1).
            o += (float)(Math.PI*0.25f);// 45 degree 
            o += (float)(Math.PI/ 2);
            //left
            float left_x = (float)(Math.Cos((double)o) * (double)r);
            float left_y = (float)(Math.Sin(o) * (double)r);
            o += (float)(Math.PI / 2d);
            // bottom
            float bottom_x = (float)(Math.Cos((double)o) * (double)r);
            float bottom_y = (float)(Math.Sin((double)o) * (double)r); 
            Vector2 lefttop = new Vector2((float)GetFinal_X() + left_x, (float)GetFinal_Y() + left_y);
            Vector2 lefttbottom = new Vector2((float)GetFinal_X() + bottom_x, (float)GetFinal_Y() + bottom_y);
            // The first edge is tested against the map line; a result X of -9999 is taken as no
            // crossing.
            Vector2 opositelt = GetLinetoLine(lefttop, lefttbottom, cc, rr);
            if (opositelt.X != -9999f)
            {
                // A type 0 line counts any crossing, while other types also need the crossing to
                // lie within 6 units vertically of the second corner.
                if (_MapData.GetLineType() == 0)
                {
                    return true;
                }
                if (Math.Abs(lefttbottom.Y - opositelt.Y) < 6f)
                {
                    return true;
                }
            }
            // Two more quarter turns give the third and fourth corners; the edge between them
            // counts only against a type 0 line.
            o += (float)(Math.PI / 2d);
            // right 
            left_x = (float)(Math.Cos((double)o) * (double)r);
            left_y = (float)(Math.Sin((double)o) * (double)r);
            o += (float)(Math.PI / 2d);
            bottom_x = (float)(Math.Cos((double)o) * (double)r);
            bottom_y = (float)(Math.Sin((double)o) * (double)r);
            Vector2 righttop = new Vector2((float)GetFinal_X() + left_x, (float)GetFinal_Y() + left_y);
            Vector2 rightbottom = new Vector2((float)GetFinal_X() + bottom_x, (float)GetFinal_Y() + bottom_y);
            Vector2 oppositert = GetLinetoLine(righttop, rightbottom, cc, rr);
            if (oppositert.X != -9999f)
            {
                if (_MapData.GetLineType() == 0)
                {
                    return true;
                }
            }
            // The first and third corners are opposite each other, so this segment runs through
            // the box's centre. For non-zero line types, a crossing here counts only when it lies
            // within 6 units of the third corner's Y.
            opositelt = GetLinetoLine(lefttop, righttop, cc, rr);
            if (opositelt.X != -9999f)
            {
                if (_MapData.GetLineType() == 0)
                {
                    return true;
                }
                if (Math.Abs(righttop.Y - opositelt.Y)  < 6f)
                {
                    return true;
                }
            }
            }
            return false;
        }
        /// <summary>
        /// Strict comparisons, so a point lying exactly on the box border is treated as outside.
        /// </summary>
        public bool IsInSideBox(Vector2 TL, Vector2 BR, Vector2 LineEnd)
		{
			bool b = false;
			if (LineEnd.X > TL.X && LineEnd.X < BR.X && LineEnd.Y > TL.Y && LineEnd.Y < BR.Y)
			{
				b = true;
			}
			return b;
		}
		/// <summary>
		/// X is always overwritten, but Y keeps the smallest value seen: the -9999 marker is
		/// replaced first, because otherwise no real Y could ever be smaller than it. For example,
		/// calls with 5, 3 and 7 leave Y at 3.
		/// </summary>
		public void SetReturnCollision(float _x, float _y)
		{
            SetCollisionIntersectX(_x);
			if (GetCollisionIntersectY() == -9999f)
			{
				SetCollisionIntersectY(_y);
			}
			if (GetCollisionIntersectY() > _y)
			{
				SetCollisionIntersectY(_y);
			}
		}
        /// <summary>
        /// Walks the sprite's graphic script display entries and returns true on the first entry
        /// whose box overlaps the other sprite's current size rectangle.
        /// </summary>
        public bool HaveWeHitThisScript(SpriteData _pSprite, SpriteData _HitSprite)
        {
            if (_pSprite.m_Anims.m_pGraphicScript == null)
            {
                return false;
            }
            for (int i = 0; i < _pSprite.m_Anims.m_pGraphicScript.m_Total; i++)
            {
                if (_pSprite.m_Anims.m_pGraphicScript.p_Display[i] != null)
                {
                    float xx = 0f;
                    float yy = 0f;
                    int fwidth = 1;
                    int fheight = 1;
                    // Frames above 1 use the frame data's offsets and extents; entries with a
                    // non-zero draw id are skipped only on this branch.
                    if (_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyFrame.m_Frame > 1)
                    {
                        FrameData pFrameData = SpriteData.GetFrameData(_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyFrame.m_Frame);
                        if (_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_DrawId != 0)
                        {
                            continue;
                        }
                        xx = (float)_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyPosition.m_X + (float)_pSprite.GetIntGameX();
                        yy = (float)_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyPosition.m_Y + (float)_pSprite.GetIntGameY();
                        xx += (float)pFrameData.m_XOffSet;
                        yy += (float)pFrameData.m_YOffSet;
                        fwidth = pFrameData.m_Right - pFrameData.m_Left;
                        fheight = pFrameData.m_Bottom - pFrameData.m_Top;
                    }
                    else
                    {
                        xx = (float)_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyPosition.m_X + (float)_pSprite.GetIntGameX();
                        yy = (float)_pSprite.m_Anims.m_pGraphicScript.p_Display[i].m_KeyPosition.m_Y + (float)_pSprite.GetIntGameY();
                        // Frames 0 and 1 have no frame data lookup, so a fixed 32 by 32 box at the
                        // key position is used instead.
                        fwidth = 32;
                        fheight = 32;
                    }
                    Rectangle fPlaceRectangle = new Rectangle((int)xx, (int)yy, fwidth, fheight);
                    Rectangle fCurrentRectangle = _HitSprite.GetCurrentSize();
                    if (fPlaceRectangle.Intersects(fCurrentRectangle))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public void PositionAtIntersection()
        {
        }
        /// <summary>
        /// Does nothing until a collision Y has been recorded. It then zeroes the offset on any
        /// axis whose velocity is zero.
        /// </summary>
        public void ResolveIntersection(float _vx, float _vy)
        {
            if (GetCollisionIntersectY() == -9999f)
            {
                return;
            }
            if (_vy == 0f)
            {
                SetCollisionIntersectY(0f);
            }
            if (_vx == 0f)
            {
                SetCollisionIntersectX(0f);
            }
            // An offset larger than 24 in size is folded back against the box size, e.g. width 32
            // with X offset 28 gives 32 - 28 = 4, and X offset -28 gives 32 + (-28) = 4.
            if (GetCollisionIntersectX() != 0f)
            {
                if (GetCollisionIntersectX() > 24f)
                {
                    SetCollisionIntersectX(GetWidth() - GetCollisionIntersectX());
                }
                if (GetCollisionIntersectX() < -24f)
                {
                    SetCollisionIntersectX(GetWidth() + GetCollisionIntersectX());
                }
            }
            if (GetCollisionIntersectY() != 0f)
            {
                if (GetCollisionIntersectY() > 24f)
                {
                    SetCollisionIntersectY(GetHeight() - GetCollisionIntersectY());
                }
                if (GetCollisionIntersectY() < -24f)
                {
                    SetCollisionIntersectY(GetHeight() + GetCollisionIntersectY());
                }
            }
        }
        /// <summary>
        /// Returns the offset from the point to the box's top-left corner, e.g. Left 10, Top 20 and
        /// point (4, 5) give (6, 15).
        /// </summary>
        public Vector2 GetIntersection(BoxF _Rect, Vector2 _Point)
        {
            float xx = _Rect.Left - _Point.X;
            float yy = _Rect.Top - _Point.Y;
            return new Vector2(xx, yy);
        }
        /// <summary>
        /// Records how far the box overlaps the point along one axis. Horizontal velocity takes
        /// priority over vertical, and only when both are zero is the nearer edge on each axis
        /// used.
        /// </summary>
        public void GetIntersection(BoxF _Rect, Vector2 _Point, float _vx, float _vy, CollisionData_Lines _MapData)
        {
            float xx = 0f, yy = 0f;
            if (_vx != 0f)
            {
                if (_vx < 0f)
                {
                    // Moving left, e.g. vx=-3, Left=10 and point X=8 give -3 - (10 - 9) = -4.
                    xx = _vx - (_Rect.Left - (_Point.X + 1f));
                    SetCollisionIntersectX(xx);
                }
                if (_vx > 0f)
                {
                    // Moving right, e.g. vx=3, Right=20 and point X=19 give 3 - 1 - (20.005 - 19)
                    // = 0.995.
                    xx = _vx - 1.0f - ((_Rect.Right + 0.005f) - _Point.X);
                    SetCollisionIntersectX(xx);
                    return;
                }
            }
            else if (_vy != 0f)
            {
                if (_vy < 0f)
                {
                    // Moving up or down uses the distance to the top or bottom edge the same way,
                    // without the one-unit nudge of the X cases.
                    yy = _vy - (_Rect.Top - _Point.Y);
                    SetCollisionIntersectY(yy);
                }
                if (_vy > 0f)
                {
                    yy = _vy - (_Rect.Bottom - _Point.Y);
                    SetCollisionIntersectY(yy);
                    return;
                }
            }
            else
            {
                // With no velocity, p and q are the point's distances to the left and right edges
                // and r and s to the top and bottom edges. On each axis the smaller magnitude is
                // chosen, and it applies only when it is within one box size.
                float p = _Rect.Left - _Point.X;
                float q = _Rect.Right - _Point.X;
                float r = _Rect.Top - _Point.Y;
                float s = _Rect.Bottom - _Point.Y;
                if (Math.Abs(p) < Math.Abs(q))
                {
                    if (p > -GetWidth() && p < GetWidth())
                    {
                        // The line's own DeltaX is added on X only; the Y offsets below take no
                        // delta.
                        SetCollisionIntersectX(p + _MapData.GetDeltaX());
                    }
                }
                else
                {
                    if (q < GetWidth() && q > -GetWidth() )
                    {
                        SetCollisionIntersectX(-q + _MapData.GetDeltaX());
                    }
                }
                if (Math.Abs(r) < Math.Abs(s))
                {
                    if (r > -GetHeight() && r < GetHeight())
                    {
                        SetCollisionIntersectY(r);
                        return;
                    }
                }
                else if (s < GetHeight() && s > -GetHeight())
                {
                    // This writes the bottom distance s, negated, into Y.
                    SetCollisionIntersectY(-s);
                    return;
                }
            }
        }
        /// <summary>
        /// Classifies a straight line against the box. It returns 1 when the start point is inside,
        /// 2 when the end point (shifted one unit right) is inside, 3 when the line spans across
        /// the box, and 0 otherwise, with checks made in that order. For example, box 0..32 on both
        /// axes and a line from (-10,20) to (50,20): neither end is inside, but the span check
        /// gives 3.
        /// </summary>
        public int IsLineInRect(BoxF _Rect, MapLine2D _Line)
		{
            if (_Rect.Right > _Line.m_Start.X && _Rect.Left < _Line.m_Start.X)
            {
                if (_Rect.Bottom > _Line.m_Start.Y+0.005 && _Rect.Top < _Line.m_Start.Y+0.005)
				{
					return 1;
				}
			}
            if (_Rect.Right > _Line.m_End.X+ 1.0f && _Rect.Left+0.005 < _Line.m_End.X+ 1.0f)
            {
                if (_Rect.Bottom > _Line.m_End.Y +0.005 && _Rect.Top < _Line.m_End.Y)
				{
					return 2;
				}
			}
            // The span checks repeat with Start and End swapped on Y, so a line can cross the box
            // in either vertical order.
            if (_Line.m_End.X + 1.0f > _Rect.Left+0.005f && _Line.m_Start.X < _Rect.Right + 0.005f)
            {
                if (_Line.m_End.Y > _Rect.Top && _Line.m_Start.Y+0.005 < _Rect.Bottom)
				{
					return 3;
				}
			}
            if (_Line.m_End.X + 1.0f > _Rect.Left+0.005f && _Line.m_Start.X < _Rect.Right+0.005f)
            {
                if (_Line.m_Start.Y > _Rect.Top && _Line.m_End.Y+0.005 < _Rect.Bottom)
				{
					return 3;
				}
			}
            if (_Line.m_Start.X + 1.0f > _Rect.Left+0.005f && _Line.m_End.X + 1.0f < _Rect.Right + 0.005f)
            {
                if (_Line.m_Start.Y > _Rect.Top && _Line.m_End.Y+0.005 < _Rect.Bottom)
				{
					return 3;
				}
                if (_Line.m_End.Y - 0.0005 > _Rect.Top && _Line.m_Start.Y + 0.005 < _Rect.Bottom)
				{
					return 3;
				}
			}
			return 0;
		}
        /// <summary>
        /// Vertical velocity is checked before horizontal, so a diagonal move uses the Y probes
        /// only; with zero velocity the result is 0.
        /// </summary>
        public int IsLineInRect_Angle(BoxF _Rect, MapLine2D _Line, float _vx, float _vy)
		{
			if (_vy > 0f)
			{
				return IsLineInRect_Angle_Y_Plus(_Rect, _Line, _vx, _vy);
			}
			if (_vy < 0f)
			{
				return IsLineInRect_Angle_Y_Neg(_Rect, _Line, _vx, _vy);
			}
			if (_vx > 0f)
			{
				return IsLineInRect_Angle_X_Plus(_Rect, _Line, _vx, _vy);
			}
			if (_vx < 0f)
			{
				return IsLineInRect_Angle_X_Neg(_Rect, _Line, _vx, _vy);
			}
			return 0;
		}
        /// <summary>
        /// Moving down, this casts vertical probes down the left edge and one unit inside the right
        /// edge. Each hit stores the crossing point, zeroes X, and sets Y so the bottom lands on
        /// the line. A hit from the second probe replaces the first.
        /// </summary>
        public int IsLineInRect_Angle_Y_Plus(BoxF _Rect, MapLine2D _Line, float _vx, float _vy)
		{
			Vector2 ttl = new Vector2(0f, 0f);
			Vector2 tbr = new Vector2(0f, 0f);
			Vector2 ip = new Vector2(-9999f, -9999f);
			int a = 0;
			ttl.X = _Rect.Left;
			ttl.Y = _Rect.Top;
			tbr.X = _Rect.Left;
            tbr.Y = _Rect.Bottom;
            ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
				SetCollisionIntersectX(0f);
                // For example, vy=4, bottom 50 and crossing at 47 give 4 - 1 + (47 - 50) = 0.
                float yy = _vy - 1.0f + (ip.Y - tbr.Y);
                SetCollisionIntersectY(yy);
                a = 1;
			}
			ttl.X = _Rect.Right - 1.0f;
			tbr.X = _Rect.Right-1.0f;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
				SetCollisionIntersectX(0f);
                float yy = _vy - 1.0f + (ip.Y - tbr.Y);

                // If the correction would lift the box by more than half its height (e.g. below
                // -16 for height 32), the sign of the gap is flipped instead.
                if (yy < -GetHeight() / 2f)
                {
                    yy = _vy - 1 + (tbr.Y- ip.Y);
                }
                SetCollisionIntersectY(yy);
				a = 1;
			}
			return a;
		}
		/// <summary>
		/// Moving up, this casts probes from the bottom up to the top along both side edges, and
		/// sets Y so the top stops at the crossing. For example, vy=-4, top 10 and crossing at 12
		/// give -4 + 1 + 2 = -1.
		/// </summary>
		public int IsLineInRect_Angle_Y_Neg(BoxF _Rect, MapLine2D _Line, float _vx, float _vy)
		{
			Vector2 ttl = new Vector2(0f, 0f);
			Vector2 tbr = new Vector2(0f, 0f);
			Vector2 ip = new Vector2(-9999f, -9999f);
			int a = 0;
			ttl.X = _Rect.Left;
			ttl.Y = _Rect.Bottom;
			tbr.X = _Rect.Left;
			tbr.Y = _Rect.Top;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
				SetCollisionIntersectX(0f);
                float yy = _vy + 1.0f + (ip.Y - tbr.Y);
				SetCollisionIntersectY(yy);
				a = 1;
			}
			ttl.X = _Rect.Right;
			tbr.X = _Rect.Right;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
				SetCollisionIntersectX(0f);
                float yy = _vy + 1.0f + (ip.Y - tbr.Y);
                SetCollisionIntersectY(yy);
				a = 1;
			}
			return a;
		}
		/// <summary>
		/// Moving right, the first probe runs along the top edge to half a unit past the right
		/// edge, and the second runs just below the bottom with a one-unit rise, so slopes under
		/// the feet are caught.
		/// </summary>
		public int IsLineInRect_Angle_X_Plus(BoxF _Rect, MapLine2D _Line, float _vx, float _vy)
		{
			Vector2 ttl = new Vector2(0f, 0f);
			Vector2 tbr = new Vector2(0f, 0f);
			Vector2 ip = new Vector2(-9999f, -9999f);
			int a = 0;
			ttl.X = _Rect.Left;
			ttl.Y = _Rect.Top;
            tbr.X = _Rect.Right+0.5f;
            tbr.Y = _Rect.Top;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
                // For example, vx=3, probe end 20.5 and crossing at 19.5 give 3 - 1 - 1 = 1.
                float xx = _vx - 1.0f + (ip.X - tbr.X);
                SetCollisionIntersectX(xx);
				SetCollisionIntersectY(0f);
				a = 1;
			}
			ttl.X = _Rect.Left;
			ttl.Y = _Rect.Bottom + 0.5f;
			tbr.X = _Rect.Right + 0.5f;
            tbr.Y = _Rect.Bottom + 1.5f;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
                float xx = _vx - 1.0f + (ip.X - tbr.X);
			 	SetCollisionIntersectX(xx);
				a = 1;
                // While standing on a line, the bottom hit is turned into a vertical correction:
                // -9999 is written into X through SetCollisionIntersectXNow and Y is set from a
                // vertical probe at the leading edge.
                if (m_StandingOn != null)
                {
                    ttl.X = _Rect.Right +0.5f;
                    ttl.Y = _Rect.Top;
                    tbr.X = _Rect.Right + 0.5f;
                    tbr.Y = _Rect.Bottom;
                    ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
                    if (ip.Y != -9999f)
                    {
                        SetCollisionIntersectXNow(-9999f);
                        float yy = _vy - 1.0f + (ip.Y - tbr.Y);
                        SetCollisionIntersectY(yy);
                    }
                    else
                    {
                        SetCollisionIntersectXNow(-9999f);
                        // Without a crossing on the edge probe, tbr.Y equals Bottom, so Y becomes
                        // vy - 1, e.g. -1 when vy is 0.
                        float yy = _vy - 1.0f + ((_Rect.Bottom) - tbr.Y);
                        SetCollisionIntersectY(yy);
                    }
                }
			}
			return a;
		}
        /// <summary>
        /// Moving left, the same tests as the right-moving case run from the right edge toward the
        /// left, with the one-unit nudge added instead of subtracted, and the standing probe on the
        /// left edge.
        /// </summary>
        public int IsLineInRect_Angle_X_Neg(BoxF _Rect, MapLine2D _Line, float _vx, float _vy)
		{
			Vector2 ttl = new Vector2(0f, 0f);
			Vector2 tbr = new Vector2(0f, 0f);
			Vector2 ip = new Vector2(-9999f, -9999f);
			int a = 0;
			ttl.X = _Rect.Right;
			ttl.Y = _Rect.Top;
			tbr.X = _Rect.Left;
			tbr.Y = _Rect.Top;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
				m_CollisionPoint.X = ip.X;
				m_CollisionPoint.Y = ip.Y;
				SetCollisionIntersectY(0f);
                float xx = _vx + 1.0f + (ip.X - tbr.X);
                SetCollisionIntersectX(xx);
				a = 1;
			}
			ttl.X = _Rect.Right;
			ttl.Y = _Rect.Bottom;
			tbr.X = _Rect.Left;
			tbr.Y = _Rect.Bottom;
			ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
			if (ip.Y != -9999f)
			{
                float xx = _vx + 1.0f + (ip.X - tbr.X);
                SetCollisionIntersectX(xx);
				a = 1;
                if (m_StandingOn != null)
                {

                    ttl.X = _Rect.Left;
                    ttl.Y = _Rect.Top;
                    tbr.X = _Rect.Left;
                    tbr.Y = _Rect.Bottom;
                    ip = GetLinetoLine(ttl, tbr, _Line.m_Start, _Line.m_End);
                    if (ip.Y != -9999f)
                    {
                        SetCollisionIntersectXNow(-9999f);
                        float yy = _vy - 1.0f + (ip.Y - tbr.Y);
                        SetCollisionIntersectY(yy);
                    }
                    else
                    {
                        SetCollisionIntersectXNow(-9999f);
                        float yy = _vy - 1.0f + ((_Rect.Bottom) - tbr.Y);
                        SetCollisionIntersectY(yy);
                    }
                }
			}
			return a;
		}
		/// <summary>
		/// A line counts as angled only when it is neither vertical nor horizontal, both exactly
		/// and after rounding its ends to whole units. For example, Y ends of 10.2 and 10.4 both
		/// round to 10, so the line is treated as flat.
		/// </summary>
		public bool IsLineAngled(MapLine2D _Line)
		{
            if (_Line.m_End.X == _Line.m_Start.X)
            {
                return false;
            }
            if (_Line.m_End.Y == _Line.m_Start.Y)
            {
                return false;
            }
            int a = (int)(_Line.m_End.Y + 0.5f);
            int b = (int)(_Line.m_Start.Y + 0.5f);
            if (a == b)
            {
                return false;
            }
            a = (int)(_Line.m_End.X + 0.5f);
            b = (int)(_Line.m_Start.X + 0.5f);
            if (a == b)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The slope dy/dx of the supporting LINE, e.g. dx=32 and dy=-8 give -0.25. It is 0 with no
        /// support, with another line type, or when |dx| is 0.5 or less, which avoids dividing by a
        /// near-vertical run.
        /// </summary>
        public override float GetStandingRatio()
        {			
            float a = 0f;
			if (m_StandingOn != null && m_StandingOn.GetMapCollType() == MAPCOLL_TYPE.LINE)
			{
				Vector2 vector = new Vector2(1f, 0f);
				vector.X = (float)(m_StandingOn.GetTestEndX() - m_StandingOn.GetTestStartX());
				vector.Y = (float)(m_StandingOn.GetTestEndY() - m_StandingOn.GetTestStartY());
				if (vector.X > 0.5f || vector.X < -0.5f)
				{
					a = vector.Y / vector.X;
				}
			}
			return a;
		}
        public override CollisionData_Lines GetStandingOn()
        {
            return m_StandingOn;
        }
        public override void SetStandingOn(CollisionData_Lines _Set)
        {
            m_StandingOn = _Set;
        }
        public override CollisionData_Lines GetCollisionData()
        {
            return m_pCollisionData;
        }
        public override void SetCollisionData(CollisionData_Lines _Set)
        {
            m_pCollisionData = _Set;
        }
        /// <summary>
        /// Falls back to (1, 0) when the sprite is not standing on a LINE.
        /// </summary>
        public override Vector2 GetStandingVector()
        {
            Vector2 vector = new Vector2(1f, 0f);
			if (m_StandingOn != null && m_StandingOn.GetMapCollType() == MAPCOLL_TYPE.LINE)
			{
				vector.X = (float)(m_StandingOn.GetTestEndX() - m_StandingOn.GetTestStartX());
				vector.Y = (float)(m_StandingOn.GetTestEndY() - m_StandingOn.GetTestStartY());
			}
			return vector;
		}
		/// <summary>
		/// Returns a new line with the same endpoints as the input; nothing is lengthened.
		/// </summary>
		public MapLine2D GetExtendedLine(MapLine2D _LineIn)
		{
			MapLine2D mapLine2D = new MapLine2D();
			mapLine2D.m_End.X = _LineIn.m_End.X;
			mapLine2D.m_Start.X = _LineIn.m_Start.X;
			mapLine2D.m_End.Y = _LineIn.m_End.Y;
			mapLine2D.m_Start.Y = _LineIn.m_Start.Y;
			return mapLine2D;
		}
        /// <summary>
        /// Casts vertical rays from the sprite's left and right edges, starting an eighth of the
        /// height above _y and reaching 1000 units below it. A side counts when its ray crosses the
        /// line or when that edge lies past the line's start (left) or end (right). This variant is
        /// true if either side counts.
        /// </summary>
        public bool IsPointBelowLine_Any(float _x, float _y, MapLine2D _LineIn)
        {
            Vector2 pSpriteLine_Top = new Vector2(0f, 0f);
            Vector2 pSpriteLine_Bottom = new Vector2(0f, 0f);
            pSpriteLine_Top.X = _x - GetWidth() / 2f;
            pSpriteLine_Top.Y = _y - GetHeight() / 8f;
            pSpriteLine_Bottom.X = pSpriteLine_Top.X;
            pSpriteLine_Bottom.Y = _y + 1000f;

            bool left = false;
            bool right = false;
            Vector2 point = GetLinetoLine(pSpriteLine_Top, pSpriteLine_Bottom, _LineIn.m_Start, _LineIn.m_End);
            if (_x - GetWidth() / 2f < _LineIn.m_Start.X)
            {
                left = true;
            }
            else if (point.Y != -9999f)
            {
                left = true;
            }
            pSpriteLine_Top.X = _x + GetWidth() / 2f;
            pSpriteLine_Bottom.X = pSpriteLine_Top.X;
            Vector2 pp = GetLinetoLine(pSpriteLine_Top, pSpriteLine_Bottom, _LineIn.m_Start, _LineIn.m_End);
            if (_x + GetWidth() / 2f > _LineIn.m_End.X)
            {
                right = true;
            }
            else if (pp.Y != -9999f)
            {
                right = true;
            }
            if (left)
            {
                return true;
            }
            if (right)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same ray test as IsPointBelowLine_Any, but each ray starts half the height above _y, and
        /// both sides must count.
        /// </summary>
        public bool IsPointBelowLine(float _x, float _y, MapLine2D _LineIn)
        {
            Vector2 pSpriteLine_Top = new Vector2(0f, 0f);
            Vector2 pSpriteLine_Bottom = new Vector2(0f, 0f);
            pSpriteLine_Top.X = _x - GetWidth() / 2f;
            pSpriteLine_Top.Y = _y - GetHeight() / 2f;
            pSpriteLine_Bottom.X = pSpriteLine_Top.X;
            pSpriteLine_Bottom.Y = _y + 1000f;
            bool left = false;
            bool right = false;
            Vector2 point = GetLinetoLine(pSpriteLine_Top, pSpriteLine_Bottom, _LineIn.m_Start, _LineIn.m_End);
            if (_x - GetWidth() / 2f < _LineIn.m_Start.X)
            {
                left = true;
            }
            else if (point.Y != -9999f)
            {
                left = true;
            }
            pSpriteLine_Top.X = _x + GetWidth() / 2f;
            pSpriteLine_Bottom.X = pSpriteLine_Top.X;
            Vector2 pp = GetLinetoLine(pSpriteLine_Top, pSpriteLine_Bottom, _LineIn.m_Start, _LineIn.m_End);
            if (_x + GetWidth() / 2f > _LineIn.m_End.X)
            {
                right = true;
            }
            else if (pp.Y != -9999f)
            {
                right = true;
            }
            if (left && right)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The four collision types handled as plain lines by Intersect; all others are ignored
        /// there.
        /// </summary>
        public bool IsBasicLine(MAPCOLL_TYPE _Type)
        {
            if (_Type == MAPCOLL_TYPE.LINE)
            {
                return true;
            }
            if (_Type == MAPCOLL_TYPE.MOVINGWALL)
            {
                return true;
            }
            if (_Type == MAPCOLL_TYPE.PLATFORM)
            {
                return true;
            }
            if (_Type == MAPCOLL_TYPE.SPRITE_LINE)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only line types 1 and 3 are filtered here as one-way platforms; every other type returns
        /// true.
        /// </summary>
        public bool CheckPlatformLines(SpriteData _Item, CollisionData_Lines _MapData, float _vx, float _vy)
        {
            if (_MapData.GetLineType() == 1 || _MapData.GetLineType() == 3)
            {
                if (_Item.m_pPhysics.m_bIgnorPlatforms)
                {
                    return false;
                }
                float m = _MapData.GetAngle();
                // 90 degrees off reality 
                m -= (float)(Math.PI/2);
                // Both angles are moved into positive range by one added turn. A difference of
                // more than 1.5 radians between the line's normal and the movement direction means
                // the platform is not blocking this move.
                float r = Physics_2D_Base.GetAngleFromXY(_vx, _vy);
                if (m < 0f)
                {
                    m += (float)(Math.PI*2); 
                }
                if (r < 0f)
                {
                    r += (float)(Math.PI*2);
                }
                m -= r;
                if (m > 1.5f || m < -1.5f)
                {
                    return false;
                }
                // The test line is built from the line's last Y values and last end X, with the
                // test start X.
                MapLine2D pll = new MapLine2D();
                pll.m_Start.X = (float)_MapData.GetTestStartX();
                pll.m_Start.Y = (float)_MapData.GetLastStartY();
                pll.m_End.X = (float)_MapData.GetLastEndX();
                pll.m_End.Y = (float)_MapData.GetLastEndY();
                if (IsLineAngled(pll))
                {
                    // On a slope, the sprite's feet (Y plus half the height) must be below the
                    // line for it to block.
                    if (!IsPointBelowLine(GetX(), GetY() + GetHeight() / 2f, pll))
                    {
                        return false;
                    }
                }
                else
                {
                    // On a flat platform, the line must sit at or below a point a third of the
                    // height below the centre. For example, Y=100 and height 30 give 110, so a
                    // line at 105 is ignored and one at 115 blocks.
                    if ((float)_MapData.GetLastStartY() + _MapData.GetDeltaY() + 0.005 < GetY() + GetHeight() / 3f)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false for inactive map data or for platforms filtered out by CheckPlatformLines.
        /// The box is built at the position after the velocity step, so the test looks one step
        /// ahead.
        /// </summary>
        public override bool Intersect(SpriteData _Item, CollisionData_Lines _MapData, float _vx, float _vy)
        {
            if (!_MapData.m_bActive)
            {
                return false;
            }
            BoxF RectSprite = new BoxF(GetX() + _vx - GetWidth() / 2f, GetY() + _vy - GetHeight() / 2f, GetWidth(), GetHeight());
            bool b = false;
            if (!CheckPlatformLines(_Item, _MapData, _vx, _vy))
            {
                return false;
            }
            if (IsBasicLine(_MapData.GetMapCollType()))
            {
                MapLine2D mapLine2D = new MapLine2D();
                mapLine2D.m_Start.X = _MapData.GetTestStartX();
                mapLine2D.m_Start.Y = _MapData.GetTestStartY();
                mapLine2D.m_End.X = _MapData.GetTestEndX();
                mapLine2D.m_End.Y = _MapData.GetTestEndY();
                if (!IsLineAngled(mapLine2D))
                {
                    // Straight lines: the inside-box class picks which point GetIntersection
                    // measures from; a spanning line uses its start point.
                    int pHit = IsLineInRect(RectSprite, mapLine2D);
                    if (pHit > 0)
                    {
                        b = true;
                        if (pHit == 1)
                        {
                            GetIntersection(RectSprite, mapLine2D.m_Start, _vx, _vy, _MapData);
                        }
                        if (pHit == 2)
                        {
                            GetIntersection(RectSprite, mapLine2D.m_End, _vx, _vy, _MapData);
                        }
                        if (pHit == 3 || pHit == 4)
                        {
                            GetIntersection(RectSprite, mapLine2D.m_Start, _vx, _vy, _MapData);
                        }
                    }
                }
                else
                {
                    // Sloped lines must first overlap the box at all; the directional probes then
                    // set the correction.
                    int pHit = IsLineInRect(RectSprite, mapLine2D);
                    if (pHit > 0)
                    {
                        if (IsLineInRect_Angle(RectSprite, mapLine2D, _vx, _vy) != 0)
                        {
                            b = true;
                        }
                        // When the end point is inside, the endpoint correction replaces the
                        // probe's result if the stored crossing lies beyond that end in the
                        // direction of vertical travel. A stored crossing Y of exactly 0 also
                        // takes this branch.
                        if (pHit == 2)
                        {
                            if (_vy > 0f)
                            {
                                if (m_CollisionPoint.Y > mapLine2D.m_End.Y || m_CollisionPoint.Y == 0f)
                                {
                                    GetIntersection(RectSprite, mapLine2D.m_End, _vx, _vy, _MapData);
                                    b = true;
                                }
                            }
                            else if (m_CollisionPoint.Y < mapLine2D.m_End.Y || m_CollisionPoint.Y == 0f)
                            {
                                GetIntersection(RectSprite, mapLine2D.m_End, _vx, _vy, _MapData);
                                b = true;
                            }
                        }
                        else
                        {
                            // A spanning slope (class 3) keeps only the probe result; when the
                            // start point is inside, it gets the same endpoint treatment as the
                            // end point.
                            if (pHit != 1)
                            {
                                return b;
                            }
                            if (_vy > 0f)
                            {
                                if (m_CollisionPoint.Y > mapLine2D.m_Start.Y || m_CollisionPoint.Y == 0f)
                                {
                                    GetIntersection(RectSprite, mapLine2D.m_Start, _vx, _vy, _MapData);
                                    b = true;
                                }
                            }
                            else if (m_CollisionPoint.Y < mapLine2D.m_Start.Y || m_CollisionPoint.Y == 0f)
                            {
                                GetIntersection(RectSprite, mapLine2D.m_Start, _vx, _vy, _MapData);
                                b = true;
                            }
                        }
                    }
                }
            }
            return b;
        }
    }
}
