/*
 * Describes the route an alien follows as a path type, a direction, an ordered list of nodes and a
 * position index into that list. Each node holds a command code and two values; the builders here
 * put an X in the first value and a Y in the second. A path is built either by the constructors
 * and Add methods, or by LoadGameData, which reads the type, the direction, a node count and then
 * three 16-bit values per node from map trigger data.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using System.Collections.Generic;

using TheGame;

namespace ENGINE
{
    /// <summary>
    /// One path step; how its two data values are read depends on m_Command.
    /// </summary>
    public class AlienPathNode
    {
        public int m_Command;
        public int m_Data1;
        public int m_Data2;

        public AlienPathNode()
        {

        }

        public AlienPathNode(int _Command, int _Data1, int _Data2)
        {
            m_Command = _Command;
            m_Data1 = _Data1;
            m_Data2 = _Data2;
        }

        /// <summary>
        /// Reads the three fields in declared order as unsigned 16-bit values, so loaded values lie
        /// in 0 to 65535 and map data cannot supply a negative coordinate.
        /// </summary>
        public void LoadGameData(MapTriggerRaw _br)
        {
            m_Command = _br.ReadUInt16();
            m_Data1 = _br.ReadUInt16();
            m_Data2 = _br.ReadUInt16();
        }
    };

    public class AlienPathData
    {

        public ALIENPATHTYPE m_PathType;
        public int m_Dir;

        public List<AlienPathNode> m_PathNodeList;
        /// <summary>
        /// Index into m_PathNodeList; it is 0 after any constructor, because the constructors that
        /// don't set it leave it at the int default.
        /// </summary>
        public int m_PathPosition;

        public AlienPathData()
        {
            m_PathType = ALIENPATHTYPE.APT_NONE;
            m_PathNodeList = new List<AlienPathNode>();
            m_PathPosition = 0;
        }

        public AlienPathData(int _Left, int _Right, int _Y)
        {
            m_PathType = ALIENPATHTYPE.APT_LEFTRIGHT;
            m_PathNodeList = new List<AlienPathNode>();

            m_PathNodeList.Add(new AlienPathNode(1, _Left, _Y));
            m_PathNodeList.Add(new AlienPathNode(2, _Right, _Y));
        }

        public AlienPathData(int _Left, int _Y)
        {
            m_PathType = ALIENPATHTYPE.APT_LEFTRIGHT;
            m_PathNodeList = new List<AlienPathNode>();

            m_PathNodeList.Add(new AlienPathNode(1, _Left, _Y));
        }
        /// <summary>
        /// The end point is always added before the start point, and the sign of StartY - EndY
        /// picks the command codes. From (0,10) to (32,40), 10 - 40 = -30 is below zero, which
        /// gives commands 5 then 4. An equal or falling Y, such as (0,40) to (32,10), gives 6 then
        /// 3.
        /// </summary>
        public void AddRightSlope(int _StartX, int _StartY, int _EndX, int _EndY)
        {
            if ((_StartY - _EndY) < 0)
            {
                m_PathNodeList.Add(new AlienPathNode(5, _EndX, _EndY));       // Dn Slope R
                m_PathNodeList.Add(new AlienPathNode(4, _StartX, _StartY));   // Up Slope L
            }
            else
            {
                m_PathNodeList.Add(new AlienPathNode(6, _EndX, _EndY));    // DS-L
                m_PathNodeList.Add(new AlienPathNode(3, _StartX, _StartY));   // DS-R
            }
        }

        public void AddLeftRight(int _Left, int _Right, int _Y)
        {
            m_PathNodeList.Add(new AlienPathNode(1, _Left, _Y));
            m_PathNodeList.Add(new AlienPathNode(2, _Right, _Y));
        }

        public void AddData(ALIEN_PATHNODE _Command, int _Data1, int _Data2)
        {
            m_PathNodeList.Add(new AlienPathNode((int)_Command, _Data1, _Data2));
        }

        /// <summary>
        /// Clear drops any nodes a constructor added, so the loaded list replaces them.
        /// m_PathPosition is not reset here. A count of 0 leaves the list empty.
        /// </summary>
        public void LoadGameData(MapTriggerRaw _br)
        {
            m_PathType = (ALIENPATHTYPE)_br.ReadUInt16();
            m_Dir = _br.ReadUInt16();
            int nNodeCount = _br.ReadUInt16();
            m_PathNodeList.Clear();
            for (int i = 0; i < nNodeCount; i++)
            {
                AlienPathNode pData = new AlienPathNode();

                pData.LoadGameData(_br);
                m_PathNodeList.Add(pData);

            }
        }

    };
}
