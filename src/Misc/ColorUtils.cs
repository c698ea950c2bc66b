using System;
using UnityEngine;

namespace Misc
{
	public class ColorUtils
	{
		/// <summary>
		/// Get a color object from an hexadecimal string
		/// </summary>
		/// <returns>Corresponding Unity Color.</returns>
		/// <param name="value">Hexadecimal string XXXXXX, #XXXXXX; 0xXXXXXX; RRGGBBAA (alpha optional)</param>
		public static Color ColorFromHex(string value)
		{
			// Basic sanitizing: see if a hash or 0x is at the beginning
			if (value.StartsWith("#"))
			{
				// "#" is stripped before "0x", so "#0xFF8000" loses both.
				value = value.Substring(1);
			}
			if (value.StartsWith("0x"))
			{
				value = value.Substring(2);
			}
			// After stripping prefixes, only 6 or 8 characters are accepted; other lengths throw.
			if (value.Length != 6 && value.Length != 8)
			{
				throw new Exception(string.Format("{0} is not a valid color string.", value));
			}
			// Alpha will be 1 by default
			byte a = 255;
			// HexNumber parsing throws on non-hex digits. "FF8000" gives r 255, g 128, b 0, a 255
			// → (1, 0.502, 0, 1).
			var r = byte.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
			var g = byte.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
			var b = byte.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
			if (value.Length == 8)
			{
				a = byte.Parse(value.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
			}
			return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
		}
	}
}
