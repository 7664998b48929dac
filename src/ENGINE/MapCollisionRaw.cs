using System;
using Microsoft.Xna.Framework.Content;

namespace ENGINE
{
    /// <summary>
    /// One collision line from a level file: start and end points and the line type, five signed
    /// 16 bit values.
    /// </summary>
    public class MapCollisionLine
    {
        public int m_stX;
        public int m_stY;
        public int m_edX;
        public int m_edY;
        public int m_LineType;

        //===========================================================================
        public MapCollisionLine(ContentReader _cr)
        {
            m_stX = _cr.ReadInt16();
            m_stY = _cr.ReadInt16();
            m_edX = _cr.ReadInt16();
            m_edY = _cr.ReadInt16();
            m_LineType = _cr.ReadInt16();
        }

        public int GetLineType()
        {
            return m_LineType;
        }
    }

    /// <summary>
    /// Collision lines for a level; the count is the size byte read by MapCollisionReader, so it
    /// holds at most 255 lines.
    /// </summary>
    public class MapCollisionRaw
    {
        public int m_CollisionCount;
        public MapCollisionLine[] m_CollisionArray;

        //===========================================================================
        public MapCollisionRaw(byte _size, ContentReader _cr)
        {
            m_CollisionCount = _size;
            m_CollisionArray = new MapCollisionLine[m_CollisionCount];
            for (int i = 0; i < m_CollisionCount; i++)
            {
                m_CollisionArray[i] = new MapCollisionLine(_cr);
            }
        }
    }
}
