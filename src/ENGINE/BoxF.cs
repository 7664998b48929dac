/*
 * Stores a rectangle as its edge coordinates, built from a position and a size, and can turn its
 * top edge into a rotated line segment.
 */
using System;

namespace ENGINE
{
	public class BoxF
	{
		public float Top;
		public float Bottom;
		public float Left;
		public float Right;

		public BoxF(float _x, float _y, float _Width, float _Height)
		{
			Top = _y;
			Bottom = _y + _Height;
			Left = _x;
			Right = _x + _Width;
		}

		// Rotate the top line about the pivot point
		public void Rotate(float _fRot, float _x, float _y)
		{
			double rise;
			double run;

			run = Left - _x;
			rise = Top - _y;
			// Keep the original top offset, because Top is overwritten below before the right end
			// is rotated.
			double topRise = rise;

			float rot;
			double dist;

			rot = (float)Math.Atan2(rise, run) + _fRot;
			dist = Math.Sqrt(run * run + rise * rise);
			Left = (float)(Math.Cos(rot) * dist) + _x;
			Top = (float)(Math.Sin(rot) * dist) + _y;

			/////////////////////////////////

			rise = topRise;
			run = Right - _x;

			rot = (float)Math.Atan2(rise, run) + _fRot;
			dist = Math.Sqrt(run * run + rise * rise);
			Right = (float)(Math.Cos(rot) * dist) + _x;
			// After this, Left,Top and Right,Bottom are the two ends of the rotated top edge, not
			// box corners.
			Bottom = (float)(Math.Sin(rot) * dist) + _y;
		}
	}
}
