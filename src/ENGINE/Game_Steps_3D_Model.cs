/*
 * Defines a 3D-model step node and its key type. The node starts with a base key at frame 0, while
 * a new model key starts at frame -1, which DrawNode3D treats as nothing to draw. When a key is
 * drawn, its frame number is used as the model id.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace ENGINE
{
    public class NodeGS_Model_3D : NodeGS_Frame
    {
        public NodeGS_Model_3D()
        {
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_NodeType = NODETYPE.MODEL_3D;
            m_Length = 100;
            KeyBase aBase = new KeyBase(); aBase.m_KeyFrame = new Key_Frame(0); aBase.m_KeyPosition = new Key_Position(0, 0); aBase.m_KeyRotation = new Key_Rotation(0); aBase.m_KeyScale = new Key_Scale(1, 1); aBase.m_KeyAlpha = new Key_Alpha(255); m_KeyBase.Add(0, aBase);
        }
    }

    public class KeyBase_Model_3D : KeyBase_Frame
    {
        public KeyBase_Model_3D(int nTemp)
        {
            m_DrawId = 0;

            m_Type = NodeGS_Base.NODETYPE.MODEL_3D;
            m_KeyFrame = new Key_Frame(-1);
            m_KeyPosition = new Key_Position(0, 0);
            m_KeyRotation = new Key_Rotation(0);
            m_KeyScale = new Key_Scale(1, 1);
            m_KeyAlpha = new Key_Alpha(255);
        }

        /// <summary>
        /// Position is the key's offset added to the sprite's position, so a key at (10, 20, 0) on
        /// a sprite at (100, 0, 5) draws at (110, 20, 5); only the X rotation axis is set, from the
        /// key's angle.
        /// </summary>
        public override void DrawNode3D(SpriteData3D _pSprite, KeyBase_Game _GameNode)
        {
            if (!m_bDisplay || m_KeyFrame.m_Frame == -1)
                return;

            Vector3 vRotation = new Vector3(m_KeyRotation.m_Angle, 0, 0);
            Vector3 Position = new Vector3(m_KeyPosition.m_X, m_KeyPosition.m_Y , m_KeyPosition.m_Z);
            Position += _pSprite.m_Position;


            TheGame.Game1.m_gDisplay3DBase.DrawModel_Basic(Position, vRotation, (TheGame.MODELS)(m_KeyFrame.m_Frame), 1.0f, -1);
        }
    }
}
