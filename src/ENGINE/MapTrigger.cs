/*
 * Holds a map trigger's raw data, which is a version, a trigger count and a list of 16-bit values,
 * loaded from a ContentReader, copied from another instance or parsed from bytes. Callers then
 * read the values in order through a cursor, with ReadUInt16 taking one entry and ReadUInt32
 * taking two.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;


namespace ENGINE
{
    public class MapIntRaw
    {
        public int m_Val;

        public MapIntRaw(int _v)
        {
            m_Val = _v;
        }
    }

    public class MapTriggerRaw
    {
        /// <summary>
        /// Cursor into m_TriggerArray, counted in entries rather than bytes; it starts at 0 and the
        /// Read methods advance it.
        /// </summary>
        public int      m_OffSet;
        public byte     m_Version;
        public byte     m_TriggerCount;
        public short    m_TriggerIntCount;
        public int[]    m_TriggerArray;

        public MapTriggerRaw(byte _version, ContentReader _cr)
        {
            
                 m_Version =(_version);
                 m_TriggerCount =(byte)_cr.ReadByte();
                 m_TriggerIntCount = (short)_cr.ReadInt16();
               
                // A count of 0 allocates an empty array here, whereas the other two constructors
                // leave m_TriggerArray null in that case.
                m_TriggerArray = new int[m_TriggerIntCount];
                for (int i = 0; i < m_TriggerIntCount; i++)
                {
                    m_TriggerArray[i] = (ushort)_cr.ReadInt16();
                }
              
        }

        public MapTriggerRaw(MapTriggerRaw _TriggerData)
        {
            m_Version = _TriggerData.m_Version;
            m_TriggerCount = _TriggerData.m_TriggerCount;
            m_TriggerIntCount = _TriggerData.m_TriggerIntCount;

            if (m_TriggerIntCount != 0)
            {

                m_TriggerArray = new int[m_TriggerIntCount];
                for (int i = 0; i < m_TriggerIntCount; i++)
                    m_TriggerArray[i] = _TriggerData.m_TriggerArray[i];
            }
        }

        public MapTriggerRaw(byte[] bytes)
        {


            int offSet = 0;

            m_Version = bytes[offSet++];
            m_TriggerCount = bytes[offSet++];
            // 16-bit values are little-endian, low byte first, so bytes 0x10, 0x02 give 2*256 + 16
            // = 528.
            m_TriggerIntCount = (short)(bytes[offSet + 1] * 256 + bytes[offSet]);
            offSet += 2;

            if (m_TriggerIntCount != 0)
            {

                m_TriggerArray = new int[m_TriggerIntCount];
                for (int i = 0; i < m_TriggerIntCount; i++)
                {
                    m_TriggerArray[i] = (short)(bytes[offSet + 1] * 256 + bytes[offSet]);
                    offSet += 2;
                }
            }
        }

        public int GetCurrentSeek()
        {
            return m_OffSet;
        }

        public void SetCurrentSeek(int _Seek)
        {
            m_OffSet = _Seek;
        }

        public int ReadUInt16()
        {
            int i = m_TriggerArray[m_OffSet++];
            if (i > 32236)
            {
                i = -(65535 - i);
            }

            if (i == 65535)
                i = -1;
            return i;
        }

        public int ReadUInt32()
        {
            // Combines two entries, low word first: entries 5 and 1 give 1*65536 + 5 = 65541, and
            // the cursor moves past both.
            int i = m_TriggerArray[m_OffSet + 1] * 65536 + m_TriggerArray[m_OffSet];
            m_OffSet += 2;
            return i;
        }
    }
}
