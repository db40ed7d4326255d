/*
 * Holds a label and value pair for an entry attribute; its text form shows the label, falling back
 * to the value when the label is null or empty.
 */
using System.Windows.Forms;

namespace DalleTia.MultiDictionaryBrowser
{
	public class EntryAttrItem
	{
		#region Property
		private string m_label;
		public string Label
		{
			get { return m_label; }
			set { m_label = value; }
		}
		private string m_value;
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		#endregion

		#region Constructor
		public EntryAttrItem() : this(null, null) { }
		public EntryAttrItem(string label, string value)
		{
			Label = label;
			Value = value;
		}
		public override string ToString()
		{
			// For example, label "" with value "x" yields "x"; if both are empty or null, the
			// value itself is returned.
			if (string.IsNullOrEmpty(Label))
				return Value;
			else
				return Label;
		}
		
		#endregion
	}
}
