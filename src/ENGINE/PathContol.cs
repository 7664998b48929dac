/*
 * Tracks a mover's progress along a path trigger. m_PathItemID selects the path item in the game
 * code's item table, and m_NextNode is the index of the node being approached. Callers pass a
 * PathState bit set to HaveWeGotToNextNode or HaveWeGotToPrevNode. Once the mover is within range
 * of the target node, these step the index and return the updated state: LOOP wraps around, YOYO
 * reverses direction, and otherwise the direction flag is cleared so the mover stops. Both ids
 * start at -1, so they must be set before any position method is called.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;

namespace ENGINE
{
    public class PathContol
    {
        public int m_PathItemID = -1;
        public float m_vx, m_vy;
        public int m_NextNode = -1;

        //===========================================================================
        public TriggerData_Base GetTrigger(int _index)
        {
            // Returns null when the slot is empty or the item is not a trigger.
            if (TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index) != null)
            {
                if (TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index).IsItemValidTrigger())
                    return (TriggerData_Base)TheGame.Game1.m_gGameBase.GetGameCode().GetItem(_index);

            }
            return null;
        }

        //===========================================================================
        public Vector2 GetNextNodePosition()
        {
            // The path item is cast without a null check, so m_PathItemID must refer to a valid
            // TriggerData_Path.
            TriggerData_Path pPath = (TriggerData_Path)GetTrigger(m_PathItemID);
            return new Vector2((float)pPath.m_NodeList[m_NextNode].GetX(), (float)pPath.m_NodeList[m_NextNode].GetY());
        }

        //===========================================================================
        public Vector2 GetCurrentNodePosition(int _State)
        {
            TriggerData_Path pPath = (TriggerData_Path)GetTrigger(m_PathItemID);
            // The current node is the one before the target. At the start of a path with LOOP set,
            // it wraps to the last node; with 4 nodes and m_NextNode 0, that is node 3. Without
            // LOOP it stays on the target node.
            int TempNode = m_NextNode - 1;
            if (TempNode < 0)
            {
                if ((_State & (int)PathState.LOOP) > 0)
                {
                    TempNode = pPath.m_NodeList.Count - 1;
                }
                else
                {
                    TempNode = m_NextNode;
                }
            }
            return new Vector2((float)pPath.m_NodeList[TempNode].GetX(), (float)pPath.m_NodeList[TempNode].GetY());
        }

        //===========================================================================
        public int HaveWeGotToNextNode(float _x, float _y, int _State)
        {
            TriggerData_Path pPath = (TriggerData_Path)GetTrigger(m_PathItemID);
            float fdX = pPath.m_NodeList[m_NextNode].GetX() - _x;
            float fdY = pPath.m_NodeList[m_NextNode].GetY() - _y;
            float fRange_Squared = Math_Lib.GetRangeOf(fdX, fdY);
            // Arrival is a strict test against 5.0 using the value from Math_Lib.GetRangeOf.
            if (fRange_Squared < (5.0f))
            {
                m_NextNode++;
                // The index has run past the last node, so the end-of-path rules apply.
                if (m_NextNode > pPath.m_NodeList.Count - 1)
                {
                    if ((_State & (int)PathState.LOOP) > 0)
                    {
                        m_NextNode = 0;
                    }
                    else
                    {
                        if ((_State & (int)PathState.YOYO) > 0)
                        {
                            // YOYO steps back onto the last node and flips to GOBACK. With 4
                            // nodes, reaching node 3 gives 4, then 3, so HaveWeGotToPrevNode will
                            // next aim at node 2.
                            m_NextNode--;
                            _State |= (int)PathState.GOBACK;
                            _State &= ~(int)PathState.GOFORWARD;
                        }
                        else
                        {
                            // Without LOOP or YOYO, the index stays on the last node and GOFORWARD
                            // is cleared, so forward movement ends.
                            m_NextNode--;
                            _State &= ~(int)PathState.GOFORWARD;
                        }
                    }
                }
            }

            // _State is a copy, so the caller must store this return value or the flag changes are
            // lost.
            return _State;
        }
        //===========================================================================
        public int HaveWeGotToPrevNode(float _x, float _y, int _State)
        {
            TriggerData_Path pPath = (TriggerData_Path)GetTrigger(m_PathItemID);
            // The previous node is chosen the same way as in GetCurrentNodePosition, with the same
            // wrap at the start.
            int TempNode = m_NextNode - 1;
            if (TempNode < 0)
            {
                if ((_State & (int)PathState.LOOP) > 0)
                {
                    TempNode = pPath.m_NodeList.Count - 1;
                }
                else
                {
                    TempNode = m_NextNode;
                }
            }

            float nDelta_X = pPath.m_NodeList[TempNode].GetX() - _x;
            float nDelta_Y = pPath.m_NodeList[TempNode].GetY() - _y;

            float fRange_Squared = Math_Lib.GetRangeOf(nDelta_X, nDelta_Y);
            if (fRange_Squared < (5.0f))
            {
                m_NextNode--;
                // Below 1, the previous node would be before node 0, so the start-of-path rules
                // apply.
                if (m_NextNode < 1)
                {
                    if ((_State & (int)PathState.LOOP) > 0)
                    {
                        // LOOP wraps only once the index goes below 0. From 1 it stays at 0, and
                        // the next target, -1, wraps to the last node via TempNode.
                        if (m_NextNode < 0)
                            m_NextNode = pPath.m_NodeList.Count - 1;
                    }
                    else
                    {
                        if ((_State & (int)PathState.YOYO) > 0)
                        {
                            // YOYO moves back up to 1 and flips to GOFORWARD, so
                            // HaveWeGotToNextNode resumes toward node 1.
                            m_NextNode++;
                            _State |= (int)PathState.GOFORWARD;
                            _State &= ~(int)PathState.GOBACK;
                        }
                        else
                        {
                            // Without LOOP or YOYO, the index returns to 1 and GOBACK is cleared,
                            // so backward movement ends.
                            m_NextNode++;
                            _State &= ~(int)PathState.GOBACK;
                        }
                    }
                }
            }
            // As with the forward case, the caller must keep the returned state.
            return _State;
        }
    }
}
