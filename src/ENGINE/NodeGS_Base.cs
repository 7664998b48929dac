using System;
using Microsoft.Xna.Framework.Graphics;
using TheGame;

namespace ENGINE
{
    /// <summary>
    /// Node of a graphics script; m_KeyBase is not created here, so every subclass constructor must
    /// create it before GetKey or GetOrCreateKey is used.
    /// </summary>
    public class NodeGS_Base
    {
        // Keys : either a key in the case of a placeHolder, or an index for the Display in the case of a real node
        // Note: we have a link because several node can be on the same index (eg one png frame and various text)
        public System.Collections.Generic.Dictionary<int, KeyBase>      m_KeyBase;
        // Type : This type
        public NODETYPE                                                 m_NodeType;
        // DrawID : for the base game this is 0, else is the Game ID
        public int                                                      m_DrawId;
        // Start : Start pos for the frame
        public int                                                      m_Start;
        // Length : length of the play when rendering
        public int                                                      m_Length;
        // Height : height of the play in the y dimension
        public int                                                      m_Height;
        // m_bLinkedNode : if true, then this node is the next on the same layer
        public bool                                                     m_bLinkedNode;
        public bool                                                     m_bMouseOver;

        public int m_OffSet = 1;
        public int m_Y = 16;
        public int m_X = 16;
        //Layers
        public int m_LinkNode = -1;     //Link this Node to this particular Node, So Multiple Node can be on a particular layer
        public bool m_bOutputNode = true;    //Is this the Output Node?
        public System.Collections.Generic.List<int> m_pLinkedNode = new System.Collections.Generic.List<int>();//Links to me

        public KeyBase GetKey(int _index)
        {
            KeyBase _KeyBase = null;
            m_KeyBase.TryGetValue(_index, out _KeyBase);
            return _KeyBase;
        }

        /// <summary>
        /// Always returns a non-null key: a missing index is added, and an index stored with a null
        /// value is swapped for a new key.
        /// </summary>
        public KeyBase GetOrCreateKey(int _index)
        {
            KeyBase _KeyBase = null;
            if (!m_KeyBase.TryGetValue(_index, out _KeyBase))
            {
                // The new key comes from the empty constructor, so its key members are null until
                // someone assigns them.
                m_KeyBase.Add(_index, new KeyBase());
                m_KeyBase.TryGetValue(_index, out _KeyBase);
            }

            if (_KeyBase == null)
            {
                m_KeyBase.Remove(_index);
                m_KeyBase.Add(_index, new KeyBase());
                m_KeyBase.TryGetValue(_index, out _KeyBase);
            }

            return _KeyBase;
        }

        public virtual void UpdateTransitions() { }

        public enum NODETYPE
        {
            NONE,
            FRAME,  // e.g. 1 png image
            EVENT,  // Anything that triggers a code event
            TEXT,
            SOUND,
            MAP,
            LINE,
            PARTICLE,
            ZONE,
            ANIMATION, //Full Animation
            GSCRIPT, // A Graphics file
            MODEL_3D,
            MAP_3D,
            SCRIPT_3D,
            PARTICLE_3D,
            SOUND_3D,
            CAMERA_3D,
            TYPE_MAX
        };
    }

    /// <summary>
    /// A 3D map node starts with an offset of 10 and a length of 100 instead of the base defaults.
    /// </summary>
    public class NodeGS_Map_3D : NodeGS_Base
    {
        public NodeGS_Map_3D()
        {
            m_KeyBase = new System.Collections.Generic.Dictionary<int, KeyBase>();
            m_NodeType = NODETYPE.MAP_3D;
            m_OffSet = 10;
            m_Length = 100;
        }
    }
}
