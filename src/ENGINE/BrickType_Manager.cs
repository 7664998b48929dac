/*
 * Maps brick ids to collision types. BrickType_Manager holds a fixed table of BrickTypeData
 * indexed by brick value. GetBrickType splits a packed brick id into a brick-set number and a
 * local index, reads the brick value from that set in the global game data, and returns the table
 * entry's collision type as an int, or 0 when the slot is empty. Add overwrites table slots, and
 * GetBrickTypeData reads them directly.
 */
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// GameData Manager graphics script for key animation and levels
    /// </summary>
    public class BrickTypeData
    {
        #region Manager
        public BRICKTYPES m_eBrickCollisionType = BRICKTYPES.None;
        public int        m_AlienID;

        public BrickTypeData()
        {
           
        }
        public BrickTypeData(int _CollType, int _AlienID)
        {
            this.m_eBrickCollisionType = (BRICKTYPES)_CollType;
            this.m_AlienID = _AlienID;
        }

        public BrickTypeData(BRICKTYPES _eCollType, int _AlienID)
        {
            this.m_eBrickCollisionType = _eCollType;
            this.m_AlienID = _AlienID;
        }
        #endregion
    }

    /// <summary>
    /// GameData Manager graphics script for key animation and levels
    /// </summary>
    public class BrickType_Manager : GD_Manager
    {
        #region Manager
        /// <summary>
        /// Indexed by brick value. A null slot means no collision data: GetBrickType reports it as
        /// 0 and GetBrickTypeData returns it as null. The array has a fixed length, so Add can only
        /// fill slots that already exist.
        /// </summary>
        public BrickTypeData[] m_BrickType = new BrickTypeData[]{
            null, 
            new BrickTypeData(BRICKTYPES.None, 0),
            new BrickTypeData(BRICKTYPES.Jump, 0),
            new BrickTypeData(BRICKTYPES.Solid, 0),
            new BrickTypeData(BRICKTYPES.SOLID_Ice, 0),
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            new BrickTypeData(BRICKTYPES.JUMP_Ice, 0)
        };


        public BrickType_Manager()
        {
        }
        public override void Load_RawData()
        {
        }
        public void Add(int id, int _Col, int _AlienID)
        {
            this.m_BrickType[id] = new BrickTypeData();
            this.m_BrickType[id].m_eBrickCollisionType = (BRICKTYPES)_Col;
            this.m_BrickType[id].m_AlienID = _AlienID;
        }

        public int GetBrickType(int _BrickId)
        {
            // The bits above the low 10 select the brick set, and the low 10 bits are the index
            // within it. Example: 2051 gives set 2 (2051 >> 10) and index 3 (2051 - 2048).
            int nBrickSet = (_BrickId >> 10);
            _BrickId -= (nBrickSet << 10);
            {
                // Ids below 1024 give set 0, which is read as set 1, so id 5 looks up index 5 of
                // set 1.
                if (nBrickSet < 1)
                {
                    nBrickSet = 1;
                }
            }

            int _BrickVal = Game1.m_gGameData.m_BrickSets.GetBrickSet(nBrickSet).m_BrickArray[_BrickId];
            int bt = 0;
            if (m_BrickType[_BrickVal] != null)
            {
                bt = (int)m_BrickType[_BrickVal].m_eBrickCollisionType;
            }
            return bt;
        }

        public BrickTypeData GetBrickTypeData(int _BrickId)
        {
            // An index outside the table throws and falls back to slot 1, the None entry; an empty
            // slot inside the table is returned as null.
            try
            {
                return m_BrickType[_BrickId];
            }
            catch
            {
                return m_BrickType[1];
            }
        }

        #endregion
    }
}
