using System;
using System.Windows.Forms;

namespace DalleTia.MultiDictionaryBrowser
{
	/// <summary>
	/// The browser's window over the user dictionary: it lists the entries and is where EntryForm
	/// looks up and saves an entry. Saving goes through the entry helper first, and the list follows
	/// only when the helper has accepted the change.
	/// </summary>
	public class MultiDBForm : Form
	{
		#region Declarations
		private SolviDex.XlateHelperClass m_xlateHelper;
		private EntryHelperLib.DictionaryEntryHelperClass m_entryHelper;
		private EntryArray m_entries = new EntryArray();
		private DataGridView m_grid;
		#endregion

		#region Constructor
		public MultiDBForm(SolviDex.XlateHelperClass xlateHelper, EntryHelperLib.DictionaryEntryHelperClass entryHelper)
		{
			m_xlateHelper = xlateHelper;
			m_entryHelper = entryHelper;
			InitializeComponent();
		}
		#endregion

		#region Properties
		public EntryArray Entries
		{
			get { return m_entries; }
		}
		#endregion

		#region Functions
		/// <summary>
		/// The first entry of the list that Cmp.CompareEntry matches, or null.
		/// </summary>
		public Entry FindEntry(Entry entry, bool about)
		{
			int index = m_entries.IndexOf(entry, about);
			return (index >= 0) ? m_entries.GetValue(index) : null;
		}

		/// <summary>
		/// Asks the entry helper to replace oldEntry by newEntry in the user dictionary of the current
		/// pair (a null oldEntry adds, a null newEntry removes). On EH_UPDATE_OK the list follows;
		/// otherwise reason says why the helper refused.
		/// </summary>
		public EntryHelperLib.EHUpdateResult UpdateUDEntry(Entry oldEntry, Entry newEntry, out string reason)
		{
			string[] o = Fields(oldEntry);
			string[] n = Fields(newEntry);
			EntryHelperLib.EHUpdateResult rc = m_entryHelper.UpdateUserDictionary(m_xlateHelper.GetCurrentEnginePair(),
				o[0], o[1], o[2], o[3], o[4], o[5], o[6], o[7], o[8], o[9],
				n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7], n[8], n[9], out reason);
			if (rc == EntryHelperLib.EHUpdateResult.EH_UPDATE_OK)
			{
				m_entries.UpdateEntry(oldEntry, newEntry);
			}
			else if (string.IsNullOrEmpty(reason))
			{
				reason = Properties.Resources.StrRes_UpdateErrorMessage;
			}
			return rc;
		}

		/// <summary>
		/// Word, plural, part of speech, pattern and gender of the source, then of the target, as
		/// the entry helper takes them; empty strings for a missing entry or side.
		/// </summary>
		private static string[] Fields(Entry entry)
		{
			string[] fields = new string[10];
			EntryLanguage[] sides = (entry == null) ? new EntryLanguage[2] : new EntryLanguage[] { entry.Source, entry.Target };
			for (int i = 0; i < 2; i++)
			{
				EntryLanguage side = sides[i];
				EntryInflections infl = (side == null) ? null : side.Inflections;
				string word = (infl == null) ? null : (!string.IsNullOrEmpty(infl.BaseForm) ? infl.BaseForm : infl.Singular);
				fields[i * 5] = word ?? string.Empty;
				fields[i * 5 + 1] = (infl == null) ? string.Empty : (infl.Plural ?? string.Empty);
				fields[i * 5 + 2] = (side == null) ? string.Empty : (side.Pos ?? string.Empty);
				fields[i * 5 + 3] = (side == null) ? string.Empty : (side.InflectionPattern ?? string.Empty);
				fields[i * 5 + 4] = (side == null) ? string.Empty : (side.Gender ?? string.Empty);
			}
			return fields;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_grid = new DataGridView();
			this.m_grid.AutoGenerateColumns = false;
			this.m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "UISource", HeaderText = Properties.Resources.StrRes_Source, Width = 200 });
			this.m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "UITarget", HeaderText = Properties.Resources.StrRes_Target, Width = 200 });
			this.m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LanguagePair", Width = 160 });
			this.m_grid.DataSource = this.m_entries.EntryList;
			this.m_grid.Dock = DockStyle.Fill;
			this.m_grid.ReadOnly = true;
			this.m_grid.AllowUserToAddRows = false;
			this.m_grid.Name = "m_grid";
			this.ClientSize = new System.Drawing.Size(600, 300);
			this.Controls.Add(this.m_grid);
			this.Name = "MultiDBForm";
			this.Text = Properties.Resources.StrRes_AppName;
		}
		#endregion
	}
}
