/*
 * Static asset names used as shared settings: a sound subfolder and sound file, and three font
 * asset paths.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ENGINE
{
	public class GAME_DETAILS
	{
		public static string mg_sSoundSubFolder = "Shapes_Banks";
		public static string mg_sSoundFileName = "CoolShapesBanks.xap";		

		public static string mg_sFont_A_FileName = "Graphics/Fonts/Verdanab";
		public static string mg_sFont_B_FileName = "Graphics/Fonts/None";
		public static string mg_sFont_C_FileName = "Graphics/Fonts/None";

	}
}
