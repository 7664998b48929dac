/*
 * Builds a table of 3D graphic scripts in three levels: AddBase or AddTextBase creates a script
 * slot, the node methods create typed nodes in it, and the AddKeys methods attach timed keys to a
 * node. Each level is created only if missing, so a script must exist before its nodes and a node
 * before its keys, or the lookup throws NullReferenceException. Repeated node and key calls
 * overwrite values on the existing object, while repeated AddBase calls change nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;

namespace ENGINE
{
    public class GraphicScript3D_Manager : GD_Manager
    {
        /// <summary>
        /// 160 script slots indexed by script id. An id of 160 or more throws
        /// IndexOutOfRangeException, and unused slots stay null.
        /// </summary>
        public GScriptData_3D[] m_pGraphicScript = new GScriptData_3D[160];



        #region RAW DATA DEF

        public override void Load_RawData()
        {
            TheGame.RawData_GraphicScript3D nRawData = new TheGame.RawData_GraphicScript3D();
        }

        //Start Create OF GS
        public void AddBase(int _id, int _length)
        {
            // An existing script at _id is left untouched, so a second AddBase with a new length
            // has no effect.
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData_3D();
                m_pGraphicScript[_id].m_Length = _length;
            }
        }
        /// <summary>
        /// Same as the two-argument form; the offsets are also set only when the slot is new.
        /// </summary>
        public void AddBase(int _id, int _length, int _XOffSet, int _YOffSet)
        {
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData_3D();
                m_pGraphicScript[_id].m_Length = _length;
                m_pGraphicScript[_id].m_XOffSet = _XOffSet;
                m_pGraphicScript[_id].m_YOffSet = _YOffSet;
            }
        }
        /// <summary>
        /// Creates the same GScriptData_3D as AddBase, with nothing marking it as text.
        /// </summary>
        public void AddTextBase(int _id, int _length)
        {
            if (m_pGraphicScript[_id] == null)
            {
                m_pGraphicScript[_id] = new GScriptData_3D();
                m_pGraphicScript[_id].m_Length = _length;
            }
        }

        //Start of generic Key Nodes
        public void AddKeysNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            // Creates a frame node only when the slot is empty. An existing node of any type is
            // kept, and only its start, length and draw id are overwritten.
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Frame();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }
        /// <summary>
        /// Map-node variant with the same keep-existing rule: the node type is fixed by whichever
        /// call filled the slot first.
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
        /// Particle-node variant; an existing node in the slot keeps its type.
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

        //Start of detection Key Nodes
        public void AddKeysFrameNode(int _id, int _Node, bool _Detec)
        {
            // The cast needs the node at _Node to be a NodeGS_Frame or derived from it. A node of
            // another type already there throws InvalidCastException.
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Frame();
            }
            NodeGS_Frame nNode = (NodeGS_Frame)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }
        /// <summary>
        /// Map-node detection flag; an existing node of another type makes the cast throw.
        /// </summary>
        public void AddKeysMapNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Map();
            }
            NodeGS_Map nNode = (NodeGS_Map)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }

        //Start of specialize Key Nodes
        public void AddKeysAnimNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            // Anim-node variant; start, length and draw id go through the base node fields as for
            // the other kinds.
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Anim();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }
        /// <summary>
        /// Sets detection on an anim node and throws InvalidCastException if another node type
        /// holds the slot.
        /// </summary>
        public void AddKeysAnimNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Anim();
            }
            NodeGS_Anim nNode = (NodeGS_Anim)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }
        /// <summary>
        /// Zone-node variant; an existing node in the slot keeps its type.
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
        /// Line-node variant; an existing node in the slot keeps its type.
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
        /// Particle detection flag; another node type in the slot makes the cast throw.
        /// </summary>
        public void AddKeysParticleNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Particle();
            }
            NodeGS_Particle nNode = (NodeGS_Particle)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }
        /// <summary>
        /// Overwrites the display text, start, length and draw id on each call. An existing node of
        /// another type makes the cast throw.
        /// </summary>
        public void AddTextNode(int _id, int _Node, string _sName, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Text();
            }
            NodeGS_Text nNode = (NodeGS_Text)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_sDisplayText = _sName;

            nNode.m_Start = _Start;
            nNode.m_Length = _Length;
            nNode.m_DrawId = _DrawId;
        }
        /// <summary>
        /// Sound nodes store a name, a start and a sound, with no length or draw id. _SoundID is
        /// cast straight to TheGame.SOUNDS.
        /// </summary>
        public void AddSoundNode(int _id, int _Node, int _Start, string _sName, int _SoundID)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Sound();
            }
            NodeGS_Sound nNode = (NodeGS_Sound)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_sSoundName = _sName;
            nNode.m_Start = _Start;
            nNode.m_SoundID = (TheGame.SOUNDS)_SoundID;
        }
        public void AddEventNode(int _id, int _Node, int _Start, int _Com, int _Dat, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Event();
            }
            // The cast sits inside try, so when another node type holds the slot the call returns
            // with nothing set instead of throwing.
            try
            {
                NodeGS_Event nNode = (NodeGS_Event)m_pGraphicScript[_id].m_NodeList[_Node];

                nNode.m_Start = _Start;
                nNode.m_command = _Com;
                nNode.m_data = _Dat;
                nNode.m_DrawId = _DrawId;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Model-node variant; an existing node in the slot keeps its type.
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
        /// Model-node detection flag; another node type in the slot makes the cast throw.
        /// </summary>
        public void AddKeysModel3DNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Model_3D();
            }
            NodeGS_Model_3D nNode = (NodeGS_Model_3D)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }

        /// <summary>
        /// Camera-node variant; an existing node in the slot keeps its type.
        /// </summary>
        public void AddKeysCamera3DNode(int _id, int _Node, int _Start, int _Length, int _DrawId)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Camera_3D();
            }
            m_pGraphicScript[_id].m_NodeList[_Node].m_Start = _Start;
            m_pGraphicScript[_id].m_NodeList[_Node].m_Length = _Length;
            m_pGraphicScript[_id].m_NodeList[_Node].m_DrawId = _DrawId;
        }
        /// <summary>
        /// Camera-node detection flag; another node type in the slot makes the cast throw.
        /// </summary>
        public void AddKeysCamera3DNode(int _id, int _Node, bool _Detec)
        {
            if (m_pGraphicScript[_id].m_NodeList[_Node] == null)
            {
                m_pGraphicScript[_id].m_NodeList[_Node] = new NodeGS_Camera_3D();
            }
            NodeGS_Camera_3D nNode = (NodeGS_Camera_3D)m_pGraphicScript[_id].m_NodeList[_Node];
            nNode.m_bDetec = _Detec;
        }
        // End of Node Defin //

        // start of Key Definit //
        public void AddKeysFrame(int _id, int _Node, int _Time, int _Frame)
        {
            // Unlike the other key methods, this one casts the node to NodeGS_Frame first, so
            // frame keys need a frame node. The KeyBase for _Time is added if missing and then
            // fetched back, so KeyTemp is the stored instance.
            NodeGS_Frame nNode = (NodeGS_Frame)m_pGraphicScript[_id].m_NodeList[_Node];
            KeyBase KeyTemp;
            if (nNode.m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            // The frame key is built once per time, and later calls for the same node and time
            // replace its frame number.
            if (KeyTemp.m_KeyFrame == null)
            {
                KeyTemp.m_KeyFrame = new Key_Frame(_Frame);
            }
            KeyTemp.m_KeyFrame.m_Frame = _Frame;

        }

        /// <summary>
        /// Keys of every kind for the same node and time share one KeyBase, so a position and a
        /// rotation at time 10 sit on the same entry. All four position values are overwritten on
        /// each call.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, int _x, int _y, int _xT, int _yT)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyPosition == null)
            {
                KeyTemp.m_KeyPosition = new Key_Position(_x, _y);
            }
            KeyTemp.m_KeyPosition.m_X = _x;
            KeyTemp.m_KeyPosition.m_Y = _y;
            KeyTemp.m_KeyPosition.m_xTrans = _xT;
            KeyTemp.m_KeyPosition.m_yTrans = _yT;
        }

        /// <summary>
        /// Float form with the same get-or-create steps; the Z fields of an existing key are left
        /// as they were.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, float _x, float _y, float _xT, float _yT)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyPosition == null)
            {
                KeyTemp.m_KeyPosition = new Key_Position(_x, _y);
            }
            KeyTemp.m_KeyPosition.m_X = _x;
            KeyTemp.m_KeyPosition.m_Y = _y;
            KeyTemp.m_KeyPosition.m_xTrans = _xT;
            KeyTemp.m_KeyPosition.m_yTrans = _yT;
        }
        /// <summary>
        /// 3D form that also sets Z and _zT. A new key is built with the three-value constructor.
        /// </summary>
        public void AddKeysPosition(int _id, int _Node, int _Time, float _x, float _y, float _z, float _xT, float _yT, float _zT)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyPosition == null)
            {
                KeyTemp.m_KeyPosition = new Key_Position(_x, _y, _z);
            }
            KeyTemp.m_KeyPosition.m_X = _x;
            KeyTemp.m_KeyPosition.m_Y = _y;
            KeyTemp.m_KeyPosition.m_Z = _z;
            KeyTemp.m_KeyPosition.m_xTrans = _xT;
            KeyTemp.m_KeyPosition.m_yTrans = _yT;
            KeyTemp.m_KeyPosition.m_zTrans = _zT;
        }

        /// <summary>
        /// Stores one angle and its _AngleTrans per time; a repeated call for the same node and
        /// time overwrites both.
        /// </summary>
        public void AddKeysRotation(int _id, int _Node, int _Time, float _angle, float _AngleTrans)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyRotation == null)
            {
                KeyTemp.m_KeyRotation = new Key_Rotation(_angle);
            }
            KeyTemp.m_KeyRotation.m_Angle = _angle;
            KeyTemp.m_KeyRotation.m_AngleTrans = _AngleTrans;
        }

        /// <summary>
        /// 2D scale; the Z fields of an existing key are left as they were.
        /// </summary>
        public void AddKeysScale(int _id, int _Node, int _Time, float _ScaleX, float _ScaleY, float _ScaleXT, float _ScaleYT)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyScale == null)
            {
                KeyTemp.m_KeyScale = new Key_Scale(_ScaleX, _ScaleY);
            }
            KeyTemp.m_KeyScale.m_ScaleX = _ScaleX;
            KeyTemp.m_KeyScale.m_ScaleY = _ScaleY;
            KeyTemp.m_KeyScale.m_ScaleXTrans = _ScaleXT;
            KeyTemp.m_KeyScale.m_ScaleYTrans = _ScaleYT;
        }

        /// <summary>
        /// 3D scale; a new key is built with the three-value constructor and all six values are
        /// then written.
        /// </summary>
        public void AddKeysScale(int _id, int _Node, int _Time, float _ScaleX, float _ScaleY, float _ScaleZ, float _ScaleXT, float _ScaleYT, float _ScaleZT)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyScale == null)
            {
                KeyTemp.m_KeyScale = new Key_Scale(_ScaleX, _ScaleY, _ScaleZ);
            }
            KeyTemp.m_KeyScale.m_ScaleX = _ScaleX;
            KeyTemp.m_KeyScale.m_ScaleY = _ScaleY;
            KeyTemp.m_KeyScale.m_ScaleZ = _ScaleZ;
            KeyTemp.m_KeyScale.m_ScaleXTrans = _ScaleXT;
            KeyTemp.m_KeyScale.m_ScaleYTrans = _ScaleYT;
            KeyTemp.m_KeyScale.m_ScaleZTrans = _ScaleZT;
        }

        /// <summary>
        /// Alpha and _AlphaTrans are stored as given integers, with no clamping, and overwrite any
        /// earlier key at the same time.
        /// </summary>
        public void AddKeysAlpha(int _id, int _Node, int _Time, int _Alpha, int _AlphaTrans)
        {
            KeyBase KeyTemp;
            if (m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp) == false)
            {
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.Add(_Time, new KeyBase());
                m_pGraphicScript[_id].m_NodeList[_Node].m_KeyBase.TryGetValue(_Time, out KeyTemp);
            }
            if (KeyTemp.m_KeyAlpha == null)
            {
                KeyTemp.m_KeyAlpha = new Key_Alpha(_Alpha);
            }
            KeyTemp.m_KeyAlpha.m_Alpha = _Alpha;
            KeyTemp.m_KeyAlpha.m_AlphaTrans = _AlphaTrans;
        }
        #endregion

    }









}
