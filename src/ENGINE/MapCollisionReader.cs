/*
 * Content reader that reads a one-byte array size (at most 255) and passes it with the reader to
 * MapCollisionRaw.
 */
using Microsoft.Xna.Framework.Content;

namespace ENGINE
{
    public class MapCollisionReader : ContentTypeReader<MapCollisionRaw>
    {
        protected override MapCollisionRaw Read(ContentReader cr, MapCollisionRaw existingInstance)
        {
            byte ArraySize = cr.ReadByte();
            MapCollisionRaw l_Data = new MapCollisionRaw(ArraySize, cr);
            return l_Data;
        }
    }
}
