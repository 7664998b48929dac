/*
 * Holds the position, velocity, size and collision state of a 2D game object, plus static geometry
 * helpers for angles, segment crossings and point-to-segment distance. Movement takes two steps:
 * velocities are set, GetFinal_X/Y/Z preview the next position, and the ApplyDelta methods commit
 * it. Collision code reports candidate hit points through SetCollisionIntersectX/Y, which keep the
 * nearest one in the direction held in m_Text_VX/m_Text_VY, so those must be set first. Hooks such
 * as Intersect and GetStandingOn are virtual with neutral defaults for derived types to override.
 * Items and sprites are looked up by index through the running game's code object.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ENGINE;

namespace ENGINE
{
    public class Physics_2D_Base
    {
        protected float m_Speed = 0.0f;
        protected float m_Direction = 0.0f;
        public int m_nForceDelay = 0;
        public bool m_bHitLeftSide = false;
        public int m_CollsionWithSprite = 0;
        public float m_Text_VY = 0;
        public float m_Text_VX = 0;
        public Base_Items m_HitBy = null;
        public bool m_bIgnorPlatforms = false;
        public bool m_bIgnorSprites = false;
        protected TYPE m_BaseType = TYPE.NONE;
        public int m_ParentID = -1;
        public bool m_bIsRammable = true;
        public bool m_bActive = true;
        public Vector2 m_CollisionPoint = new Vector2(0, 0);
        protected float m_yv = 0;
        protected float m_xv = 0;
        protected float m_zv = 0;
        protected float m_x = 110;
        protected float m_y = 140;
        protected float m_z = 140;
        /// <summary>
        /// -9999 on either axis marks "no hit recorded yet"; SetCollisionIntersectX/Y compare
        /// against it. This field is private and separate from the public m_CollisionIntersectCopy,
        /// which this class never writes after construction.
        /// </summary>
        private Vector2 m_CollisionIntersect = new Vector2(-9999, -9999);
        public Vector2 m_CollisionIntersectCopy = new Vector2(-9999, -9999);
        protected float m_w = 32;
        protected float m_h = 32;
        protected float m_OffSetX = 0;
        protected float m_OffSetY = 0;
        public int m_ID = -1;
        
        public bool m_bContinueTesting = true;
        public Physics_2D_Base()
        {

            m_BaseType = TYPE.SQUARE;
            m_bActive = true;
        }
        public float GetSpeed()
        {
            return m_Speed;
        }
        public void SetSpeed(float _speed)
        {
            m_Speed = _speed;
        }
        public float GetDirection()
        {
            return m_Direction;
        }
        public void SetDirection(float _dir)
        {
            m_Direction = _dir;
        }
        /// <summary>
        /// Neutral defaults for collision and standing queries: no standing ratio, empty line data,
        /// a horizontal (1,0) standing vector, and a quick test that always passes, so
        /// unspecialised objects are never rejected early.
        /// </summary>
        public virtual float GetStandingRatio() { return 0.0f; }
        public virtual void SetStandingOn(CollisionData_Lines _Set) { }
        public virtual void SetCollisionData(CollisionData_Lines _Set) { }
        public virtual CollisionData_Lines GetCollisionData() { return new CollisionData_Lines(); }
        public virtual CollisionData_Lines GetStandingOn() { return new CollisionData_Lines(); }
        public virtual Vector2 GetStandingVector() { return new Vector2(1,0); }
        public virtual void SetCollisionItem(Base_Items _SetItem) { }
        public virtual bool QuickCollisionTest() { return true; }
        public float GetCollisionIntersectX()
        {
            return m_CollisionIntersect.X;
        }
        public float GetCollisionIntersectY()
        {
            return m_CollisionIntersect.Y;            
        }
        /// <summary>
        /// Keeps the nearest hit along X for the current travel direction: when m_Text_VX is
        /// positive the smallest x wins, otherwise the largest. Example with VX &gt; 0 and a stored
        /// 50: passing 40 stores 40, passing 60 is ignored. A stored -9999 is always replaced.
        /// </summary>
        public void SetCollisionIntersectX(float _x)
        {
            if (m_Text_VX > 0)
            {
                if ( (m_CollisionIntersect.X > _x) || (m_CollisionIntersect.X == -9999)  )
                { 
                    m_CollisionIntersect.X = _x;
                }
            }
            else
            {
                if ((m_CollisionIntersect.X < _x) || (m_CollisionIntersect.X == -9999))
                {
                    m_CollisionIntersect.X = _x;
                }
            }
        }
         /// <summary>
         /// Same rule as SetCollisionIntersectX on the Y axis, driven by the sign of m_Text_VY; a
         /// zero VY counts as negative travel, so the largest y is kept.
         /// </summary>
         public void SetCollisionIntersectY(float _y)
        {
            if (m_Text_VY > 0)
            {
                if ((m_CollisionIntersect.Y > _y) || (m_CollisionIntersect.Y == -9999))
                {
                    m_CollisionIntersect.Y = _y;
                }
            }
            else
            {
                if ((m_CollisionIntersect.Y < _y) || (m_CollisionIntersect.Y == -9999))
                {
                    m_CollisionIntersect.Y = _y;
                }
            }
        }
        /// <summary>
        /// Writes unconditionally, bypassing the nearest-hit comparison; this is the way to set the
        /// value back to -9999.
        /// </summary>
        public void SetCollisionIntersectXNow(float _x)
        {
            m_CollisionIntersect.X = _x;
        }
        public void SetCollisionIntersectYNow(float _y)
        {
            m_CollisionIntersect.Y = _y;
        }
         public Base_Items GetItem(int _index)
        {
            return TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index);
        }
        /// <summary>
        /// Returns the item only when it reports itself as a valid sprite; a missing item or a
        /// non-sprite both give null. The item is looked up again on each check.
        /// </summary>
        public SpriteData GetSprite(int _index)
        {
            if (GetItem(_index) != null)
            {
                if (GetItem(_index).IsItemValidSprite() == true) return (SpriteData)GetItem(_index);
            }
            return null;
        }
        public void SetPhysicsBaseType(TYPE _type)
        {
            m_BaseType = _type;
        }
        public TYPE GetPhysicsBaseType()
        {
            return m_BaseType;
        }
        public float GetX()
        {
            return m_x;
        }
        public float GetY()
        {
            return m_y;
        }
        public float GetZ()
        {
            return m_z;
        }
        public float GetVX()
        {
            return m_xv;
        }
        public float GetVY()
        {
            return m_yv;
        }
        public virtual void SetX(float _x)
        {
            m_x = _x;
        }
        public virtual void SetY(float _y)
        {
            m_y = _y;
        }
        public virtual void SetZ(float _z)
        {
            m_z = _z;
        }
        public void SetVX(float _vx)
        {
            m_xv = _vx;
        }
        public void SetVY(float _vy)
        {
            m_yv = _vy;
        }
        public void SetVZ(float _vz)
        {
            m_zv = _vz;
        }
        public float GetHeight()
        {
            return m_h;
        }
        public float GetWidth()
        {
            return m_w;
        }
        public float GetWidthHalf()
        {
            return m_w / 2;
        }
        public float GetOffSetX()
        {
            return m_OffSetX;
        }
        public float GetOffSetY()
        {
            return m_OffSetY;
        }
        /// <summary>
        /// Makes the object square: height follows width and both offsets become half the width, so
        /// the position acts as the centre.
        /// </summary>
        public void SetWidth(float _w)
        {
            m_w = _w;
            m_h = _w;
            m_OffSetX = _w / 2;
            m_OffSetY = _w / 2;
        }
        /// <summary>
        /// Changes only height and the Y offset; call after SetWidth, which would otherwise
        /// overwrite the height.
        /// </summary>
        public void SetHeight(float _h)
        {
            m_h = _h;
            m_OffSetY = _h / 2;
        }
        public static FrameData GetFrameData(int id)
        {
            return TheGame.Game1.m_gGameData.m_Frames.m_Frames[id];
        }
        /// <summary>
        /// The order matters: for a 40x20 frame, SetWidth gives w=h=40 with both offsets 20, then
        /// SetHeight gives h=20 and OffSetY=10. Swapped, the frame would end up 40x40.
        /// </summary>
        public void SetSizeFromFrame(int _FrameId)
        {
            FrameData dt = GetFrameData(_FrameId);
            SetWidth(dt.m_Width);
            SetHeight(dt.m_Height);
        }
        /// <summary>
        /// Previews the position after this step's velocity without changing state; ApplyDeltaVY
        /// makes it real.
        /// </summary>
        public float GetFinal_Y()
        {
            return m_y + m_yv;
        }
        public float GetFinal_X()
        {
            return m_x + m_xv;
        }
        public float GetFinal_Z()
        {
            return m_z + m_zv;
        }
        public void ApplyDeltaValues()
        {
            m_x += m_xv;
            m_y += m_yv;
            m_z += m_zv;
        }
        public void ApplyDeltaVX()
        {
            m_x += m_xv;
        }
        public void ApplyDeltaVY()
        {
            m_y += m_yv;
        }
        public void ApplyDeltaVZ()
        {
            m_z += m_zv;
        }
        /// <summary>
        /// Returns radians in the Atan2 range, -π to π; for example (0, 1) gives π/2. Note the
        /// argument order: x first here, y first in Atan2.
        /// </summary>
        public static float GetAngleFromXY(float _x, float _y)
        {
            return (float)Math.Atan2(_y, _x);
        }
        /// <summary>
        /// Absolute difference of two angles with no wrap-around: 0.5 and 2.0 give 1.5, and -3 and
        /// 3 give 6.
        /// </summary>
        public static float GetAngleBetween2(float angle_a, float angle_b)
        {
            float retval = 0;
            if (angle_a > angle_b)
            { retval = (angle_a - angle_b); }
            else
            { retval = (angle_b - angle_a); }
            return retval;
        }
        /// <summary>
        /// Swaps so angle_a is the smaller value, then returns smaller minus larger, so the result
        /// is zero or negative: 0.5 and 2.0 give -1.5 either way round.
        /// </summary>
        public static float GetAngleBetween(float angle_a, float angle_b)
        {
            float temp = 0;
            if (angle_a > angle_b)
            {
                temp = angle_b;
                angle_b = angle_a;
                angle_a = temp;
            }
            temp = angle_a - angle_b;
            return temp;
        }

        public virtual bool Intersect(SpriteData _Item, CollisionData_Lines _MapData, float _vx, float _vy) { return false; }
        /// <summary>
        /// Projects the circle centre onto the segment, clamps the projection parameter t to 0..1
        /// to stay between the endpoints, and returns the squared distance to that nearest point
        /// divided by r. Example: centre (1,2), r 2, segment (0,0)-(4,0) gives t 0.25, nearest
        /// point (1,0), squared distance 4, result 2.
        /// </summary>
        public static float IntersectCircleSegmentVal(Vector2 c, float r, Vector2 p1, Vector2 p2)
        {
            Vector2 ba = p2 - p1;
            Vector2 ca = c - p1;
            float t = (Vector2.Dot(ca, ba) / Vector2.Dot(ba, ba));
            if (t < 0.0f)
                t = 0.0f;
            if (t > 1.0f)
                t = 1.0f;
            Vector2 d = ((p1 + (t * ba)));
            Vector2 dist = (c - d);
            float distSquared = (Vector2.Dot(dist, dist));
            return distSquared / r;
        }
        /// <summary>
        /// Solves the two segment equations for parameters ua and ub; a crossing exists only if
        /// both lie in 0..1. Parallel or collinear segments (zero denominator) and misses all
        /// return (-9999,-9999). Example: (0,0)-(2,2) against (0,2)-(2,0) gives denominator -8, ua
        /// = ub = 0.5, point (1,1).
        /// </summary>
        public static Vector2 GetLinetoLine(Vector2 St1, Vector2 En1, Vector2 St2, Vector2 En2)
        {
            Vector2 temp = new Vector2(-9999, -9999);
            float ua_t = (En2.Y - St2.Y) * (En1.X - St1.X) - (En2.X - St2.X) * (En1.Y - St1.Y);
            float ub_t = (En2.X - St2.X) * (St1.Y - St2.Y) - (En2.Y - St2.Y) * (St1.X - St2.X);
            float u_b = (En1.X - St1.X) * (St1.Y - St2.Y) - (En1.Y - St1.Y) * (St1.X - St2.X);

            if (ua_t == 0)
            {
                if (ub_t == 0 && u_b == 0)
                {
                    return temp;
                }
                return temp;
            }

            float ua = ub_t / ua_t;
            float ub = u_b / ua_t;

            if (ua >= 0.0f && ua <= 1.0f && ub >= 0.0f && ub <= 1.0f)
            {
                temp.X = St1.X - ua * (St1.X - En1.X);
                temp.Y = St1.Y - ua * (St1.Y - En1.Y);
                return temp;
            }
            return temp;
        }
        // Get the length of the distance between two points.
        private static float Magnitude(Vector2 Point1, Vector2 Point2)
        {
            Vector2 vector;

            vector = new Vector2();
            vector.X = Point2.X - Point1.X;
            vector.Y = Point2.Y - Point1.Y;

            return (float)Math.Sqrt((vector.X * vector.X) + (vector.Y * vector.Y));
        }
        // find intersection point from a point to a line.
        public static Vector2 IntersectPointLine(Vector2 Point, Vector2 LineStart, Vector2 LineEnd)
        {
            float LineMag, U;
            Vector2 Intersection;
            Intersection = new Vector2();
            LineMag = Magnitude(LineEnd, LineStart);

            U = (((Point.X - LineStart.X) * (LineEnd.X - LineStart.X)) +
                ((Point.Y - LineStart.Y) * (LineEnd.Y - LineStart.Y))) /
                (LineMag * LineMag);

            if (U < 0.0f || U > 1.0f)
                return new Vector2();   // closest point does not fall within the line segment

            Intersection.X = LineStart.X + U * (LineEnd.X - LineStart.X);
            Intersection.Y = LineStart.Y + U * (LineEnd.Y - LineStart.Y);

            return Intersection;
        }

        // Distance from a point to a line.
        public static float DistancePointLine(Vector2 Point, Vector2 LineStart, Vector2 LineEnd)
        {
            float LineMag, U;
            Vector2 Intersection;
            Intersection = new Vector2();
            LineMag = Magnitude(LineEnd, LineStart);

            U = (((Point.X - LineStart.X) * (LineEnd.X - LineStart.X)) +
                ((Point.Y - LineStart.Y) * (LineEnd.Y - LineStart.Y))) /
                (LineMag * LineMag);

            if (U < 0.0f || U > 1.0f)
                return 0.0f;   // closest point does not fall within the line segment

            Intersection.X = LineStart.X + U * (LineEnd.X - LineStart.X);
            Intersection.Y = LineStart.Y + U * (LineEnd.Y - LineStart.Y);

            return Magnitude(Point, Intersection);
        }
    }
}
