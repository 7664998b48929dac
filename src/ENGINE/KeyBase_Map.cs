using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Runtime key of a 2D map node (NodeGS_Map). Like KeyBase_Map_3D it has no 2D drawing of its
    /// own: DrawNode is empty.
    /// </summary>
    public class KeyBase_Map : KeyBase_Frame
    {
        public KeyBase_Map(int nTemp)
        {
            m_DrawId = 0;
            m_Type = NodeGS_Base.NODETYPE.MAP;

            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1.0f, 1.0f);
            m_KeyAlpha = new Key_Alpha(255);
        }

        //Draw the final
        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
        }
    }
}
