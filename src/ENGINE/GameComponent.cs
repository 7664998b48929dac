/*
 * Describes a scoreboard layout. ScoreBoardData keeps a list of ScoreBoardElement entries, and
 * each entry holds a SCORETYPE to show, an id, a platform value and a screen position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace ENGINE
{
	public class ScoreBoardElement
	{
		public int m_IdItem = 0;
		/// <summary>
		/// Defaults to 7; the constructor that takes parameters sets it from _plat.
		/// </summary>
		public int m_bitPlatform = 7;
		public ScoreBoardData.SCORETYPE m_ScoreType;
		public int m_X;
		public int m_Y;
		/// <summary>
		/// A default element shows nothing (NONE) and sits at (512, 64).
		/// </summary>
		public ScoreBoardElement()
		{
			m_ScoreType = ScoreBoardData.SCORETYPE.NONE;
			m_X = 512;
            m_Y = 64;
		}
		public ScoreBoardElement(int _id, ScoreBoardData.SCORETYPE _Type, int _plat, int _x, int _y)
		{
			m_IdItem = _id;
			m_ScoreType = _Type;
			m_bitPlatform = _plat;
			m_X = _x;
			m_Y = _y;
		}
	}

	public class ScoreBoardData
	{
		public enum SCORETYPE
		{
			NONE,
			PLAYER_1_LEVEL,
			PLAYER_2_LEVEL,
			PLAYER_3_LEVEL,
			PLAYER_4_LEVEL,
			PLAYER_1_GAME,
			PLAYER_2_GAME,
			PLAYER_3_GAME,
			PLAYER_4_GAME,
			TIME,
			PLAYER_SCORE,
			PLAYER_LIVES,
			LOST_MINER,
			MAX
		}

		/// <summary>
		/// Elements keep the order they are added in, and nothing here checks for duplicate ids.
		/// </summary>
		public List<ScoreBoardElement> m_ElementList;
		public ScoreBoardData()
		{
			m_ElementList = new List<ScoreBoardElement>();
		}
	}	
}//namespace
