/*
 * Moves a trigger along a path trigger while its IS_CARRIED state bit is set. On the first such
 * update it searches the items for a path trigger with a node within 10 units and keeps a
 * PathContol aimed at the node after it. Each later update steps the position toward the next node
 * when moving right, or toward the current node when moving left, and PathContol updates the state
 * bits when a node is reached.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

using ENGINE;
using MATH_LIB;

namespace ENGINE
{
    public class TriggerData_Pathed : TriggerData_Base {

		PathContol m_pPath;

		public PathContol GetPathControler()
        {
			return m_pPath;
        }

		public void UpdatePath()
        {
			UpdatePath(0.9f);
		}
		/// <summary>
		/// _Speed is the distance moved per call, and the velocity is also stored on the path
		/// controller. The left-move check reads the state as already updated by the right-move
		/// branch.
		/// </summary>
		public void UpdatePath(float _Speed)
        {
			if ((m_State & (int)STATE.IS_CARRIED) > 0)
			{

				if (m_pPath == null)
				{
					m_pPath = FindPathUnderMe(GetX(), GetY());
				}
				if (m_pPath != null)
				{

					if ((m_State & (int)STATE.MOVE_RIGHT) > 0)
					{
						Vector2 vNext = m_pPath.GetNextNodePosition();
						// The angle is taken from the offset of the trigger minus the node, and
						// the step is its negated cosine and sine times the speed.
						float drOtherPath = Math_Lib.GetAngleFromXY(GetX() - vNext.X, GetY() - vNext.Y);
						float _pVO = (float)(-(System.Math.Cos(drOtherPath) * _Speed));
						float _pVY = (float)(-(System.Math.Sin(drOtherPath) * _Speed));
						m_pPath.m_vx = _pVO;
						m_pPath.m_vy = _pVY;
						SetX(GetX() + _pVO);
						SetY(GetY() + _pVY);
						m_State = m_pPath.HaveWeGotToNextNode(GetX(), GetY(), m_State);
					}
					if ((m_State & (int)STATE.MOVE_LEFT) > 0)
					{
						Vector2 vCur = m_pPath.GetCurrentNodePosition(m_State);
						float drOtherPath = Math_Lib.GetAngleFromXY(GetX() - vCur.X, GetY() - vCur.Y);
						float _pVO = (float)(-(System.Math.Cos(drOtherPath) * _Speed));
						float _pVY = (float)(-(System.Math.Sin(drOtherPath) * _Speed));

						m_pPath.m_vx = _pVO;
						m_pPath.m_vy = _pVY;
						SetX(GetX() + _pVO);
						SetY(GetY() + _pVY);
						m_State = m_pPath.HaveWeGotToPrevNode(GetX(), GetY(), m_State);
					}

				}
			}

		}
		/// <summary>
		/// Scans every item slot. Nodes are tested only up to the second-to-last, so a next node
		/// always exists. A later match replaces an earlier one, so the last qualifying node in
		/// scan order wins; null means no node was within 10 units.
		/// </summary>
		public PathContol FindPathUnderMe(float _x, float _y)
        {
			PathContol rPath = null;
			for (int c = 0; c < (int)ENGINE.CONST.MAX_ITEMS; c++)
			{
				if (Base_Items.GetItem(c) != null && Base_Items.GetItem(c).IsItemValidTrigger())
                {
					TriggerData_Base pTest = GetTrigger(c);
					if (pTest.m_TriggerType == TRIGGER_TYPES.PATH)
					{
						TriggerData_Path pPath = (TriggerData_Path)pTest;
						for (int a = 0; a < pPath.m_NodeList.Count - 1; a++)
						{
							float xpos = pPath.m_NodeList[a].GetX() - _x;
							float ypos = pPath.m_NodeList[a].GetY() - _y;

							float vprange = Math_Lib.GetRangeOf(xpos, ypos);
							if (vprange < 10.0f)
							{
								rPath = new PathContol();
								rPath.m_NextNode = a + 1;
								rPath.m_PathItemID = c;

							}
						}
					}

				}
			}
			return rPath;

		}
	}
}
