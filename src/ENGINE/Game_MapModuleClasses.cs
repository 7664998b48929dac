/*
 * Record types for map content. MapAlienData is one alien placement: a version byte followed by
 * eleven 16-bit fields. MapAlienRaw holds a counted array of these and can be built from a content
 * stream, from another instance, or from a raw byte buffer. The content-stream and byte-buffer
 * paths must read the fields in the same order to give the same records. MapDataPoint and
 * MapLine2D are plain coordinate holders for collision data.
 */
using System;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

using ENGINE;
using TheGame;
using MATH_LIB;


namespace ENGINE
{
    /// <summary>
    /// Serialised size is 1 + 11 × 2 = 23 bytes per record, in the field order read by the
    /// constructors below.
    /// </summary>
    public class MapAlienData
    {
        public Byte m_Version;
        public UInt16 m_Id;
        public UInt16 m_X;
        public UInt16 m_Y;
        public UInt16 m_Type;
        public UInt16 m_StageId;
        public UInt16 m_Speed;
        public UInt16 m_LinkSpriteID1;
        public UInt16 m_LinkSpriteID2;
        public UInt16 m_LinkSpriteID3;
        public UInt16 m_LinkSpriteID4;
        public UInt16 m_GScriptId;

        //===========================================================================
        public MapAlienData()
        {
        }

        //===========================================================================
        public MapAlienData(Microsoft.Xna.Framework.Content.ContentReader _cr) 
        {
            // This read order defines the record layout, and MapAlienRaw's byte-array constructor
            // decodes the same order.
            m_Version = (byte) _cr.ReadByte();
		    // ReadInt16 is signed, and the ushort cast keeps the bits, so a stored -1 becomes
		    // 65535.
		    m_Id = (ushort)_cr.ReadInt16();
		    m_X = (ushort)_cr.ReadInt16();
		    m_Y = (ushort)_cr.ReadInt16();
		    m_Type = (ushort)_cr.ReadInt16();
		    m_StageId = (ushort)_cr.ReadInt16();
		    m_Speed = (ushort)_cr.ReadInt16();
		    m_LinkSpriteID1 = (ushort)_cr.ReadInt16();						// SIZE = 2
		    m_LinkSpriteID2 = (ushort)_cr.ReadInt16();						// SIZE = 2
		    m_LinkSpriteID3 = (ushort)_cr.ReadInt16();						// SIZE = 2
		    m_LinkSpriteID4 = (ushort)_cr.ReadInt16();						// SIZE = 2
		    m_GScriptId = (ushort)_cr.ReadInt16();
        }

        //===========================================================================
        public MapAlienData(MapAlienData _a)
        {
            // A field-by-field copy; every field is a value type, so the new record shares no
            // state with _a.
            m_Version = _a.m_Version;
            m_Id = _a.m_Id;
            m_X = _a.m_X;
            m_Y = _a.m_Y;
            m_Type = _a.m_Type;
            m_StageId = _a.m_StageId;
            m_Speed = _a.m_Speed;

            m_LinkSpriteID1 = _a.m_LinkSpriteID1;
            m_LinkSpriteID2 = _a.m_LinkSpriteID2;
            m_LinkSpriteID3 = _a.m_LinkSpriteID3;
            m_LinkSpriteID4 = _a.m_LinkSpriteID4;
            m_GScriptId = _a.m_GScriptId;
        }
    }

    public class MapAlienRaw
    {
        public byte m_Version;      // Track File Versions
        /// <summary>
        /// A byte count, so one block holds at most 255 aliens; 0 gives an empty array.
        /// </summary>
        public byte m_AlienCount;
        public MapAlienData[] m_AlienArray;

        //===========================================================================
        public MapAlienRaw(byte _version, Microsoft.Xna.Framework.Content.ContentReader _cr) 
        {
            // The version is supplied by the caller, so it must already have been read from the
            // stream before this constructor consumes the count.
            m_Version = _version;
            m_AlienCount = _cr.ReadByte();


            // ---------------------------------------
            // Alien Array
            // ---------------------------------------
            m_AlienArray = new MapAlienData[m_AlienCount];
            for (int i=0; i<m_AlienCount; i++) 
            {
                // Each record reads its own 23 bytes from the stream in sequence, so records must
                // be stored back to back.
                m_AlienArray[i] = new MapAlienData(_cr);
            }
        }

        //===========================================================================
        public MapAlienRaw(MapAlienRaw _AlienData) 
        {
            m_Version = _AlienData.m_Version;
            m_AlienCount = _AlienData.m_AlienCount;

            // ---------------------------------------
            // Alien Array
            // ---------------------------------------
            m_AlienArray = new MapAlienData[m_AlienCount];
            for (int i=0; i<m_AlienCount; i++) 
            {
                // Each record is copied into a new instance, so editing this copy leaves
                // _AlienData's records untouched.
                m_AlienArray[i] = new MapAlienData(_AlienData.m_AlienArray[i]);
            }
        }

        //===========================================================================
        public MapAlienRaw(byte[] bytes) 
        {
            // x is the read cursor into bytes, advanced after every field.
            int x=0;

            // Unlike the stream constructor, this one takes the version from byte 0 itself, and
            // the count from byte 1.
            m_Version = bytes[x++];
            m_AlienCount = bytes[x++];

            // ---------------------------------------
            // Alien Array
            // ---------------------------------------
            m_AlienArray = new MapAlienData[m_AlienCount];
            // The buffer must hold at least 2 + 23 × m_AlienCount bytes, or indexing runs past its
            // end.
            for (int i=0; i<m_AlienCount; i++) 
            {
                MapAlienData a = new MapAlienData();

                a.m_Version = bytes[x++];
                // Little-endian: the high byte is at x+1. For example, bytes 0x34, 0x12 give 0x12
                // × 256 + 0x34 = 4660. Each field then moves x on by 2.
                a.m_Id = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_X = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_Y = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_Type = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_StageId = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_Speed = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;

                a.m_LinkSpriteID1 = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_LinkSpriteID2 = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_LinkSpriteID3 = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_LinkSpriteID4 = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;
                a.m_GScriptId = (UInt16) (bytes[x+1]*256 + bytes[x+0]); x+= 2;

                m_AlienArray[i] = a;
            }
        }

        //===========================================================================
        public void Dispose()
        {
            // Only suppresses finalisation for this object; no other resources are released.
            GC.SuppressFinalize(this);
        }
    }

    //===========================================================================
    // Files contains DataPoint Info for Collsion!
    //===========================================================================
    public class MapDataPoint
    {
        /// <summary>
        /// A single collision point in float map coordinates.
        /// </summary>
        public float m_x;
        public float m_y;

        //===========================================================================
        public MapDataPoint()
        {
        }
    }
    //===========================================================================
    // Files contains DataPoint Info for Collsion!
    //===========================================================================
    public class MapLine2D
    {
        /// <summary>
        /// The end points of one collision line segment.
        /// </summary>
        public Vector2 m_Start;
        public Vector2 m_End;
        //===========================================================================
        public MapLine2D()
        {
        }
    }
}
