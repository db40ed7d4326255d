/*
 * Defines the XML-serialized dictionary entry model: EntryData is the root holding an EntryArray
 * of Entry items, each with a source and target EntryLanguage whose word forms sit in
 * EntryInflections. EntryArray keeps its entries in a SortableBindingList so bound controls follow
 * changes. UpdateEntry locates an old entry with Cmp.CompareEntry, adds, replaces or removes it,
 * then sorts by UISource or raises a reset. EntryChangeWatcher subscribes to the entry helper's
 * change and import callbacks when constructed and re-raises each as an EventHandler event with
 * its own EventArgs type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using DalleTia.StringUtils;
using System.ComponentModel;

namespace DalleTia.MultiDictionaryBrowser
{
	/// <summary>
	/// A named slot carrying up to eight feature strings; the name is an XML attribute and the
	/// features are child elements.
	/// </summary>
	public class EntrySlot
	{
		#region Declarations
		private string m_slotName;
		private string m_feature1;
		private string m_feature2;
		private string m_feature3;
		private string m_feature4;
		private string m_feature5;
		private string m_feature6;
		private string m_feature7;
		private string m_feature8;
		#endregion

		#region Constructor
		public EntrySlot()
		{
		}
		public EntrySlot(
			string slotName,
			string feature1,
			string feature2,
			string feature3,
			string feature4,
			string feature5,
			string feature6,
			string feature7,
			string feature8
			)
		{
			m_slotName = slotName;
			m_feature1 = feature1;
			m_feature2 = feature2;
			m_feature3 = feature3;
			m_feature4 = feature4;
			m_feature5 = feature5;
			m_feature6 = feature6;
			m_feature7 = feature7;
			m_feature8 = feature8;
		}
		#endregion
		#region Properties
		[XmlAttribute("Name")]
		public String SlotName
		{
			get
			{
				return m_slotName;
			}
			set
			{
				m_slotName = value;
			}
		}
		/// <summary>
		/// Property numbers start at 1 but element names start at 0: Feature1 is written as I-0 and
		/// Feature8 as I-7. IsNullable false means a null feature is left out of the XML instead of
		/// being written as a nil element.
		/// </summary>
		[XmlElement(ElementName = "I-0", IsNullable = false)]
		public String Feature1
		{
			get
			{
				return m_feature1;
			}
			set
			{
				m_feature1 = value;
			}
		}
		[XmlElement(ElementName = "I-1", IsNullable = false)]
		public String Feature2
		{
			get
			{
				return m_feature2;
			}
			set
			{
				m_feature2 = value;
			}
		}
		[XmlElement(ElementName = "I-2", IsNullable = false)]
		public String Feature3
		{
			get
			{
				return m_feature3;
			}
			set
			{
				m_feature3 = value;
			}
		}
		[XmlElement(ElementName = "I-3", IsNullable = false)]
		public String Feature4
		{
			get
			{
				return m_feature4;
			}
			set
			{
				m_feature4 = value;
			}
		}
		[XmlElement(ElementName = "I-4", IsNullable = false)]
		public String Feature5
		{
			get
			{
				return m_feature5;
			}
			set
			{
				m_feature5 = value;
			}
		}
		[XmlElement(ElementName = "I-5", IsNullable = false)]
		public String Feature6
		{
			get
			{
				return m_feature6;
			}
			set
			{
				m_feature6 = value;
			}
		}
		[XmlElement(ElementName = "I-6", IsNullable = false)]
		public String Feature7
		{
			get
			{
				return m_feature7;
			}
			set
			{
				m_feature7 = value;
			}
		}
		[XmlElement(ElementName = "I-7", IsNullable = false)]
		public String Feature8
		{
			get
			{
				return m_feature8;
			}
			set
			{
				m_feature8 = value;
			}
		}
		#endregion
	}
	/// <summary>
	/// Wraps a single EntrySlot, serialized as a Slot element.
	/// </summary>
	public class EntrySemantics
	{
		#region Declarations
		private EntrySlot m_slot1;
		#endregion

		#region Constructor
		public EntrySemantics()
		{
		}
		public EntrySemantics(EntrySlot slot1)
		{
			m_slot1 = slot1;
		}
		#endregion

		#region Properties
		[XmlElement(ElementName = "Slot", IsNullable = false)]
		public EntrySlot Slot1
		{
			get
			{
				return m_slot1;
			}
			set
			{
				m_slot1 = value;
			}
		}
		#endregion
	}
	/// <summary>
	/// Word forms of one side of an entry; Cmp compares BaseForm, Singular or Plural depending on
	/// the language pair, and UISource/UITarget choose among them for display.
	/// </summary>
	public class EntryInflections
	{
		#region Declarations
		private string m_baseform;
		private string m_singular;
		private string m_plural;
		#endregion

		#region Constructor
		public EntryInflections()
		{
		}
		public EntryInflections(
			string baseform,
			string singular,
			string plural)
		{
			m_baseform = baseform;
			m_singular = singular;
			m_plural = plural;
		}
		#endregion

		#region Properties
		[XmlElement(ElementName = "Base-Form", IsNullable = false)]
		public String BaseForm
		{
			get
			{
				return m_baseform;
			}
			set
			{
				m_baseform = value;
			}
		}
		[XmlElement(ElementName = "Singular", IsNullable = false)]
		public String Singular
		{
			get
			{
				return m_singular;
			}
			set
			{
				m_singular = value;
			}
		}
		[XmlElement(ElementName = "Plural", IsNullable = false)]
		public String Plural
		{
			get
			{
				return m_plural;
			}
			set
			{
				m_plural = value;
			}
		}
		#endregion
	}
	/// <summary>
	/// Language is serialized as the Name attribute and is the text LanguagePair joins, so its
	/// spelling decides which comparison rules in Cmp apply.
	/// </summary>
	public class EntryLanguage
	{
		#region Declarations
		private string m_language;
		private string m_pos;
		private string m_inflectionPattern;
		private EntryInflections  m_inflections;
		private string m_gender;
		#endregion

		#region Constructor
		public EntryLanguage()
		{
		}
		public EntryLanguage(
			string language,
			string pos,
			string inflectionPattern,
			EntryInflections inflections,
			string gender)
		{
			m_language = language;
			m_pos = pos;
			m_inflectionPattern = inflectionPattern;
			m_inflections = inflections;
			m_gender = gender;
		}
		#endregion

		#region Properties
		[XmlAttribute("Name")]
		public String Language
		{
			get
			{
				return m_language;
			}
			set
			{
				m_language = value;
			}
		}
		[XmlElement(ElementName = "POS", IsNullable = false)]
		public String Pos
		{
			get
			{
				return m_pos;
			}
			set
			{
				m_pos = value;
			}
		}
		[XmlElement(ElementName = "InflectionPattern", IsNullable = false)]
		public String InflectionPattern
		{
			get
			{
				return m_inflectionPattern;
			}
			set
			{
				m_inflectionPattern = value;
			}
		}
		[XmlElement(ElementName = "Inflections", IsNullable = false)]
		public EntryInflections Inflections
		{
			get
			{
				return m_inflections;
			}
			set
			{
				m_inflections = value;
			}
		}
		[XmlElement(ElementName = "Gender", IsNullable = false)]
		public string Gender
		{
			get
			{
				return m_gender;
			}
			set
			{
				m_gender = value;
			}
		}
		#endregion
	}
	/// <summary>
	/// One dictionary entry: a source side and a target side, plus display and pair strings derived
	/// from them.
	/// </summary>
	public class Entry
	{
		#region Declarations
		private EntryLanguage m_source;
		private EntryLanguage m_target;
		#endregion

		#region Constructor
		public Entry()
		{
		}
		public Entry(EntryLanguage source, EntryLanguage target)
		{
			m_source = source;
			m_target = target;

		}
		#endregion

		#region Properties
		[XmlElement(ElementName = "SourceLanguage", IsNullable = false)]
		public EntryLanguage Source
		{
			get
			{
				return m_source;
			}
			set
			{
				m_source = value;
			}
		}
		/// <summary>
		/// Display text, never null, chosen in this order: BaseForm, then "Singular, Plural" when
		/// both exist, then Singular, then Plural, else empty. With an empty BaseForm, Singular
		/// "mouse" and Plural "mice", the result is "mouse, mice". XmlIgnore keeps it out of the
		/// XML.
		/// </summary>
		[XmlIgnore]
		public String UISource
		{
			get
			{
				string source = string.Empty;
				if (this.Source != null && this.Source.Inflections != null)
				{
					if (!string.IsNullOrEmpty(this.Source.Inflections.BaseForm))
					{
						source = this.Source.Inflections.BaseForm;
					}
					else if (!string.IsNullOrEmpty(this.Source.Inflections.Singular) && !string.IsNullOrEmpty(this.Source.Inflections.Plural))
					{
						source = string.Format("{0}, {1}", this.Source.Inflections.Singular, this.Source.Inflections.Plural);
					}
					else if (!string.IsNullOrEmpty(this.Source.Inflections.Singular))
					{
						source = this.Source.Inflections.Singular;
					}
					else if (!string.IsNullOrEmpty(this.Source.Inflections.Plural))
					{
						source = this.Source.Inflections.Plural;
					}
					else
					{
						source = string.Empty;
					}
				}
				return source;
			}
		}
		[XmlElement(ElementName = "TargetLanguage", IsNullable = false)]
		public EntryLanguage Target
		{
			get
			{
				return m_target;
			}
			set
			{
				m_target = value;
			}
		}
		/// <summary>
		/// Same selection as UISource, applied to the target side's inflections.
		/// </summary>
		[XmlIgnore]
		public String UITarget
		{
			get
			{
				string target = string.Empty;
				if (this.Target != null && this.Target.Inflections != null)
				{
					if (!string.IsNullOrEmpty(this.Target.Inflections.BaseForm))
					{
						target = this.Target.Inflections.BaseForm;
					}
					else if (!string.IsNullOrEmpty(this.Target.Inflections.Singular) && !string.IsNullOrEmpty(this.Target.Inflections.Plural))
					{
						target = string.Format("{0}, {1}", this.Target.Inflections.Singular, this.Target.Inflections.Plural);
					}
					else if (!string.IsNullOrEmpty(this.Target.Inflections.Singular))
					{
						target = this.Target.Inflections.Singular;
					}
					else if (!string.IsNullOrEmpty(this.Target.Inflections.Plural))
					{
						target = this.Target.Inflections.Plural;
					}
					else
					{
						target = string.Empty;
					}
				}
				return target;
			}
		}
		/// <summary>
		/// Joins both language names with " to ", so "English" and "Russian" give "English to
		/// Russian", the form Cmp matches against; null when either side or its Language is
		/// missing.
		/// </summary>
		public String LanguagePair
		{
			get
			{
				if (
						Source != null && Source.Language != null &&
						Target != null && Target.Language != null
					)
					return string.Format("{0} to {1}", Source.Language, Target.Language);
				else
					return null;
			}
		}
		#endregion
	}

	/// <summary>
	/// BindingList of entries that supports sorting; the sort key is always UISource, whatever
	/// property a bound control asks to sort by.
	/// </summary>
	public class SortableBindingList : BindingList<Entry>
	{
		public class MyComparer : IComparer<Entry>
		{
			private int m_dir = 1;
			public MyComparer(ListSortDirection direction)
			{
				// The factor multiplies each string.Compare result, so Descending turns, say, 1
				// into -1 and reverses the order.
				m_dir = (direction==ListSortDirection.Ascending)?1:-1;
			}

			public int Compare(Entry x, Entry y)
			{
				return string.Compare(x.UISource, y.UISource) * m_dir; 
			}
		}

		#region Functions
		#region Constructor
		/// <summary>
		/// The base constructor wraps the given list rather than copying its items.
		/// </summary>
		public SortableBindingList(SortableBindingList list)
            : base(list)
		{
		}
		public SortableBindingList()
            : base()
		{
		}
		#endregion
		
		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Sorts the backing List&lt;Entry&gt; in place and then raises Reset so bound views
		/// reload. When Items is not a List&lt;Entry&gt;, as for a list made by the wrapping
		/// constructor, only the Reset is raised.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor PropertyDescriptor, ListSortDirection direction)
		{
			List<Entry> itemsList = this.Items as List<Entry>;
            if (itemsList != null)
            {
                MyComparer comparer = new MyComparer(direction);
			    itemsList.Sort(comparer);
		    }
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Routes through ApplySortCore with no property descriptor and Ascending.
		/// </summary>
		public void Sort(ListSortDirection direction)
		{
			ApplySortCore(null, ListSortDirection.Ascending);
		}
		#endregion
	}
	/// <summary>
	/// A collection exposing IEnumerable plus a public Add(Object), the shape XmlSerializer needs
	/// to read and write it as a list of Entry elements.
	/// </summary>
	public class EntryArray : IEnumerable
	{
		#region Declarations
		private SortableBindingList m_entryList = new SortableBindingList();
		#endregion

		#region Interfaces
		#region Class which implements IEnumerable
		/// <summary>
		/// Walks a list built over the array's entries; pointer starts at -1, so Current is valid
		/// only after MoveNext has returned true.
		/// </summary>
		public class UDEntryEnumerator : IEnumerator
		{
			#region Declarations
			private SortableBindingList m_list;
			int pointer;
			#endregion

			#region IEnumerator Members
			public object Current
			{
				get { return m_list[pointer]; }
			}
			public bool MoveNext()
			{
				pointer++;
				// With Count 2, successive calls move pointer to 0 and 1 (true), then to 2
				// (false).
				if (pointer >= m_list.Count) 
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			public void Reset()
			{
				pointer = -1;
			}
			#endregion

			#region Constructor
			public UDEntryEnumerator(SortableBindingList list)
			{
				m_list = new SortableBindingList(list);
				Reset();
			}
			#endregion Constructor
		}
		#endregion Class

		#region IEnumerable Members
		public IEnumerator GetEnumerator()
		{
			return new UDEntryEnumerator(this.EntryList);
		}
		#endregion
		#endregion

		#region Properties
		public SortableBindingList EntryList
		{
			get
			{
				return m_entryList;
			}
		}
		#endregion
		#region Functions
		/// <summary>
		/// The cast throws InvalidCastException for anything that is not an Entry; XmlSerializer
		/// calls this while reading.
		/// </summary>
		public void Add(Object entry)
		{
			EntryList.Add((Entry)entry);
		}
		public void Remove(int index)
		{
			EntryList.RemoveAt(index);
		}
		public void Replace(int index, Entry entry)
		{
			EntryList[index] = entry;
		}

		public int Count
		{
			get
			{
				return EntryList.Count;
			}
		}

		/// <summary>
		/// Linear scan that returns the first position matching under Cmp.CompareEntry with the
		/// given about flag, or -1 when nothing matches, so of several matching entries only the
		/// first is found.
		/// </summary>
		public int IndexOf(Entry ent, bool about)
		{
			int index = -1;
			for (int ii = 0; ii < m_entryList.Count; ii++)
			{
				if (Cmp.CompareEntry(m_entryList[ii], ent, about))
				{
					index = ii;
					break;
				}
			}

			return index;
		}

		public Entry GetValue(int index)
		{
			return EntryList[index];
		}

		/// <summary>
		/// With oldEntry null, a non-null newEntry is appended, and two nulls change nothing and
		/// return -1. Otherwise oldEntry is looked up with about false; when it is found it is
		/// removed (newEntry null) or replaced, and when it is not found nothing changes and -1 is
		/// returned. The index returned is taken before any sort, so afterwards the entry may sit
		/// elsewhere.
		/// </summary>
		public int UpdateEntry(Entry oldEntry, Entry newEntry)
		{
			bool doSort = false;
			int index = -1;
			if (oldEntry == null)
			{
				if (newEntry != null)
				{
					// Count before Add is the appended entry's position, e.g. 3 for a list that
					// held 3 entries.
					index = Count;
					Add(newEntry);
					doSort = true;
				}
			}
			else
			{
				index = IndexOf(oldEntry, false);
                if (index >= 0)
				{
					if (newEntry == null)
					{
						Remove(index);
					}
					else
					{
						Replace(index, newEntry);
						doSort = true;
					}
				}
			}
			// Adds and replacements re-sort, which already raises Reset; removals and no-ops raise
			// Reset through ResetBindings instead.
			if (!doSort)
			{
				ResetBindings(oldEntry == null || newEntry == null);
			}
			else
			{
				EntryList.Sort(ListSortDirection.Ascending);
			}
			return index;
		}
		public void ClearEntry()
		{
			this.EntryList.Clear();
		}
		#endregion
		/// <summary>
		/// Raises the list's Reset notification so bound controls redraw.
		/// </summary>
		public void ResetBindings(bool metadataChanged)
		{
			EntryList.ResetBindings();
		}
	}
	/// <summary>
	/// XML root DictEntryExportData, carrying a version attribute and the entries.
	/// </summary>
	[XmlRoot("DictEntryExportData")]
	public class EntryData
	{
		#region Declarations
		private String m_version;
		private EntryArray m_entries = new EntryArray();
		#endregion Declarations

		#region Constructor
		public EntryData()
		{
		}
		public EntryData(string version, EntryArray entries)
		{
			m_version = version;
			m_entries = entries;
		}
		#endregion Constructor

		#region Properties
		[XmlAttribute("version")]
		public String Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		/// <summary>
		/// Each item of the EntryArray is written as an Entry element.
		/// </summary>
		[XmlArrayItem(ElementName = "Entry", Type = typeof(Entry))]
		public EntryArray Entries
		{
			get
			{
				return m_entries;
			}
			set
			{
				m_entries = value;
			}
		}
		#endregion Properties
	}
	/// <summary>
	/// Carries one change reported by the entry helper: the dictionary name plus POS, pattern,
	/// gender, singular and plural strings for the old and new source and target sides. The fields
	/// default to empty, but the constructor stores whatever it is given, null included.
	/// </summary>
	public class EntryChangeEventArgs : System.EventArgs
	{
		#region Declarations
		#region Old Entry
		private string fDictName = string.Empty;

		private string fOldSource = string.Empty;
		private string fOldSourcePlural = string.Empty;
		private string fOldSourcePOS = string.Empty;
		private string fOldSourcePattern = string.Empty;
		private string fOldSourceGender = string.Empty;

		private string fOldTarget = string.Empty;
		private string fOldTargetPlural = string.Empty;
		private string fOldTargetPOS = string.Empty;
		private string fOldTargetPattern = string.Empty;
		private string fOldTargetGender = string.Empty;
		#endregion
		#region New Entry
		private string fNewSource = string.Empty;
		private string fNewSourcePlural = string.Empty;
		private string fNewSourcePOS = string.Empty;
		private string fNewSourcePattern = string.Empty;
		private string fNewSourceGender = string.Empty;

		private string fNewTarget = string.Empty;
		private string fNewTargetPlural = string.Empty;
		private string fNewTargetPOS = string.Empty;
		private string fNewTargetPattern = string.Empty;
		private string fNewTargetGender = string.Empty;
		#endregion
		#endregion
		#region Constructive
		public EntryChangeEventArgs(
			string strDictName,
			string strOldSource,
			string strOldSourcePlural,
			string strOldSourcePOS,
			string strOldSourcePattern,
			string strOldSourceGender,

			string strOldTarget,
			string strOldTargetPlural,
			string strOldTargetPOS,
			string strOldTargetPattern,
			string strOldTargetGender,

			string strNewSource,
			string strNewSourcePlural,
			string strNewSourcePOS,
			string strNewSourcePattern,
			string strNewSourceGender,

			string strNewTarget,
			string strNewTargetPlural,
			string strNewTargetPOS,
			string strNewTargetPattern,
			string strNewTargetGender
			)
		{
			fDictName = strDictName;
			#region Old Entry
			fOldSource = strOldSource;
			fOldSourcePlural = strOldSourcePlural;
			fOldSourcePOS = strOldSourcePOS;
			fOldSourcePattern = strOldSourcePattern;
			fOldSourceGender = strOldSourceGender;

			fOldTarget = strOldTarget;
			fOldTargetPlural = strOldTargetPlural;
			fOldTargetPOS = strOldTargetPOS;
			fOldTargetPattern = strOldTargetPattern;
			fOldTargetGender = strOldTargetGender;
			#endregion
			#region New Entry
			fNewSource = strNewSource;
			fNewSourcePlural = strNewSourcePlural;
			fNewSourcePOS = strNewSourcePOS;
			fNewSourcePattern = strNewSourcePattern;
			fNewSourceGender = strNewSourceGender;

			fNewTarget = strNewTarget;
			fNewTargetPlural = strNewTargetPlural;
			fNewTargetPOS = strNewTargetPOS;
			fNewTargetPattern = strNewTargetPattern;
			fNewTargetGender = strNewTargetGender;
			#endregion
		}
		#endregion

		#region Properties
		public String DictName
		{
			get
			{
				return fDictName;
			}
		}
		#region Old Entry
		public String OldSource
		{
			get
			{
				return fOldSource;
			}
		}
		public String OldSourcePlural
		{
			get
			{
				return fOldSourcePlural;
			}
		}
		public String OldSourcePOS
		{
			get
			{
				return fOldSourcePOS;
			}
		}
		public String OldSourcePattern
		{
			get
			{
				return fOldSourcePattern;
			}
		}
		public String OldSourceGender
		{
			get
			{
				return fOldSourceGender;
			}
		}
		public String OldTarget
		{
			get
			{
				return fOldTarget;
			}
		}
		public String OldTargetPlural
		{
			get
			{
				return fOldTargetPlural;
			}
		}
		public String OldTargetPOS
		{
			get
			{
				return fOldTargetPOS;
			}
		}
		public String OldTargetPattern
		{
			get
			{
				return fOldTargetPattern;
			}
		}
		public String OldTargetGender
		{
			get
			{
				return fOldTargetGender;
			}
		}
		#endregion
		#region New Entry
		public String NewSource
		{
			get
			{
				return fNewSource;
			}
		}
		public String NewSourcePlural
		{
			get
			{
				return fNewSourcePlural;
			}
		}
		public String NewSourcePOS
		{
			get
			{
				return fNewSourcePOS;
			}
		}
		public String NewSourcePattern
		{
			get
			{
				return fNewSourcePattern;
			}
		}
		public String NewSourceGender
		{
			get
			{
				return fNewSourceGender;
			}
		}
		public String NewTarget
		{
			get
			{
				return fNewTarget;
			}
		}
		public String NewTargetPlural
		{
			get
			{
				return fNewTargetPlural;
			}
		}
		public String NewTargetPOS
		{
			get
			{
				return fNewTargetPOS;
			}
		}
		public String NewTargetPattern
		{
			get
			{
				return fNewTargetPattern;
			}
		}
		public String NewTargetGender
		{
			get
			{
				return fNewTargetGender;
			}
		}
		#endregion
		#endregion
	}
	/// <summary>
	/// Carries the total count the helper reports when an import starts.
	/// </summary>
	public class StartImportEventArgs : System.EventArgs
	{
		#region Declarations
		private Int32 fTotal = 0;
		#endregion
		#region Constructive
		public StartImportEventArgs(Int32 nTotal)
		{
			fTotal = nTotal;
		}
		#endregion
		#region Properties
		public Int32 Total
		{
			get
			{
				return fTotal;
			}
		}
		#endregion
	}
	/// <summary>
	/// Carries the progress count the helper reports during an import.
	/// </summary>
	public class ProgressImportEventArgs : System.EventArgs
	{
		#region Declarations
		private Int32 fImport = 0;
		#endregion
		#region Constructive
		public ProgressImportEventArgs(Int32 nImport)
		{
			fImport = nImport;
		}
		#endregion
		#region Properties
		public Int32 Import
		{
			get
			{
				return fImport;
			}
		}
		#endregion
	}
	/// <summary>
	/// Turns the entry helper's callbacks into standard .NET events; each handler field is a
	/// delegate chain updated without locks.
	/// </summary>
	public class EntryChangeWatcher
	{
		#region Declarations
		private EventHandler<EntryChangeEventArgs> fEntryChangeEvent;
		private EventHandler<StartImportEventArgs> fStartImportEvent;
		private EventHandler<ProgressImportEventArgs> fProgressImportEvent;
		private EventHandler<EventArgs> fDoneImportEvent;

		private EntryHelperLib.DictionaryEntryHelperClass fEntryHelper;
		private Boolean fWatching;
		private Boolean fImporting;
		#endregion
		#region Interfaces
		#region Events
		/// <summary>
		/// Lock-free add: the new chain is built from the last value read, and CompareExchange
		/// installs it only if the field still holds that value; if another thread changed the
		/// field in between, the loop retries with the value it found.
		/// </summary>
		public event EventHandler<EntryChangeEventArgs> EntryChangeEvent
		{
			add
			{
				EventHandler<EntryChangeEventArgs> oldHandler;
				EventHandler<EntryChangeEventArgs> assumedHandler = fEntryChangeEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<EntryChangeEventArgs> newHandler = (EventHandler<EntryChangeEventArgs>)Delegate.Combine(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fEntryChangeEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
			// Same retry loop using Delegate.Remove; removing a handler that is not in the chain
			// leaves the chain unchanged.
			remove
			{
				EventHandler<EntryChangeEventArgs> oldHandler;
				EventHandler<EntryChangeEventArgs> assumedHandler = fEntryChangeEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<EntryChangeEventArgs> newHandler = (EventHandler<EntryChangeEventArgs>)Delegate.Remove(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fEntryChangeEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
		}
		/// <summary>
		/// Same compare-exchange pattern as EntryChangeEvent, for the import start notice.
		/// </summary>
		public event EventHandler<StartImportEventArgs> StartImportEvent
		{
			add
			{
				EventHandler<StartImportEventArgs> oldHandler;
				EventHandler<StartImportEventArgs> assumedHandler = fStartImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<StartImportEventArgs> newHandler = (EventHandler<StartImportEventArgs>)Delegate.Combine(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fStartImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
			remove
			{
				EventHandler<StartImportEventArgs> oldHandler;
				EventHandler<StartImportEventArgs> assumedHandler = fStartImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<StartImportEventArgs> newHandler = (EventHandler<StartImportEventArgs>)Delegate.Remove(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fStartImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
		}
		/// <summary>
		/// Same compare-exchange pattern, for import progress.
		/// </summary>
		public event EventHandler<ProgressImportEventArgs> ProgressImportEvent
		{
			add
			{
				EventHandler<ProgressImportEventArgs> oldHandler;
				EventHandler<ProgressImportEventArgs> assumedHandler = fProgressImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<ProgressImportEventArgs> newHandler = (EventHandler<ProgressImportEventArgs>)Delegate.Combine(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fProgressImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
			remove
			{
				EventHandler<ProgressImportEventArgs> oldHandler;
				EventHandler<ProgressImportEventArgs> assumedHandler = fProgressImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<ProgressImportEventArgs> newHandler = (EventHandler<ProgressImportEventArgs>)Delegate.Remove(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fProgressImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
		}
		/// <summary>
		/// Same compare-exchange pattern, for import completion.
		/// </summary>
		public event EventHandler<EventArgs> DoneImportEvent
		{
			add
			{
				EventHandler<EventArgs> oldHandler;
				EventHandler<EventArgs> assumedHandler = fDoneImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fDoneImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
			remove
			{
				EventHandler<EventArgs> oldHandler;
				EventHandler<EventArgs> assumedHandler = fDoneImportEvent;
				do
				{
					oldHandler = assumedHandler;
					EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(oldHandler, value);
					assumedHandler = System.Threading.Interlocked.CompareExchange(ref fDoneImportEvent, newHandler, oldHandler);
				} while (assumedHandler != oldHandler);
			}
		}
		#endregion
		#endregion
		#region Constructive
		/// <summary>
		/// Subscribes to all four helper callbacks at once, so events can arrive as soon as
		/// construction ends; a null helper throws NullReferenceException here.
		/// </summary>
		public EntryChangeWatcher(EntryHelperLib.DictionaryEntryHelperClass entryHelper)
		{
			fEntryHelper = entryHelper;
			fEntryHelper.DictionaryEntryChanged += fEntryHelper_DictionaryEntryChanged;
			fEntryHelper.StartImport += fEntryHelper_StartImport;
			fEntryHelper.ProgressImport += fEntryHelper_ProgressImport;
			fEntryHelper.DoneImport += fEntryHelper_DoneImport;
		}
		#endregion
		#region Handle Entry Helper
		private void fEntryHelper_DictionaryEntryChanged(
			string dictName,
			string strOldSource,
			string strOldSourcePlural,
			string strOldSourcePOS,
			string strOldSourcePattern,
			string strOldSourceGender,
			string strOldTarget,
			string strOldTargetPlural,
			string strOldTargetPOS,
			string strOldTargetPattern,
			string strOldTargetGender,
			string strNewSource,
			string strNewSourcePlural,
			string strNewSourcePOS,
			string strNewSourcePattern,
			string strNewSourceGender,
			string strNewTarget,
			string strNewTargetPlural,
			string strNewTargetPOS,
			string strNewTargetPattern,
			string strNewTargetGender
			)
		{
			// Reading the field into a local first means a concurrent unsubscribe cannot turn the
			// chain null between the check and the call.
			EventHandler<EntryChangeEventArgs> handler = fEntryChangeEvent;
			if (handler != null)
			{
				EntryChangeEventArgs args = new EntryChangeEventArgs(
					dictName,
					strOldSource,
					strOldSourcePlural,
					strOldSourcePOS,
					strOldSourcePattern,
					strOldSourceGender,
					strOldTarget,
					strOldTargetPlural,
					strOldTargetPOS,
					strOldTargetPattern,
					strOldTargetGender,
					strNewSource,
					strNewSourcePlural,
					strNewSourcePOS,
					strNewSourcePattern,
					strNewSourceGender,
					strNewTarget,
					strNewTargetPlural,
					strNewTargetPOS,
					strNewTargetPattern,
					strNewTargetGender
				);
				handler(this, args);
			}
		}
		private void fEntryHelper_StartImport(int nTotal)
		{
			// Same local-copy pattern as the change handler; nothing is raised when no one is
			// subscribed.
			EventHandler<StartImportEventArgs> handler = fStartImportEvent;
			if (handler != null)
			{
				StartImportEventArgs args = new StartImportEventArgs(nTotal);
				handler(this, args);
			}
		}
		private void fEntryHelper_ProgressImport(int nImport)
		{
			// Same local-copy pattern; the count is passed through unchanged.
			EventHandler<ProgressImportEventArgs> handler = fProgressImportEvent;
			if (handler != null)
			{
				ProgressImportEventArgs args = new ProgressImportEventArgs(nImport);
				handler(this, args);
			}
		}
		private void fEntryHelper_DoneImport()
		{
			// Same local-copy pattern; completion carries no data, so a plain EventArgs is sent.
			EventHandler<EventArgs> handler = fDoneImportEvent;
			if (handler != null)
			{
				EventArgs args = new EventArgs();
				handler(this, args);
			}
		}
		#endregion
	}
}
