using System.Collections.Generic;

namespace ENGINE
{
    /// <summary>
    /// Event node: on its start frame KeyBase_Game runs m_command (a GS_EVENT_ID) with m_data as
    /// its parameter; a few commands also run on every frame. It has no keys of its own.
    /// </summary>
    public class NodeGS_Event : NodeGS_Base
    {
        public NodeGS_Event()
        {
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_NodeType = NODETYPE.EVENT;
        }
        public int m_command;
        public int m_data;
    }

    /// <summary>
    /// Event keys carry frame -1 and default transforms so the shared key code can handle them;
    /// they draw nothing.
    /// </summary>
    public class KeyBase_Event : KeyBase_Frame
    {
        public KeyBase_Event(int nTemp)
        {
            m_DrawId = 0;

            m_Type = NodeGS_Base.NODETYPE.EVENT;
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1, 1);
            m_KeyAlpha = new Key_Alpha(255);
        }

        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
        }
    }
}
