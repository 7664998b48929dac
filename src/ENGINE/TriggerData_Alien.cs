/*
 * Holds an alien trigger's settings loaded from map data and walks its looping list of path nodes.
 * The node index m_AlienPath.m_PathPosition is shared by every path method. SetNextPathNode
 * advances it and wraps it to 0, GetNextCommand and JumpToNextPathNodeOfType move it, and
 * CheckNextCommand and the data getters only read it. CreateScript spawns a separate script runner
 * item whose parent is this trigger.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

using ENGINE;
using MATH_LIB;

namespace ENGINE
{
    public class TriggerData_Alien : TriggerData_Pathed {

		public int m_AlienType;
		public int m_SpeedIndex = 3;

		public AlienPathData m_AlienPath;
		public AlienPathData m_AlienPath_Right;
		public float m_CurrentSpeed = 2.0f;

		public int m_GScriptId = -1;
		public int m_StageId = -1;


		public TriggerData_Alien()
		{
			this.SetTriggerType(TRIGGER_TYPES.ALIEN);
			m_AlienPath = new AlienPathData();
			this.Init_Base();
		}

		public GameCode GetGameCode()
		{
			return TheGame.Game1.m_gGameBase.GetGameCode();
		}

		/// <summary>
		/// Registers the runner with SetItem before calling its Init, and returns the id that
		/// SetItem gave it.
		/// </summary>
		public int CreateScript(TheGame.GRAPHICSSTAGE _GScriptI, float _x, float _y)
		{
			int rID = -1;
			GScripRunner pGraph = new GScripRunner();
			if (pGraph != null)
			{
				pGraph.SetUpNewAlien(2, _x, _y);
				pGraph.SetTriggerBase();
				pGraph.m_BaseMap = 0;
				pGraph.m_ParentID = GetBaseItemId();

				pGraph.m_xStart = _x;
				pGraph.m_yStart = _y;
				pGraph.m_GScriptId = (int)_GScriptI;

				rID = TheGame.Game1.m_gGameBase.GetGameCode().SetItem(pGraph);

				pGraph.Init();
			}
			return rID;
		}

		/// <summary>
		/// Checks the current node first, then advances up to Count times. On a match the position
		/// is left on the matching node. On no match the position has wrapped back to where it
		/// started, and an empty list returns false at once.
		/// </summary>
		public bool JumpToNextPathNodeOfType(int _Command)
		{
			for (int a = 0; a < m_AlienPath.m_PathNodeList.Count; a++)
			{
				if (m_AlienPath.m_PathNodeList[m_AlienPath.m_PathPosition].m_Command == _Command)
				{
					return true;
				}
				SetNextPathNode();
			}
			return false;
		}
		/// <summary>
		/// Returns 0 for an empty path instead of indexing into it.
		/// </summary>
		public int GetCurrentData1()
		{
			if (m_AlienPath.m_PathNodeList.Count == 0)
			{
				return 0;
			}
			return m_AlienPath.m_PathNodeList[m_AlienPath.m_PathPosition].m_Data1;
		}
		public int GetCurrentData2()
		{
			if (m_AlienPath.m_PathNodeList.Count == 0)
			{
				return 0;
			}
			return m_AlienPath.m_PathNodeList[m_AlienPath.m_PathPosition].m_Data1;
		}
		/// <summary>
		/// Advances before reading, so the current node's command is skipped. The path list must
		/// not be empty.
		/// </summary>
		public int GetNextCommand()
		{
			SetNextPathNode();
			return m_AlienPath.m_PathNodeList[m_AlienPath.m_PathPosition].m_Command;
		}
		/// <summary>
		/// Peeks at the next command without moving the position; from the last of 3 nodes
		/// (position 2) it reads node 0.
		/// </summary>
		public int CheckNextCommand()
		{
			int my_count = m_AlienPath.m_PathPosition;
			if(++my_count >= m_AlienPath.m_PathNodeList.Count) 
			{
				my_count = 0;
			}
			return m_AlienPath.m_PathNodeList[my_count].m_Command;
		}
		public void SetNextPathNode()
		{
			if (++m_AlienPath.m_PathPosition >= m_AlienPath.m_PathNodeList.Count)
			{
				m_AlienPath.m_PathPosition = 0;
			}
		}
		/// <summary>
		/// The read order must match the map data: base fields first, then alien type, speed index,
		/// script id and stage id as 16-bit values, then the path. A new AlienPathData replaces the
		/// previous one.
		/// </summary>
		public override void LoadGameData(MapTriggerRaw _br, int _LinkOffSet)
		{
			LoadGameDataBase(_br, _LinkOffSet);
			m_AlienType = _br.ReadUInt16();
			m_SpeedIndex = _br.ReadUInt16();
			m_GScriptId = _br.ReadUInt16();
			m_StageId = _br.ReadUInt16();
			m_AlienPath = new AlienPathData();
			m_AlienPath.LoadGameData(_br);
		}
	}
}
