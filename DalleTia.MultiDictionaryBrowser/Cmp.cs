/*
 * Decides whether two dictionary entries are the same entry. Which fields count depends on the
 * language pair string, on the side being compared and on the about flag. CompareEntry requires
 * equal LanguagePair values, then compares Source (source true) and Target (source false) through
 * CompareEntryLanguage, which passes inflections on to CompareEntryInflections. At every level two
 * nulls match and a single null fails.
 */
using System;

namespace DalleTia.MultiDictionaryBrowser
{
	public class Cmp
	{
		/// <summary>
		/// Null and empty count as equal: CompareString(null, "") is true, CompareString("a", null)
		/// is false, and two non-empty strings use ordinal ==.
		/// </summary>
		public static bool CompareString(string s1, string s2)
		{
			if (!string.IsNullOrEmpty(s1) && !string.IsNullOrEmpty(s2))
			{
				return s1 == s2;
			}
			else if (string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s2))
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// For Japanese-to-Chinese pairs the source side always compares Plural and compares
		/// Singular only without about, while the target compares Singular only without about.
		/// Chinese-to-Japanese sources always compare Singular, and targets do so unless about is
		/// set. Every other pair compares BaseForm alone.
		/// </summary>
		private static bool CompareEntryInflections(EntryInflections c1, EntryInflections c2, String langPair, bool source, bool about)
		{
			if (c1 != null && c2 != null)
			{
				if (langPair == "Japanese to ChineseS" || langPair == "Japanese to ChineseT")
				{
					if (source)
					{
						if (!about && !Cmp.CompareString(c1.Singular, c2.Singular))
						{
							return false;
						}
						else if (!Cmp.CompareString(c1.Plural, c2.Plural))
						{
							return false;
						}
					}
					else
					{
						if (!about && !Cmp.CompareString(c1.Singular, c2.Singular))
						{
							return false;
						}
					}
				}
				else if (langPair == "ChineseS to Japanese" || langPair == "ChineseT to Japanese")
				{
					if (source)
					{
						if (!Cmp.CompareString(c1.Singular, c2.Singular))
						{
							return false;
						}
					}
					else
					{
						if (!about && !Cmp.CompareString(c1.Singular, c2.Singular))
						{
							return false;
						}
					}
				}
				else
				{
					if (!Cmp.CompareString(c1.BaseForm, c2.BaseForm))
					{
						return false;
					}
				}
			}
			else if (c1 == null && c2 == null)
			{
				return true;
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// On the source side, POS and inflections are compared in every branch except the
		/// four-pair group, which compares only Singular on both sides. On the target side, at most
		/// the inflections are compared, and with about set not even those.
		/// </summary>
		private static bool CompareEntryLanguage(EntryLanguage c1, EntryLanguage c2, String langPair, bool source, bool about)
		{
			if (c1 != null && c2 != null)
			{
				if (langPair == "Japanese to ChineseS" || langPair == "Japanese to ChineseT")
				{
					if (source)
					{
						if (!Cmp.CompareString(c1.Pos, c2.Pos))
						{
							return false;
						}
						if (!Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
						{
							return false;
						}
					}
					else
					{
						if (!about && !Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
						{
							return false;
						}
					}
				}
				else if (langPair == "ChineseS to Japanese" || langPair == "ChineseT to Japanese")
				{
					if (source)
					{
						if (!Cmp.CompareString(c1.Pos, c2.Pos))
						{
							return false;
						}
						if (!Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
						{
							return false;
						}
					}
					else
					{
						if (!about && !Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
						{
							return false;
						}
					}
				}
				else if (langPair == "English to Russian" || langPair == "Russian to English" || langPair == "Japanese to Korean" || langPair == "Korean to Japanese")
				{
					// A side without Inflections counts as an empty singular.
					if (!Cmp.CompareString(c1.Inflections?.Singular, c2.Inflections?.Singular))
					{
						return false;
					}
				}
				else
				{
					// For any other pair, the first element of the split pair picks the rule:
					// English-first sources add InflectionPattern without about.
					string[] array = DalleTia.StringUtils.StrUtil.SplitLanguagePair(langPair);
					if (array[0] == "English")
					{
						if (source)
						{
							if (!Cmp.CompareString(c1.Pos, c2.Pos))
							{
								return false;
							}
							if (!Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
							{
								return false;
							}
							if (!about && !Cmp.CompareString(c1.InflectionPattern, c2.InflectionPattern))
							{
								return false;
							}
						}
						else
						{
							if (!about && !Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
							{
								return false;
							}
						}
					}
					else
					{
						if (source)
						{
							if (!Cmp.CompareString(c1.Pos, c2.Pos))
							{
								return false;
							}
							if (!Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
							{
								return false;
							}
							if (!about && !Cmp.CompareString(c1.InflectionPattern, c2.InflectionPattern))
							{
								return false;
							}
							// Gender is checked only for sources whose split pair does not start
							// with English, and only when about is false.
							if (!about && !Cmp.CompareString(c1.Gender, c2.Gender))
							{
								return false;
							}
						}
						else
						{
							if (!about && !Cmp.CompareEntryInflections(c1.Inflections, c2.Inflections, langPair, source, about))
							{
								return false;
							}
						}
					}
				}
			}
			else if (c1 == null && c2 == null)
			{
				return true;
			}
			else
			{
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Entries with different LanguagePair strings never match; otherwise the source side is
		/// checked before the target.
		/// </summary>
		public static bool CompareEntry(Entry c1, Entry c2, bool about)
		{
			if (c1 != null && c2 != null)
			{
				if (c1.LanguagePair != c2.LanguagePair)
				{
					return false;
				}
				// c1's pair serves as the rule selector; the check above makes it equal to c2's.
				if (!Cmp.CompareEntryLanguage(c1.Source, c2.Source, c1.LanguagePair, true, about))
				{
					return false;
				}
				if (!Cmp.CompareEntryLanguage(c1.Target, c2.Target, c1.LanguagePair, false, about))
				{
					return false;
				}
			}
			else if (c1 == null && c2 == null)
			{
				return true;
			}
			else
			{
				return false;
			}
			return true;
		}
	}
}
