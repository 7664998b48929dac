/*
 * Content pipeline reader that reads a one-byte size and passes it, with the reader, to
 * MapAlienRaw's constructor.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using ENGINE;
#endregion

namespace ENGINE
{
    public class MapAlienReader : ContentTypeReader<MapAlienRaw>
    {
        protected override MapAlienRaw Read(ContentReader cr, MapAlienRaw existingInstance)
        {
            byte size = cr.ReadByte();
            MapAlienRaw data = new MapAlienRaw(size,cr);
           
            return data;
        }

    }
}
