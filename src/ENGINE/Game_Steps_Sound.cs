/*
 * Defines a sound step node, with an empty sound name and a default sound id, and its key type,
 * which starts at frame -1 and has an empty DrawNode, so sound keys produce no visual output.
 */
using System.Collections.Generic;

namespace ENGINE
{
    public class NodeGS_Sound : NodeGS_Base
    {
        public NodeGS_Sound()
        {
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_NodeType = NODETYPE.SOUND;

            m_OffSet = 10;
            m_Length = 100;

            m_sSoundName = "";
        }
        public string m_sSoundName = "";
        /// <summary>
        /// Holds the enum value 1 until it is set elsewhere.
        /// </summary>
        public TheGame.SOUNDS m_SoundID = (TheGame.SOUNDS)(1);
    }

    public class KeyBase_Sound : KeyBase_Frame
    {
        public KeyBase_Sound(int nTemp)
        {
            m_DrawId = 0;

            m_Type = NodeGS_Base.NODETYPE.SOUND;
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
