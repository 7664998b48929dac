/*
 * Frame key for MAP_3D nodes. Its 2D DrawNode is overridden to draw nothing, while the inherited
 * DrawNode_Flat3D and the coloured DrawNode still draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// KeyBase will take in a Node BASE Class
    /// </summary>
    public class KeyBase_Map_3D : KeyBase_Frame
    {
        public KeyBase_Map_3D(int nTemp)
        {
            m_DrawId = 0;
            // Type is MAP_3D; m_XOffSetNode keeps its initial value of 0.
            m_Type = NodeGS_Base.NODETYPE.MAP_3D;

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
