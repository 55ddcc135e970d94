/*
 * Holds shared opaque colors as mutable static fields, so reassigning one changes it for every
 * reader.
 */
using BraveTo.SunBurn.Framework.Primitives;
using Color = BraveTo.SunBurn.Framework.Primitives.Color;

namespace GameLibrary
{
	public class Colors
	{
		public static Color OrangeRed = new Color(255, 72, 0, 255);
		public static Color Gray = new Color(128, 128, 128, 255);
	}
}
