/*
 * Stores time/value keys and turns a time into a value by linear interpolation between the keys on
 * either side of it, truncated to int. GetValueFromTime reads m_ValueList in order and stops at
 * the first later key, so the list has to be sorted by ascending m_Time.
 */
using System.Collections.Generic;

namespace EDITOR
{
	public class TIME_Data
	{
		public int m_Time = -1;
		public int m_Value = -1;

		public TIME_Data( int _index, int _time, int _value )
		{
			m_Time = _time;
			m_Value = _value;
		}
	}

	public class TIME_Data_Controller
	{
		public List<TIME_Data> m_ValueList;

		public TIME_Data_Controller()
		{
			m_ValueList = new List<TIME_Data>();
		}

		public int GetValueFromTime( int _Time )
		{
			int nRet = 0;
			TIME_Data pLess = null;
			TIME_Data pMore = null;
			foreach (TIME_Data pTime in m_ValueList)
			{
				if (pTime.m_Time == _Time)
					return pTime.m_Value;

				if (pTime.m_Time > _Time)
				{
					pMore = pTime;
					break;
				}
				pLess = pTime;
			}
			// An empty list, or a time before the first key, returns 0.
			if (pLess == null)
				return 0;
			// Past the last key, both ends are the same key, so fDiff is 0 and the last value is
			// returned.
			if (pMore == null)
				pMore = pLess;

			// we must be less, more	
			// difference
			float fDiff;
			float fDiffStep;
			float temp;
			fDiff = pMore.m_Time - pLess.m_Time;
			if (fDiff == 0)
				return pLess.m_Value;
			_Time = _Time - pLess.m_Time;
			fDiffStep = pMore.m_Value - pLess.m_Value;
			// Keys (0,10) and (10,30) at time 5 give fDiff 10 and a step of 20 / 10 * 5 = 10, so
			// 20 is returned.
			fDiffStep = fDiffStep / fDiff * _Time;

			nRet = (int)fDiffStep + pLess.m_Value;

			return nRet;
		}
	}




}
