/*
 * Holds a width-by-height grid of 16-bit cell values indexed [x, y]. The grid is filled in one of
 * three ways: read from a ContentReader, copied from an existing array, or decoded from a byte
 * buffer. Each way fills it row by row, with x changing fastest. Dispose only suppresses
 * finalization.
 */
using System;
using Microsoft.Xna.Framework.Content;
using ENGINE;

namespace ENGINE
{
    public class MapDataRaw : IDisposable
    {
        public byte m_Version = 0;
        public UInt16 m_MapWidth;
        public UInt16 m_MapHeight;
        public UInt16[,] m_MapArray;

        public MapDataRaw(UInt16 _w, UInt16 _h, ContentReader _cr)
        {
            m_MapWidth = _w;
            m_MapHeight = _h;
            m_MapArray = new UInt16[_w, _h];

            for (int y = 0; y < m_MapHeight; y++)
            {
                for (int x = 0; x < m_MapWidth; x++)
                {
                    // ReadInt16 returns a signed value. The cast keeps the same 16 bits, so a
                    // stored -1 becomes 65535.
                    m_MapArray[x, y] = (UInt16)_cr.ReadInt16();
                }
            }
        }

        public MapDataRaw(UInt16 _w, UInt16 _h, UInt16[,] _array)
        {
            m_MapWidth = _w;
            m_MapHeight = _h;
            m_MapArray = new UInt16[_w, _h];

            for (int y = 0; y < m_MapHeight; y++)
            {
                for (int x = 0; x < m_MapWidth; x++)
                {
                    m_MapArray[x, y] = _array[x, y];
                }
            }
        }

        /// <summary>
        /// Buffer layout: one version byte, then width and height as two-byte values, then width ×
        /// height two-byte cells in row order. The buffer must hold at least 5 + 2 × w × h bytes,
        /// for example 5 + 2 × 4 × 3 = 29 for a 4 by 3 map, or indexing throws.
        /// </summary>
        public MapDataRaw(byte[] bytes)
        {
            int offset = 0;
            m_Version = bytes[offset++];

            // Each two-byte value is stored low byte first; bytes 32 then 1 give 1 * 256 + 32 =
            // 288.
            int w = (int)bytes[offset + 1] * 256 + (int)bytes[offset];
            offset += 2;
            m_MapWidth = (UInt16)w;

            int h = (int)bytes[offset + 1] * 256 + (int)bytes[offset];
            offset += 2;
            m_MapHeight = (UInt16)h;

            m_MapArray = new UInt16[w, h];
            int val = 0;

            for (int y = 0; y < m_MapHeight; y++)
            {
                for (int x = 0; x < m_MapWidth; x++)
                {
                    val = (int)bytes[offset + 1] * 256 + (int)bytes[offset];
                    offset += 2;

                    m_MapArray[x, y] = (UInt16)val;
                }
            }
        }

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }        
    }
}
