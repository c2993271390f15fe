// Stand-in for the ArabicSupport plug-in, which no package registry serves. Fix puts the text
// into visual (left-to-right) order by reversing it; it does no glyph shaping.
using System;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string text)
		{
			char[] chars = text.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
}
