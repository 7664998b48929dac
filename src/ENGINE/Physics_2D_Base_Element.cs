/*
 * Tests this physics body, moved by a proposed velocity, against one collision line. Only active
 * LINE, MOVINGWALL and PLATFORM lines are examined. The checks are bounding-box rejections of the
 * body's box at its next position against the line's two test end points, on each axis.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
	public class Physics_2D_Base_Element : Physics_2D_Base
	{

		/// <summary>
		/// Intersect Test with Collision map	
		/// </summary>
		/// <returns>True if we Hit!(Cant Move)</returns>
		public bool IntersectObject(Element _Item, CollisionData_Lines _MapData, float _vx, float _vy)
		{
			if (_MapData.m_bActive == false)
				return false;
			if (_MapData.GetMapCollType() == MAPCOLL_TYPE.LINE || 
				_MapData.GetMapCollType() == MAPCOLL_TYPE.MOVINGWALL ||
				_MapData.GetMapCollType() == MAPCOLL_TYPE.PLATFORM )
			{
				//Ignore Platforms if we are moving up!
				if (_MapData.GetLineType() == 1)
				{
					if (_vy < 0)
						return false;
				}

				// The box is centred on the position. With X 100, width 20 and _vx 5 it spans 95
				// to 115, so a line from x 120 to 200 is rejected by the second X test.
				int nX = (int)(GetX() + _vx - GetWidth() / 2);
				int nX2 = (int)(nX + GetWidth());
				if (nX > _MapData.GetTestStartX() & nX > _MapData.GetTestEndX())
					return false;
				if (nX2 < _MapData.GetTestStartX() & nX2 < _MapData.GetTestEndX())
					return false;

				//Y
				int nY = (int)(GetY() + _vy - GetHeight() / 2);
				int nY2 = (int)(nY + GetHeight());
				if (nY > _MapData.GetTestStartY() & nY > _MapData.GetTestEndY())
					return false;
				if (nY2 < _MapData.GetTestStartY() & nY2 < _MapData.GetTestEndY())
					return false;
			}

			return false;
		}

	}//class
}
