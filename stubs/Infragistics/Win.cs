// Stands in for the vendor's (Infragistics) WinForms control library: shared appearance types,
// enums and value-list items. Appearance settings are kept but only their colours are used.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Default, Left, Center }
	public enum VAlign { Default, Middle }
	public enum Alpha { Default, Opaque, UseAlphaLevel }
	public enum GradientStyle { Default, Vertical }
	public enum UIElementBorderStyle { Default, None, Solid }
	public enum DropDownStyle { Default, DropDown, DropDownList }

	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
		public string BoldAsString { get; set; }
	}

	public class Appearance
	{
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color BackColorDisabled { get; set; }
		public Color BackColorDisabled2 { get; set; }
		public Alpha BackColorAlpha { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public Color ForeColor { get; set; }
		public FontData FontData { get; } = new FontData();
		public HAlign TextHAlign { get; set; }
		public string TextHAlignAsString { get; set; }
		public VAlign TextVAlign { get; set; }

		// Gives the control the appearance's colours, where they are set.
		internal static void Apply(Appearance a, Control c)
		{
			if (a == null)
				return;
			if (!a.BackColor.IsEmpty)
				c.BackColor = a.BackColor;
			if (!a.ForeColor.IsEmpty)
				c.ForeColor = a.ForeColor;
		}
	}

	public class ValueListItem
	{
		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			DisplayText = displayText;
		}

		public object DataValue { get; }
		public string DisplayText { get; }
		public override string ToString() => DisplayText;
	}

	// The items of a combo editor, kept in the combo box's own list.
	public class ValueListItemsCollection
	{
		readonly ComboBox.ObjectCollection _items;

		internal ValueListItemsCollection(ComboBox.ObjectCollection items) { _items = items; }

		public ValueListItem Add(object dataValue, string displayText)
		{
			var item = new ValueListItem(dataValue, displayText);
			_items.Add(item);
			return item;
		}

		public void Clear() => _items.Clear();
	}
}
