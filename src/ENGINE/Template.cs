/*
 * Declares an internal class with only an empty public constructor.
 */
using Microsoft.Xna.Framework;

namespace ENGINE
{
	class Template
	{
		public Template()
		{
		}
	}
}
