/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace TheGame
{
	public class RawData_PlayerStats
	{
		public RawData_PlayerStats()
		{
		}
	}
}
