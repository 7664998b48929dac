/*
 * Node and key types for frame and line nodes. A frame node starts with a length of 100 and one
 * key at frame 0 holding identity transforms: position (0,0), rotation 0, scale (1,1) and alpha
 * 255.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;

namespace ENGINE
{
    public class NodeGS_Frame : NodeGS_Base
    {
        public bool m_bHideFrameOnOutput;
        public bool m_bDetec;

        public NodeGS_Frame()
        {
            m_NodeType  = NODETYPE.FRAME;
            m_KeyBase  = new Dictionary<int, KeyBase>();

            m_Length    = 100;


            KeyBase NodelBase = new KeyBase();

            NodelBase.m_KeyFrame = new Key_Frame(0);
            NodelBase.m_KeyPosition = new Key_Position(0, 0);
            NodelBase.m_KeyRotation = new Key_Rotation(0);
            NodelBase.m_KeyScale    = new Key_Scale(1, 1);
            NodelBase.m_KeyAlpha    = new Key_Alpha(255);

            m_KeyBase.Add(0, NodelBase);
        }
    }
    
    public class NodeGS_Line: NodeGS_Frame
    {
        public NodeGS_Line()
        {
            m_NodeType = NODETYPE.LINE;
            // The NodeGS_Frame constructor has already added key 0; replacing the dictionary here
            // leaves a line node with no keys at all.
            m_KeyBase = new Dictionary<int, KeyBase>();

            m_Length = 100;
        }
    }

    public class KeyBase_Line : KeyBase_Frame
    {
        public KeyBase_Line(int nTemp)
        {
            m_DrawId = 0;
            m_Type = NodeGS_Base.NODETYPE.LINE;
                // Uses frame -1, unlike the frame node's default key at 0.
                m_KeyFrame = new Key_Frame(-1);
                m_KeyPosition = new Key_Position(0, 0);
                m_KeyRotation = new Key_Rotation(0);
                m_KeyScale = new Key_Scale(1, 1);
                m_KeyAlpha = new Key_Alpha(255);
            
        }

        /// <summary>
        /// Line keys draw nothing.
        /// </summary>
        public override void DrawNode(SpriteData _pSprite, KeyBase_Game _GameNode)
        {
            
        }
    }

}
