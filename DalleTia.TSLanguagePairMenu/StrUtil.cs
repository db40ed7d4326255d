using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalleTia.StringUtils
{
	/// <summary>
	/// String helpers shared by the applets.
	/// </summary>
	public class StrUtil
	{
		#region private Constants
		private const string c_languagePairSeparator = " to ";
		private const string c_ellipsis = "...";
		#endregion

		/// <summary>
		/// "English to French" gives { "English", "French" }; a text without " to " gives one part.
		/// </summary>
		public static string[] SplitLanguagePair(string pair)
		{
			return pair.Split(new string[] { c_languagePairSeparator }, StringSplitOptions.None);
		}

		/// <summary>
		/// Fits the text into width pixels drawn with the font: a text that is too wide is cut and
		/// ends with "...".
		/// </summary>
		public static string MakeUIString(Control control, string text, Font font, int width)
		{
			if (string.IsNullOrEmpty(text) || TextRenderer.MeasureText(text, font).Width <= width)
				return text;
			for (int length = text.Length - 1; length > 0; length--)
			{
				string cut = text.Substring(0, length) + c_ellipsis;
				if (TextRenderer.MeasureText(cut, font).Width <= width)
					return cut;
			}
			return c_ellipsis;
		}
	}
}
