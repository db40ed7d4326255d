/*
 * Builds and maintains a language-pair picker in a ToolStripDropDownButton, where each pair is a
 * string of the form "Source to Target". A constructor loads the pair list, either from a filter
 * object or from the helper, and reads the flag that chooses one of two language orderings.
 * SetupPairMenu then fills the drop-down, either as a flat sorted list or as a two-level cascade
 * with source items above target sub-items, optionally with a "no translation" entry. Clicks come
 * back through ClickedLanguagePair, which rebuilds the full pair and hands it to
 * SetCurrentLanguagePair. That method refreshes the check marks, the current/reverse shortcut
 * items, the button's icon and its tooltip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using SolviDex;
using FILTERLANGUAGESLib;

namespace DalleTia.TSLanguagePairMenu
{
	public class TSLanguagePairMenuClass
	{
		#region private Constants
		/// <summary>
		/// Separator inside pair strings; splitting, reversing and rebuilding cascade clicks all
		/// depend on this exact text, spaces included.
		/// </summary>
		private const string c_languagePairSeparator = " to ";
		#endregion

		#region private Data Members
		private ResourceManager m_resMgr = null;
		private XlateHelper m_helper = null;
		/// <summary>
		/// Starts as an empty array so the Length tests in setup still work when a constructor
		/// leaves it unchanged after an exception.
		/// </summary>
		private Array m_pairs = new string[0];
		
		/// <summary>
		/// Ordering used when fExJFullSpec is 1: English first, then Japanese, then the rest. A
		/// language's index is its sort key, and an unlisted name sorts first with -1.
		/// </summary>
		private	string[] c_LangOrderExJ = new string[]
		{
			"English", "Japanese", "Arabic", "Chinese",
			"ChineseS", "ChineseT", "French", "German",
			"Italian", "Korean", "PigLatin", "Portuguese",
			"Russian", "Spanish"
		};

		/// <summary>
		/// Ordering used for any other fExJFullSpec value: Japanese first and English last; for
		/// example, French gets 5 here and 6 in the other table.
		/// </summary>
		private	string[] c_LangOrder = new string[]
		{
			"Japanese", "Arabic", "Chinese", "ChineseS",
			"ChineseT", "French", "German", "Italian",
			"Korean", "PigLatin", "Portuguese", "Russian",
			"Spanish", "English"
		};

		private ToolStripDropDownButton	m_pairButton = null;
		private ToolStripItemCollection	m_pairItems = null;
		private EventHandler			m_pairEH = null;
		private bool					m_pairShortcut = false;
		private string					m_curPair = null;
		/// <summary>
		/// Stays -1 until SetupPairMenu runs, so SetCurrentLanguagePair never touches the
		/// current/reverse slots before the menu exists.
		/// </summary>
		private int						m_cascadeCount = -1;
		private bool					m_addNoTrans = false;
		/// <summary>
		/// Index of the no-translation item in the top-level collection, as returned by Add; it
		/// stays -1 while no such item has been added.
		/// </summary>
		private int						m_noTransCommandIndex = -1;
		/// <summary>
		/// Selects which ordering table GetLangOrder uses; it keeps 1 when the filter call fails.
		/// </summary>
		private int						fExJFullSpec = 1;		// initial value: 1
		private bool					m_bSpeechRec = false;
		#endregion

		#region public Properties
		public Array Pairs
		{
			get { return m_pairs; }
			set { m_pairs = value; }
		}
		public string CurrentLanguagePair
		{
			get { return m_curPair; }
			set { SetCurrentLanguagePair(value); }
		}
		public bool SpeechRec
		{
			get { return m_bSpeechRec; }
			set { SetSpeechRec(value); }
		}
		#endregion

		public TSLanguagePairMenuClass(XlateHelper helper)
			: this(helper, ALLOWCROSSENGINE.ALLOWCROSSENGINE_CROSS_IS_RELATED)
		{
		}

		public TSLanguagePairMenuClass(XlateHelper helper, ALLOWCROSSENGINE cross)
			: this(helper, cross, false)
		{
		}

		/// <summary>
		/// Pairs come straight from the helper when noneFilter is true. Otherwise the filter's list
		/// is used, with the helper as the fallback when the filter returns null. Any exception is
		/// swallowed, leaving m_pairs as the empty array and fExJFullSpec as 1.
		/// </summary>
		public TSLanguagePairMenuClass(XlateHelper helper, ALLOWCROSSENGINE cross, bool noneFilter)
		{
			m_helper = helper;
			object rv = null;
			fExJFullSpec = 1;
			try
			{
				FilterLanguagePair filter = new FilterLanguagePairClass();
				if (noneFilter)
				{
					rv = m_helper.GetAllLanguagePairs(cross);
				}
				else
				{
					rv = filter.GetFilteringLanguagePairs();
					if (rv == null)
						rv = m_helper.GetAllLanguagePairs(cross);
				}
				m_pairs = (Array)rv;
				fExJFullSpec = filter.IsExJFullSpec();
			}
			catch { }
		}

		/// <summary>
		/// Uses the same defaults as the two-argument overload, but also stores the
		/// speech-recognition flag and trims the loaded list before keeping it.
		/// </summary>
		public TSLanguagePairMenuClass(XlateHelper helper, bool speechRec)
		{
			ALLOWCROSSENGINE cross = ALLOWCROSSENGINE.ALLOWCROSSENGINE_CROSS_IS_RELATED;
			bool noneFilter = false;

			m_helper = helper;
			m_bSpeechRec = speechRec;

			object rv = null;
			fExJFullSpec = 1;
			try
			{
				FilterLanguagePair filter = new FilterLanguagePairClass();
				if (noneFilter)
				{
					rv = m_helper.GetAllLanguagePairs(cross);
				}
				else
				{
					rv = filter.GetFilteringLanguagePairs();
					if (rv == null)
						rv = m_helper.GetAllLanguagePairs(cross);
				}

				List<string> lst = new List<string> ();
				// A source of Italian, Korean, Portuguese or Russian is excluded from the
				// speech-recognition menu. Any failure in building the list leaves m_pairs empty,
				// and setup then builds a menu without pairs.
				foreach (string pair in (Array) rv)
				{
					if (!(pair.StartsWith("Italian") || pair.StartsWith("Korean") || pair.StartsWith("Portuguese") || pair.StartsWith("Russian")))
						lst.Add(pair);
				}
				m_pairs = lst.ToArray();
				fExJFullSpec = filter.IsExJFullSpec();
			}
			catch { }
		}

		#region Public Functions for TSLanguagePairMenu
		public void SetupPairMenu(ToolStripDropDownButton bt,
			EventHandler eh, bool shortcut, string curPair)
		{
			// A cascade count of 2 means any list longer than two pairs is shown as a cascade.
			SetupPairMenu(bt, eh, shortcut, curPair, 2);
		}
		public void SetupPairMenu(ToolStripDropDownButton bt,
			EventHandler eh, bool shortcut, string curPair, int cascadeCount)
		{
			// Adds no no-translation entry.
			SetupPairMenu(bt, eh, shortcut, curPair, cascadeCount, false, null);
		}
		/// <summary>
		/// The menu is cleared and rebuilt on each call. Cascade mode is chosen only when 0 &lt;
		/// cascadeCount &lt; pair count: with the default 2, five pairs cascade while two pairs
		/// stay flat.
		/// </summary>
		public void SetupPairMenu(ToolStripDropDownButton bt,
			EventHandler eh, bool shortcut, string curPair, int cascadeCount, bool addNoTrans, string noTransCommandName)
		{
			m_pairButton = bt;
			m_pairItems = bt.DropDownItems;
			m_pairEH = eh;
			m_pairShortcut = shortcut;
			m_cascadeCount = cascadeCount;
			m_addNoTrans = addNoTrans;
			m_pairItems.Clear();
			if (0 < m_cascadeCount && m_cascadeCount < m_pairs.Length)
			{
				foreach (string pair in m_pairs)
					AddCascadeLangMenu(pair);
				// add Cur Language Pair Reversely
				AddCurRevLanguagePair();
			}
			else
			{
				foreach (string pair in m_pairs)
					AddLangMenu(pair);
			}
			// No Trans
			{
				if (m_addNoTrans)
				{
					// add separator
					ToolStripSeparator item0 = new ToolStripSeparator();
					m_pairItems.Add(item0);
					// add no trans
					ToolStripMenuItem item = new ToolStripMenuItem();
					// A null or empty command name gives an item with empty text; its empty Tag is
					// what CheckCurrentLanguage looks for.
					item.Text = string.IsNullOrEmpty(noTransCommandName) ? "" : noTransCommandName;
					item.Tag = "";
					item.Checked = false;
					// Removing before adding keeps the item at exactly one subscription to the
					// handler.
					item.Click -= m_pairEH;
					item.Click += m_pairEH;
					m_noTransCommandIndex = m_pairItems.Add(item);
				}
				// Called even with no pairs so the check marks, icon and tooltip match curPair. It
				// does nothing when curPair equals the pair already stored, so a matching stored
				// pair is forgotten first and the rebuilt menu is refreshed.
				if (curPair == m_curPair)
					m_curPair = null;
				SetCurrentLanguagePair(curPair);
			}
		}

		/// <summary>
		/// Keeps the flat list sorted by source order, then by target order, by inserting before
		/// the first item that sorts later. For example, with English=0, Japanese=1 and French=6,
		/// adding "English to Japanese" (0,1) goes before an existing "English to French" (0,6). An
		/// already present pair is not added again, and its index is returned.
		/// </summary>
		private int AddLangMenu(string pair)
		{
			string[] parts = SplitLanguagePair(pair);
			string src = parts[0];
			string trg = parts[1];
			int srcOrder = this.GetLangOrder(src);
			int trgOrder = this.GetLangOrder(trg);

			bool find = false;
			int index = -1;
			for (int i = 0; i < m_pairItems.Count; i++)
			{
				// In flat mode every item's Tag is a full pair string; that holds only while the
				// list is being built, before the no-translation item exists.
				string lpair = (string)m_pairItems[i].Tag;
				parts = SplitLanguagePair(lpair);
				string lsrc = parts[0];
				string ltrg = parts[1];
				int lsrcOrder = this.GetLangOrder(lsrc);
				int ltrgOrder = this.GetLangOrder(ltrg);
				if (lsrcOrder == srcOrder && ltrgOrder == trgOrder)
				{
					find = true;
					index = i;
					break;
				}
				else if (lsrcOrder == srcOrder && ltrgOrder > trgOrder)
				{
					find = false;
					index = i;
					break;
				}
				else if (lsrcOrder > srcOrder)
				{
					find = false;
					index = i;
					break;
				}
			}
			if (!find)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Text = m_helper.GetUILanguagePair(pair,
					m_pairShortcut ? UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_SHORTCUT_REQUESTED : UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
				item.Tag = pair;
				item.Checked = false;
				item.Click -= m_pairEH;
				item.Click += m_pairEH;
				if (index == -1)
					index = m_pairItems.Add(item);
				else
					m_pairItems.Insert(index, item);
			}
			return index;
		}
		/// <summary>
		/// Finds or creates the top-level item for the source language, then places the target
		/// under it; only the target sub-item gets the click handler.
		/// </summary>
		private void AddCascadeLangMenu(string pair)
		{
			string[] parts = SplitLanguagePair(pair);
			int indexInSrc = AddCascadeSrcMenu(parts[0]);
			AddCascadeTrgMenu(indexInSrc, parts[1]);
		}
		/// <summary>
		/// Same sorted insertion as AddLangMenu, keyed on the source language alone; source items
		/// carry the bare language name as Tag.
		/// </summary>
		private int AddCascadeSrcMenu(string src)
		{
			bool find = false;
			int index = -1;
			int srcOrder = this.GetLangOrder(src);
			for (int i = 0; i < m_pairItems.Count; i++)
			{
				string lsrc = (string)m_pairItems[i].Tag;
				int lsrcOrder = this.GetLangOrder(lsrc);
				if (lsrcOrder == srcOrder)
				{
					find = true;
					index = i;
					break;
				}
				else if (lsrcOrder > srcOrder)
				{
					find = false;
					index = i;
					break;
				}
			}
			if (!find)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Text = m_helper.GetUILanguageName(src,
					UILANGUAGETYPE.UILANGUAGETYPE_SOURCE,
					m_pairShortcut ? UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_SHORTCUT_REQUESTED : UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
				item.Checked = false;
				item.Tag = src;
				if (index == -1)
					index = m_pairItems.Add(item);
				else
					m_pairItems.Insert(index, item);
			}
			return index;
		}
		/// <summary>
		/// Sorted insertion among the sub-items of the source item at srcIndex, so srcIndex must be
		/// the index returned by AddCascadeSrcMenu.
		/// </summary>
		private int AddCascadeTrgMenu(int srcIndex, string trg)
		{
			bool find = false;
			int index = -1;
			ToolStripMenuItem item = (ToolStripMenuItem)m_pairItems[srcIndex];
			int trgOrder = this.GetLangOrder(trg);
			for (int i = 0; i < item.DropDownItems.Count; i++)
			{
				string ltrg = (string)item.DropDownItems[i].Tag;
				int ltrgOrder = this.GetLangOrder(ltrg);
				if (ltrgOrder == trgOrder)
				{
					find = true;
					index = i;
					break;
				}
				else if (ltrgOrder > trgOrder)
				{
					find = false;
					index = i;
					break;
				}
			}
			if (!find)
			{
				ToolStripMenuItem subItem = new ToolStripMenuItem();
				subItem.Text = m_helper.GetUILanguageName(trg,
					UILANGUAGETYPE.UILANGUAGETYPE_TARGET,
					m_pairShortcut ? UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_SHORTCUT_REQUESTED : UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
				subItem.Tag = trg;
				subItem.Checked = false;
				subItem.Click -= m_pairEH;
				subItem.Click += m_pairEH;
				if (index == -1)
					index = item.DropDownItems.Add(subItem);
				else
					item.DropDownItems.Insert(index, subItem);
			}
			return index;
		}

		/// <summary>
		/// Returns the position of lang in the active ordering table, compared exactly and
		/// case-sensitively, or -1 when it is absent or null.
		/// </summary>
		public int GetLangOrder(string lang)
		{
			if (fExJFullSpec == 1)
			{
				// English - Japanese - All Languages
				for (int i = 0; i < c_LangOrderExJ.Length; i++)
				{
					if (c_LangOrderExJ[i] == lang)
						return i;
				}
			}
			else
			{
				// Japanese - Other Languages
				for (int i = 0; i < c_LangOrder.Length; i++)
				{
					if (c_LangOrder[i] == lang)
						return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Reserves slot 0 for the current pair and slot 1 for its reverse, then adds a separator
		/// at 2; SetCurRevLanguagePair fills these in later.
		/// </summary>
		private void AddCurRevLanguagePair ()
		{
			ToolStripMenuItem itemCur = new ToolStripMenuItem();
			itemCur.Text = string.Empty;
			m_pairItems.Insert(0, itemCur);
			ToolStripMenuItem itemRev = new ToolStripMenuItem();
			itemRev.Text = string.Empty;
			m_pairItems.Insert(1, itemRev);

			ToolStripSeparator itemSep = new ToolStripSeparator();
			m_pairItems.Insert(2, itemSep);
		}
		/// <summary>
		/// With no current pair, both slots are blanked and unhooked so clicking them does nothing.
		/// </summary>
		private void SetCurRevLanguagePair()
		{
			if (string.IsNullOrEmpty(m_curPair))
			{
				ToolStripMenuItem itemCur = (ToolStripMenuItem)m_pairItems[0];
				itemCur.Text = string.Empty;
				itemCur.Tag = string.Empty;
				itemCur.Click -= m_pairEH;
				// Slot 1 may have been removed under speech recognition, which leaves the separator there.
				ToolStripMenuItem itemRev = m_pairItems[1] as ToolStripMenuItem;
				if (itemRev != null)
				{
					itemRev.Text = string.Empty;
					itemRev.Tag = string.Empty;
					itemRev.Click -= m_pairEH;
				}
			}
			else
			{
				ToolStripMenuItem itemCur = (ToolStripMenuItem)m_pairItems[0];
				itemCur.Text = m_helper.GetUILanguagePair(m_curPair, UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
				itemCur.Tag = m_curPair;
				itemCur.Click -= m_pairEH;
				itemCur.Click += m_pairEH;
				// A target of Italian, Korean, Portuguese or Russian would become an excluded
				// source once reversed, so the reverse slot is removed instead.
				if (m_bSpeechRec)
				{
					// not Italian/Korean/Portuguese/Russian Reverse
					if (m_curPair.EndsWith("Italian") || m_curPair.EndsWith("Korean") ||
						m_curPair.EndsWith("Portuguese") || m_curPair.EndsWith("Russian"))
					{
						if (m_pairItems[1] is ToolStripMenuItem)
							m_pairItems.RemoveAt(1);
						return;
					}

					string revPair = this.ReverseLanguagePair(m_curPair);
					// Restores slot 1 if an earlier pair removed it, so the reverse entry comes
					// back when a reversible pair is chosen.
					if (!(m_pairItems[1] is ToolStripMenuItem))
					{
						ToolStripMenuItem itemTmp = new ToolStripMenuItem();
						itemTmp.Text = string.Empty;
						m_pairItems.Insert(1, itemTmp);
					}
					ToolStripMenuItem itemRev = (ToolStripMenuItem)m_pairItems[1];
					itemRev.Text = m_helper.GetUILanguagePair(revPair, UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
					itemRev.Tag = revPair;
					itemRev.Click -= m_pairEH;
					itemRev.Click += m_pairEH;
				}
				else
				{
					string revPair = this.ReverseLanguagePair(m_curPair);
					ToolStripMenuItem itemRev = (ToolStripMenuItem)m_pairItems[1];
					itemRev.Text = m_helper.GetUILanguagePair(revPair, UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
					itemRev.Tag = revPair;
					itemRev.Click -= m_pairEH;
					itemRev.Click += m_pairEH;
				}
			}
		}

		/// <summary>
		/// Swaps the first two parts, so "French to German" gives "German to French"; a string
		/// without the separator gives an empty string.
		/// </summary>
		public string ReverseLanguagePair(string pair)
		{
			string[] parts = SplitLanguagePair(pair);
			string revPair;
			if (parts.Length >= 2)
				revPair = parts[1] + TSLanguagePairMenuClass.c_languagePairSeparator + parts[0];
			else
				revPair = string.Empty;
			return revPair;
		}

		/// <summary>
		/// Joins one initial per language to name a bitmap resource, for example "English to
		/// Japanese" gives "EJ" and "ChineseS to French" gives "CsF"; without two parts it returns
		/// "".
		/// </summary>
		private string GetLanguagePairInitial(string pair)
		{
			string[] parts = SplitLanguagePair(pair);
			string res = "";
			if (parts.Length >= 2)
			{
				res += GetLanguageInitial(parts[0]);
				res += GetLanguageInitial(parts[1]);
			}
			return res;
		}
		/// <summary>
		/// Takes the first character of the name, except for the two Chinese variants, which need
		/// two letters to stay distinct from plain Chinese.
		/// </summary>
		private string GetLanguageInitial(string lang)
		{
			string res = "";
			switch (lang)
			{
				case "ChineseS":
					res = "Cs";
					break;
				case "ChineseT":
					res = "Ct";
					break;
				default:
					res += lang[0];
					break;
			}
			return res;
		}
		/// <summary>
		/// Splits on the exact separator with empty parts kept, so "English to Japanese" gives
		/// {"English", "Japanese"}.
		/// </summary>
		public string[] SplitLanguagePair(string pair)
		{
			string[] separators = new string[] { c_languagePairSeparator };
			return (pair.Split(separators, StringSplitOptions.None));
		}

		public string ClickedLanguagePair(object sender)
		{
			string pair = GetClickedLanguagePair(sender);
			SetCurrentLanguagePair (pair);
			return m_curPair;
		}
		/// <summary>
		/// Cascade sub-items hold only the target name, so the pair is rebuilt from the parent
		/// source item's Tag. Full-pair and empty tags are returned unchanged.
		/// </summary>
		public string GetClickedLanguagePair(object sender)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			string pair = (string)(item.Tag);
			if (pair != null && pair != string.Empty &&
				pair.IndexOf(TSLanguagePairMenuClass.c_languagePairSeparator) == -1)
			{
				// Cascade Menu
				ToolStripMenuItem parent = (ToolStripMenuItem)item.OwnerItem;
				pair = (string)(parent.Tag) + TSLanguagePairMenuClass.c_languagePairSeparator + pair;
			}
			return pair;
		}

		/// <summary>
		/// Does nothing when the pair is unchanged. Before a menu with items exists it only stores
		/// the pair.
		/// </summary>
		private void SetCurrentLanguagePair(string pair)
		{
			if (pair != m_curPair)
			{
				m_curPair = pair;
				if (m_pairItems != null && m_pairItems.Count > 0)
				{
					// Cur/Rev
					if (0 < m_cascadeCount && m_cascadeCount < m_pairs.Length)
						SetCurRevLanguagePair();
					CheckCurrentLanguage();
					SetPairButtonProperty();
					SetCurrentLanguageImage();
				}
			}
		}

		/// <summary>
		/// An empty current pair checks the no-translation item. Otherwise it checks any item
		/// tagged with the whole pair, and in cascade mode also the source item and its matching
		/// target.
		/// </summary>
		public void CheckCurrentLanguage()
		{
			ClearLanguageCheck();
			if (string.IsNullOrEmpty(m_curPair))
			{
				if (m_addNoTrans && m_noTransCommandIndex >= 0)
				{
					ToolStripMenuItem item = (ToolStripMenuItem)m_pairItems[m_noTransCommandIndex];
					if ((string)item.Tag == "")
						item.Checked = true;
				}
			}
			else
			{
				string[] pair = SplitLanguagePair(m_curPair);
				if (pair.Length < 2)
					return;
				foreach (ToolStripItem i in m_pairItems)
				{
					if (i is ToolStripMenuItem)
					{
						ToolStripMenuItem src = (ToolStripMenuItem)i;
						if ((string)src.Tag == m_curPair)
						{
							// When m_pairs has cur/rev
							src.Checked = true;
						}
						else if ((string)src.Tag == pair[0])
						{
							src.Checked = true;
							foreach (ToolStripItem subi in src.DropDownItems)
							{
								if (subi is ToolStripMenuItem)
								{
									ToolStripMenuItem trg = (ToolStripMenuItem)subi;
									if ((string)trg.Tag == pair[1])
									{
										trg.Checked = true;
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		public void ClearLanguageCheck()
		{
			foreach (ToolStripItem i in m_pairItems)
			{
				if (i is ToolStripMenuItem)
				{
					ToolStripMenuItem src = (ToolStripMenuItem)i;
					src.Checked = false;
					foreach (ToolStripItem subi in src.DropDownItems)
					{
						if (subi is ToolStripMenuItem)
						{
							ToolStripMenuItem trg = (ToolStripMenuItem)subi;
							trg.Checked = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// The resource manager is created on first use from the executing assembly's name plus
		/// ".LanguagePair". A missing pair bitmap falls back to "LanguagePicker_NotTrans", and if
		/// that is missing too, the current image is kept. The tooltip is cleared when there is no
		/// pair.
		/// </summary>
		private void SetCurrentLanguageImage()
		{
			if (m_resMgr == null)
			{
				Assembly asm = Assembly.GetExecutingAssembly();
				m_resMgr = new ResourceManager(asm.GetName().Name + ".LanguagePair", asm);
			}
			if (m_resMgr != null)
			{
				Bitmap bmp = null;
				string toolTip = string.Empty;
				if (!string.IsNullOrEmpty(m_curPair))
				{
					bmp = (Bitmap)m_resMgr.GetObject(
						"LanguagePicker_" + GetLanguagePairInitial(m_curPair));
					toolTip = m_helper.GetUILanguagePair(m_curPair, UILANGUAGESHORTCUT.UILANGUAGESHORTCUT_FULL_WORD_REQUESTED);
				}
				if (bmp == null)
				{
					bmp = (Bitmap)m_resMgr.GetObject("LanguagePicker_NotTrans");
				}

				if (bmp != null)
				{
					m_pairButton.Image = bmp;
				}
				m_pairButton.ToolTipText = toolTip;
			}
		}

		/// <summary>
		/// Switches a text-only or empty display style to one that shows the image, leaving other
		/// styles alone. Magenta pixels in the bitmaps are drawn as transparent.
		/// </summary>
		private void SetPairButtonProperty()
		{
			switch (m_pairButton.DisplayStyle)
			{
				case ToolStripItemDisplayStyle.None:
					m_pairButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
					break;
				case ToolStripItemDisplayStyle.Text:
					m_pairButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
					break;
			}
			m_pairButton.ImageScaling = ToolStripItemImageScaling.None;
			m_pairButton.ImageTransparentColor = Color.Magenta;
		}

		/// <summary>
		/// Only stores the flag; the menu changes with it the next time the current pair is set.
		/// </summary>
		private void SetSpeechRec (bool speechRec)
		{
			m_bSpeechRec = speechRec;
		}
		#endregion
	}
}
