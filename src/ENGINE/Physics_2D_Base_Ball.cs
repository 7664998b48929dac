/*
 * Tests a moving ball against one map line. It first filters with the platform-line check, then
 * measures the circle against the test segment and, on a hit, stores per-axis movement
 * corrections.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class Physics_2D_Base_Ball : Physics_2D_Base_Sprite
    {
        public Physics_2D_Base_Ball()
        {
            m_BaseType = TYPE.BALL;
            m_bActive = true;
        }

        public override bool Intersect(SpriteData _Item, CollisionData_Lines _MapData, float _vx, float _vy)
        {
            float fRadius = _Item.m_pPhysics.GetWidth() / 2;
            Vector2 vIntersect = new Vector2(-9999, -9999);  // Data point that where intersection occured if not a lot

            // The center after the proposed move, so the test checks where the ball would end up.
            Vector2 vCenter = new Vector2(_Item.GetX()+_vx, _Item.GetY()+_vy);


            if (!CheckPlatformLines(_Item, _MapData, _vx, _vy))
                return false;


            Vector2 vStart = new Vector2(_MapData.GetTestStartX(), _MapData.GetTestStartY());
            Vector2 vEnd = new Vector2(_MapData.GetTestEndX(), _MapData.GetTestEndY());

            float fIntersectVal = IntersectCircleSegmentVal(vCenter, fRadius, vStart, vEnd);

            if (fIntersectVal < _Item.m_pPhysics.GetWidth() / 2)
            {
                float fReallyd = DistancePointLine(vCenter, vStart, vEnd);
                // -9999 marks an axis with no correction; an axis whose velocity is zero keeps
                // that value.
                SetCollisionIntersectXNow((float)-9999);
                SetCollisionIntersectYNow((float)-9999);
                // Each moving axis is shortened by the overlap, which is radius minus distance to
                // the line: with radius 8, distance 5 and vy 4, the Y correction is 4 - 3 = 1.
                if (_vy > 0)
                    SetCollisionIntersectYNow(_vy - ((_Item.m_pPhysics.GetWidth() / 2) - fReallyd));

                if (_vy < 0)
                    SetCollisionIntersectYNow(_vy + ((_Item.m_pPhysics.GetWidth() / 2) - fReallyd));

                if (_vx > 0)
                    SetCollisionIntersectXNow(_vx - ((_Item.m_pPhysics.GetWidth() / 2) - fReallyd));

                if (_vx < 0)
                    SetCollisionIntersectXNow(_vx + ((_Item.m_pPhysics.GetWidth() / 2) - fReallyd));

                return true;
            }
            return false;
        }
    }
}
