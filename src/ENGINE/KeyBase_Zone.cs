/*
 * Defines the zone entry for the node graph. NodeGS_Zone is a frame node tagged ZONE, starting
 * with an empty key dictionary and a length of 100. KeyBase_Zone is a frame key with the zone draw
 * id and neutral defaults: frame -1, position at the origin, no rotation, unit scale and full
 * alpha. Its DrawNode override draws nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MATH_LIB;
using TheGame;

namespace ENGINE
{
    //===========================================================================
    public class NodeGS_Zone :NodeGS_Frame
    {
        public NodeGS_Zone()
            : base()
        {
            m_NodeType = NodeGS_Base.NODETYPE.ZONE;
            // Keys are stored by int id, and a new zone node starts with none.
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_Length = 100;
        }
    }

    public class KeyBase_Zone : KeyBase_Frame
    {
        public KeyBase_Zone(int nTemp)
            : base()
        {
            m_DrawId = (int)MAP_DRAW_IDS.DRAW_ZONE;
            m_Type = NodeGS_Base.NODETYPE.ZONE;
            // Frame -1, with the other keys set to identity values, so the key has no visible
            // transform until it is edited.
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1.0f, 1.0f);
            m_KeyAlpha = new Key_Alpha(255);
        }

        //===========================================================================
        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
        }
    }
}
