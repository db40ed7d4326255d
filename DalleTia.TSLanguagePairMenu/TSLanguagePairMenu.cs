namespace DalleTia.TSLanguagePairMenu
{
	/// <summary>
	/// Defaults of the language-pair menu.
	/// </summary>
	public class TSLanguagePairMenu
	{
		/// <summary>
		/// The pair an applet starts with before the user picks one.
		/// </summary>
		public const string DEFAULTLANGUAGEPAIR = "English to Japanese";
	}
}
