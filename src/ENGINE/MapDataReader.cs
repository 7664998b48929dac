using System;
using Microsoft.Xna.Framework.Content;

namespace ENGINE
{
    /// <summary>
    /// Content pipeline reader for map cells: one version byte, a 16 bit width and height, then
    /// the cells that the MapDataRaw constructor reads row by row (the MapDataRaw(byte[]) layout).
    /// </summary>
    public class MapDataReader : ContentTypeReader<MapDataRaw>
    {
        protected override MapDataRaw Read(ContentReader cr, MapDataRaw existingInstance)
        {
            byte version = cr.ReadByte();
            UInt16 w = cr.ReadUInt16();
            UInt16 h = cr.ReadUInt16();
            MapDataRaw data = new MapDataRaw(w, h, cr);
            data.m_Version = version;
            return data;
        }
    }
}
