/*
 * Builds a table of up to 25 brick animation records by id. Each record can hold up to three
 * layers of frames. Add creates a record with its frame rate and type, and the three AddBrickLayer
 * methods then fill one layer's frame slots. A layer's list is made the first time a frame is
 * added to it.
 */
using Microsoft.Xna.Framework;

using TheGame;
namespace ENGINE
{
    public class BrickAnimation_Manager : GD_Manager
    {
        public AnimBrickData[] m_BricksAnims = new AnimBrickData[ 25 ];

        public BrickAnimation_Manager()
        {
            EmptyAll();
        }

        public override void Load_RawData()
        {
            new RawData_BrickAnim();
        }

        public void Add(int id, int _FrameRat, ANIMBRICKTYPE _AnimType)
        {
            // A new record replaces the old one, so any layer frames already added for this id are
            // gone after a second Add.
            m_BricksAnims[id] = new AnimBrickData();
            m_BricksAnims[id].m_Frame_Rate = _FrameRat;
            m_BricksAnims[id].m_AnimBrickType = _AnimType;
        }

        public void AddBrickLayerOne(int id, int _FrameNumber, int _frame)
        {
            if (m_BricksAnims[id].m_FrameListA == null)
            {
                // Each layer holds 8 frames, so _FrameNumber must be 0 to 7; a ninth frame would
                // fall outside the array.
                m_BricksAnims[id].m_FrameListA = new int[8];
            }
            m_BricksAnims[id].m_FrameListA[_FrameNumber] = _frame;
        }

        public void AddBrickLayerTwo(int id, int _FrameNumber, int _frame)
        {
            if (m_BricksAnims[id].m_FrameListB == null)
            {
                m_BricksAnims[id].m_FrameListB = new int[8];
            }
            m_BricksAnims[id].m_FrameListB[_FrameNumber] = _frame;
        }

        public void AddBrickLayerThree(int id, int _FrameNumber, int _frame)
        {
            if (m_BricksAnims[id].m_FrameListC == null)
            {
                m_BricksAnims[id].m_FrameListC = new int[8];
            }
            m_BricksAnims[id].m_FrameListC[_FrameNumber] = _frame;
        }
    }

}
