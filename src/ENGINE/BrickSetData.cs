/*
 * Holds one brick set: a fixed array of 512 brick values, each set to zero when constructed, plus
 * a page id.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class BrickSetData
    {
        public enum BRICKSET
        {
            MAX_BRICKS = 512
        }

        public int[] m_BrickArray;
        public int m_PageId;

        public BrickSetData()
        {
            m_BrickArray = new int[(int)BRICKSET.MAX_BRICKS];

            for (int i = 0; i < (int)BRICKSET.MAX_BRICKS; i++)
            {
                m_BrickArray[i] = 0;
            }
        }
    }
}
