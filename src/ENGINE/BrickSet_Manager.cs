/*
 * Stores up to 100 brick sets, indexed by id 0 to 99. AddBase and Add create a set the first time
 * either one touches an empty slot, so ids can be filled in any order and page id and bricks can
 * arrive in either order. GetBrickSet returns null for any id never added.
 */
using TheGame;

namespace ENGINE
{
    public class BrickSet_Manager : GD_Manager
    {
        public BrickSetData[] m_BrickSets = new BrickSetData[100];

        public BrickSet_Manager()
        {
        }

        public override void Load_RawData()
        {
            RawData_BrickSets sets = new RawData_BrickSets();
        }

        public void AddBase(int id, int _PageId)
        {
            if (m_BrickSets[id] == null)
            {
                m_BrickSets[id] = new ENGINE.BrickSetData();
            }

            m_BrickSets[id].m_PageId = _PageId;
        }

        public void Add( int id , int _index , int _Brk )
        {
            if( m_BrickSets[id] == null )
            {
                m_BrickSets[id] = new ENGINE.BrickSetData();
            }

            // _index must be below 512, the length of BrickSetData's array, or this line throws
            // IndexOutOfRangeException.
            m_BrickSets[id].m_BrickArray[_index] = _Brk;
        }

        public BrickSetData GetBrickSet( int _BrickSets )
        {
            return m_BrickSets[_BrickSets];
        }
    }
}
