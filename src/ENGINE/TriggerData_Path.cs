/*
 * Loads a path trigger. After the shared trigger fields, it reads a 16-bit node count, then that
 * many nodes of three 16-bit values each (X, Y and properties) into m_NodeList.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace ENGINE
{
    public class TriggerData_Path : TriggerData_Base
    {

        public TriggerData_Path()
        {
            SetTriggerType(TRIGGER_TYPES.PATH);
            Init_Base();

            // The list is created here because LoadGameData clears and refills it.
            m_NodeList = new List<PathNodeData>();
        }

        public class PathNodeData
        {
            int m_X;
            int m_Y;
            int m_Properties;

            public PathNodeData() { }

            public PathNodeData(int _x, int _y, int _Prop)
            {
                SetX(_x); SetY(_y); m_Properties = _Prop;
            }

            public int GetX() { return m_X; }
            public void SetX(int _X) { m_X = _X; }


            public int GetY() { return m_Y; }
            public void SetY(int _Y) { m_Y = _Y; }

            /// <summary>
            /// Reads X, Y and properties in that order, one 16-bit value each.
            /// </summary>
            public void LoadGameData(MapTriggerRaw _br)
            {
                m_X = _br.ReadUInt16();
                m_Y = _br.ReadUInt16();
                m_Properties = _br.ReadUInt16();
            }

        }
        public System.Collections.Generic.List<PathNodeData> m_NodeList;


        public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
        {
            LoadGameDataBase(_br, _LinkOffSet);

            int _pCount = _br.ReadUInt16();
            // Clearing first means a second load replaces the nodes; a count of 0 leaves the list
            // empty.
            m_NodeList.Clear();
            for (int xx = 0; xx < _pCount; xx++)
            {
                PathNodeData _Node = new PathNodeData();
                _Node.LoadGameData(_br);
                m_NodeList.Add(_Node);
            }


        }


    }
}
