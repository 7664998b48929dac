/*
 * Holds the state shared by map collision objects: an active flag, a collision type and an index
 * reference. The virtual hooks here do nothing by default, and subclasses override them.
 * FindEmptyLineData looks for a free slot in the first map's collision list.
 */
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;

namespace ENGINE
{
    //===========================================================================
    public class CollisionData_Base
    {
        /// <summary>
        /// Set by SetActive, and cleared or set by HideCollisionForSprite and
        /// ActivateCollisionForSprite.
        /// </summary>
        public bool m_bActive;
        private MAPCOLL_TYPE     m_Type;      // Line 


        //===========================================================================
        public int m_IndexRef;

        //===========================================================================
        public void SetActive(bool bSet)
        {
            m_bActive = bSet;
        }

        //===========================================================================
        public void HideCollisionForSprite()
        {
            m_bActive = false;
        }

        //===========================================================================
        public void ActivateCollisionForSprite()
        {
            m_bActive = true;
        }

        //===========================================================================
        public void SetType(MAPCOLL_TYPE _Type)
        {
            m_Type = _Type;
        }

        //===========================================================================
        public MAPCOLL_TYPE GetMapCollType()
        {
            return m_Type;
        }

        //===========================================================================
        public virtual bool Update()
        {
            // The base object has nothing to update, so it reports false; subclasses return their
            // own result.
            return false;
        }

        //===========================================================================
        public virtual void SetCollisionForScript(KeyBase_Game _Stage)
        {
        }

        //===========================================================================
        public virtual void SetCollisionForSprite()
        {
        }

        //===========================================================================
        public virtual void RemoveCollisionForSprite()
        {
        }

        //===========================================================================
        public virtual void Rotate(float _Angle, int _x, int _y)
        {
        }

        //===========================================================================
        public int FindEmptyLineData()
        {
            // The scan starts at 1, so slot 0 is never handed out. The bound is exclusive, so only
            // slots 1 to 1299 are checked.
            for (int i = 1; i < 1300; i++)
            {
                if ((TheGame.Game1.m_gGameData.m_Maps.Maps[0].m_CollisionList[i]) == null)
                {
                    return i;
                }
            }
            // -1 means every checked slot is taken, so callers must test for it before indexing
            // the list.
            return -1;
        }
    }
}
