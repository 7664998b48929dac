/*
 * Registers the node layouts for 3D maps 1 and 2 in Game1.m_gGameData.m_Map3D; each map is added
 * before its nodes. Map 1 has one bounding-box model node using table slot 26 at (0, -10, 0). Map
 * 2 has a box and a C shape, the C at (130, -31, 0), plus a script node with 64.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ENGINE;

namespace TheGame
{
    public class RawData_Map3D
    {

        public RawData_Map3D()
        {

            Game1.m_gGameData.m_Map3D.Add(1);
            Game1.m_gGameData.m_Map3D.Add_ModelNode(1, 26, 0, -10, 0, 0.0f, Map3D_Base.MapCollisionType.BoundingBox);

            Game1.m_gGameData.m_Map3D.Add(2);
            Game1.m_gGameData.m_Map3D.Add_ModelNode(2, (int)MODELS.MOD_Shape_2D_Box, 0, 0, 0, 0.0f, Map3D_Base.MapCollisionType.BoundingBox);
            Game1.m_gGameData.m_Map3D.Add_ModelNode(2, (int)MODELS.MOD_Shape_C, (int)(130.0f), (int)(-31.0f), 0, 0.0f, Map3D_Base.MapCollisionType.BoundingBox);
            Game1.m_gGameData.m_Map3D.Add_ScriptNode(2, (int)MODELS.MOD_Shape_2D_Box, 0, 0, 0, 64.0f);

        }

    }
}
