/*
 * An empty class holding no data, with only a parameterless constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;


namespace ENGINE
{
    public class MeshData
    {
        public MeshData()
        { }
    }
}
