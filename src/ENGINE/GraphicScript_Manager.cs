/*
 * Builds the in-memory table of graphic scripts: each script slot holds a GScriptData, its node
 * list holds typed nodes (frame, map, particle, animation, zone, line, text, sound, event, 3D
 * model), and each node holds keys indexed by time. Calls must run top-down: AddBase or
 * AddTextBase creates a script slot, a node method creates a node inside it, and the key methods
 * then add timed keys to that node. Skipping a level leaves a null in the chain, and the next call
 * throws NullReferenceException. Repeated calls for the same script, node or time reuse the
 * existing object instead of adding a second one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace ENGINE
{
    public class GraphicScript_Manager : GD_Manager
    {
        /// <summary>
        /// Indexed directly by script id. The constructor fixes the valid range at 0 to 159, and an
        /// id outside it throws IndexOutOfRangeException. Slots stay null until AddBase or
        /// AddTextBase fills them.
        /// </summary>
        public GScriptData[] m_pGraphicScript;

        public GraphicScript_Manager()
        {
            m_pGraphicScript = new GScriptData[160];
        }

        /// <summary>
        /// The RawData_GraphicScript instance is not stored, so anything it contributes must happen
        /// while it is being constructed. This method reads no data itself.
        /// </summary>
        public override void Load_RawData()
        {
            TheGame.RawData_GraphicScript pGraphicScript = new TheGame.RawData_GraphicScript();
        }

        /// <summary>
        /// The first call for an id wins: if the slot is already filled, the new length is ignored.
        /// Example: AddBase(3, 40) then AddBase(3, 60) leaves script 3 with length 40.
        /// </summary>
        public void AddBase(int _id, int _length)
        {
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData();
                m_pGraphicScript[_id].m_nScript_Length = _length;
            }
        }
        /// <summary>
        /// Same first-call-wins rule. The offsets are set only when the slot is created, so a
        /// script made earlier by the two-argument overload keeps the offsets GScriptData starts
        /// with.
        /// </summary>
        public void AddBase(int _id, int _length, int _XOffSet, int _YOffSet)
        {
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData();
                m_pGraphicScript[_id].m_nScript_Length = _length;
                m_pGraphicScript[_id].m_XOffSet = _XOffSet;
                m_pGraphicScript[_id].m_YOffSet = _YOffSet;
            }
        }

        /// <summary>
        /// The body matches the two-argument AddBase. A text script is a plain GScriptData and
        /// differs only through the nodes later placed in it.
        /// </summary>
        public void AddTextBase(int _id, int _length)
        {
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData();
                m_pGraphicScript[_id].m_nScript_Length = _length;
            }
        }


        /// <summary>
        /// The script must already exist. A node is created only if its slot is empty. If another
        /// node type already sits there, that node is kept and just receives the new start, length
        /// and draw id, because those fields are set through the base type.
        /// </summary>
        public void AddKeysNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Frame();
            }
            // These writes happen whether the node is new or existing, so a second call for the
            // same node simply replaces its timing and draw id.
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Same create-if-empty, always-overwrite pattern as AddKeysNode, but it creates a
        /// NodeGS_Map.
        /// </summary>
        public void AddKeysMapNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Map();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Particle counterpart of AddKeysNode; an existing node of another type keeps its type and
        /// just takes the new values.
        /// </summary>
        public void AddKeysParticleNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Particle();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Sets only the detection flag; start, length and draw id come from AddKeysNode. Unlike
        /// the timing methods, the cast below throws InvalidCastException if the slot already holds
        /// a node that is not a NodeGS_Frame.
        /// </summary>
        public void AddKeysFrameNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Frame();
            }
            NodeGS_Frame pNode = (NodeGS_Frame)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// Flag-only counterpart for map nodes, with the same cast rule as the frame version.
        /// </summary>
        public void AddKeysMapNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Map();
            }
            NodeGS_Map pNode = (NodeGS_Map)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// Animation node, with the same create-if-empty, always-overwrite timing rule as the other
        /// node methods.
        /// </summary>
        public void AddKeysAnimNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Anim();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Flag-only animation version; a non-animation node already in the slot makes the cast
        /// throw.
        /// </summary>
        public void AddKeysAnimNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Anim();
            }
            NodeGS_Anim pNode = (NodeGS_Anim)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// Zone node; start, length and draw id overwrite whatever node already sits in the slot.
        /// </summary>
        public void AddKeysZoneNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Zone();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Line node, handled exactly like the zone node.
        /// </summary>
        public void AddKeysLineNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Line();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Flag-only particle version; a node of another type already in the slot makes the cast
        /// throw.
        /// </summary>
        public void AddKeysParticleNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Particle();
            }
            NodeGS_Particle pNode = (NodeGS_Particle)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// This method casts, unlike the timing-only node methods. A non-text node already in the
        /// slot therefore throws InvalidCastException before any field is set.
        /// </summary>
        public void AddTextNode(int _id, int _Node, string _sName, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Text();
            }
            NodeGS_Text pNode = (NodeGS_Text)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_sDisplayText = _sName;
            pNode.m_Start = _Start;
            pNode.m_Length = _Length;
            pNode.m_DrawId = _DrawId;
        }

        /// <summary>
        /// Sets the start but no length or draw id, so a sound node keeps whatever defaults those
        /// fields have.
        /// </summary>
        public void AddSoundNode(int _id, int _Node, int _Start, string _sName, int _SoundID)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Sound();
            }
            NodeGS_Sound pNode = (NodeGS_Sound)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_sSoundName = _sName;
            pNode.m_Start = _Start;
            // Casting an int to an enum never fails in C#, so an id with no matching SOUNDS member
            // is stored as is.
            pNode.m_SoundID = (TheGame.SOUNDS)_SoundID;
        }

        /// <summary>
        /// An event node carries a command and a data value along with start and draw id. No length
        /// is set.
        /// </summary>
        public void AddEventNode(int _id, int _Node, int _Start, int _Com, int _Dat, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Event();
            }
            // If the slot already holds another node type, the cast throws and the empty catch
            // swallows it. The call then returns without changing anything.
            try
            {
                NodeGS_Event pNode = (NodeGS_Event)m_pGraphicScript[_id].m_NodeList[_Node];
                pNode.m_Start = _Start;
                pNode.m_command = _Com;
                pNode.m_data = _Dat;
                pNode.m_DrawId = _DrawId;
            }
            catch
            { }
        }

        /// <summary>
        /// 3D model node, with the usual create-if-empty, always-overwrite timing.
        /// </summary>
        public void AddKeysModel3DNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Model_3D();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }

        /// <summary>
        /// Flag-only 3D model version; the cast throws if the slot holds another node type.
        /// </summary>
        public void AddKeysModel3DNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Model_3D();
            }
            NodeGS_Model_3D pNode = (NodeGS_Model_3D)m_pGraphicScript[_id].m_NodeList[_Node];
            pNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// The node must be castable to NodeGS_Frame, or the cast throws InvalidCastException. All
        /// key methods share one KeyBase per time value on a node. Frame, position, rotation, scale
        /// and alpha keys can therefore sit at the same time, and each call fills only its own
        /// part.
        /// </summary>
        public void AddKeysFrame(int _id, int _Node, int _Time, int _Frame)
        {
            NodeGS_Frame pNode = (NodeGS_Frame)m_pGraphicScript[_id].m_NodeList[_Node];
            KeyBase pKeybase;
            // When no KeyBase exists at _Time, the method adds a new one and then looks it up
            // again, so the writes below go to the entry held in the node's map.
            if (!pNode.m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }
            // Both the constructor argument and the assignment after it use _Frame, so a repeat
            // call for the same time just replaces the frame number.
            if (pKeybase.m_KeyFrame == null)
                pKeybase.m_KeyFrame = new Key_Frame(_Frame);

            pKeybase.m_KeyFrame.m_Frame = _Frame;
        }
        /// <summary>
        /// Integer overload: the values are converted to float only for the Key_Position
        /// constructor and then assigned directly. Unlike AddKeysFrame, this method makes no cast,
        /// so it works on any node type.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, int _x, int _y, int _xT, int _yT)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }
            if (pKeybase.m_KeyPosition == null)
            {
                pKeybase.m_KeyPosition = new Key_Position((float)_x, (float)_y);
            }

            pKeybase.m_KeyPosition.m_X = _x;
            pKeybase.m_KeyPosition.m_Y = _y;
            pKeybase.m_KeyPosition.m_xTrans = _xT;
            pKeybase.m_KeyPosition.m_yTrans = _yT;
        }
        /// <summary>
        /// 2D float version. On a key first created by the 3D overload, it leaves m_Z and m_zTrans
        /// unchanged.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, float _x, float _y, float _xT, float _yT)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }
            if (pKeybase.m_KeyPosition == null)
            {
                pKeybase.m_KeyPosition = new Key_Position(_x, _y);
            }

            pKeybase.m_KeyPosition.m_X = _x;
            pKeybase.m_KeyPosition.m_Y = _y;
            pKeybase.m_KeyPosition.m_xTrans = _xT;
            pKeybase.m_KeyPosition.m_yTrans = _yT;
        }

        /// <summary>
        /// 3D version; it also sets the Z value and its transition.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, float _x, float _y, float _z, float _xT, float _yT, float _zT)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }

            if (pKeybase.m_KeyPosition == null)
            {
                pKeybase.m_KeyPosition = new Key_Position(_x, _y, _z);
            }

            pKeybase.m_KeyPosition.m_X = _x;
            pKeybase.m_KeyPosition.m_Y = _y;
            pKeybase.m_KeyPosition.m_Z = _z;

            pKeybase.m_KeyPosition.m_xTrans = _xT;
            pKeybase.m_KeyPosition.m_yTrans = _yT;
            pKeybase.m_KeyPosition.m_zTrans = _zT;
        }

        /// <summary>
        /// Only the first call for a time creates the Key_Rotation. Every call overwrites both the
        /// angle and its transition value.
        /// </summary>
        public void AddKeysRotation(int _id, int _Node, int _Time, float _angle, float _AngleTrans)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }
            if (pKeybase.m_KeyRotation == null)
                pKeybase.m_KeyRotation = new Key_Rotation(_angle);
            pKeybase.m_KeyRotation.m_Angle = _angle;
            pKeybase.m_KeyRotation.m_AngleTrans = _AngleTrans;
        }
        /// <summary>
        /// 2D scale. A key created earlier by the 3D overload keeps its Z scale and Z transition.
        /// </summary>
        public void AddKeysScale(int _id, int _Node, int _Time, float _ScaleX, float _ScaleY, float _ScaleXT, float _ScaleYT)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }

            if (pKeybase.m_KeyScale == null)
            {
                pKeybase.m_KeyScale = new Key_Scale(_ScaleX, _ScaleY);
            }

            pKeybase.m_KeyScale.m_ScaleX = _ScaleX;
            pKeybase.m_KeyScale.m_ScaleY = _ScaleY;
            pKeybase.m_KeyScale.m_ScaleXTrans = _ScaleXT;
            pKeybase.m_KeyScale.m_ScaleYTrans = _ScaleYT;
        }

        /// <summary>
        /// 3D scale; all six values are overwritten on each call for the same time.
        /// </summary>
        public void AddKeysScale(int _id, int _Node, int _Time, float _ScaleX, float _ScaleY, float _ScaleZ, float _ScaleXT, float _ScaleYT, float _ScaleZT)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }

            if (pKeybase.m_KeyScale == null)
            {
                pKeybase.m_KeyScale = new Key_Scale(_ScaleX, _ScaleY, _ScaleZ);
            }

            pKeybase.m_KeyScale.m_ScaleX = _ScaleX;
            pKeybase.m_KeyScale.m_ScaleY = _ScaleY;
            pKeybase.m_KeyScale.m_ScaleZ = _ScaleZ;
            pKeybase.m_KeyScale.m_ScaleXTrans = _ScaleXT;
            pKeybase.m_KeyScale.m_ScaleYTrans = _ScaleYT;
            pKeybase.m_KeyScale.m_ScaleZTrans = _ScaleZT;
        }

        /// <summary>
        /// Alpha and its transition are ints here, and repeated calls at the same time replace
        /// both.
        /// </summary>
        public void AddKeysAlpha(int _id, int _Node, int _Time, int _Alpha, int _AlphaTrans)
        {
            KeyBase pKeybase;
            if (!m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase))
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out pKeybase);
            }
            if (pKeybase.m_KeyAlpha == null)
                pKeybase.m_KeyAlpha = new Key_Alpha(_Alpha);

            pKeybase.m_KeyAlpha.m_Alpha = _Alpha;
            pKeybase.m_KeyAlpha.m_AlphaTrans = _AlphaTrans;
        }

    }
}
