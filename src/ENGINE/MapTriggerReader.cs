/*
 * Content pipeline reader that rebuilds a MapTriggerRaw from a stream.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ENGINE
{
	public class MapTriggerReader : ContentTypeReader<MapTriggerRaw>
	{
		protected override MapTriggerRaw Read(ContentReader cr, MapTriggerRaw existingInstance)
		{
			// The leading byte is read first, and the constructor then reads the rest from the
			// same reader; existingInstance is ignored.
			byte nLayer = cr.ReadByte();//1 Byte
			MapTriggerRaw p = new MapTriggerRaw(nLayer,cr);
			return p;
		}
	}
}
