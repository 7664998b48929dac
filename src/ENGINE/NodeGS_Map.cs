/*
 * Node of type MAP with an empty key dictionary and a length of 100.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace ENGINE
{
    public class NodeGS_Map : NodeGS_Frame
    {
        public NodeGS_Map()
        {
            m_NodeType = NODETYPE.MAP;

            m_KeyBase = new Dictionary<int, KeyBase>();

            m_Length = 100;
        }
    }
}
