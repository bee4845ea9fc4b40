// Stands in for the vendor's (Infragistics) WinForms control library: the combo and date editors,
// on a ComboBox and a TextBox.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		Appearance _appearance;

		public UltraComboEditor()
		{
			Items = new ValueListItemsCollection(base.Items);
		}

		public event EventHandler ValueChanged;

		public new ValueListItemsCollection Items { get; }
		public new ValueListItem SelectedItem => (ValueListItem)base.SelectedItem;
		public Appearance Appearance { get => _appearance; set { _appearance = value; Appearance.Apply(value, this); } }
		public Appearance ItemAppearance { get; set; }

		public new DropDownStyle DropDownStyle
		{
			get => base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown;
			set => base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
		}

		// The data value of the selected item; setting it selects the first item holding that value.
		public object Value
		{
			get => SelectedItem?.DataValue;
			set
			{
				int index = -1;
				for (int i = 0; i < base.Items.Count && index < 0; i++)
					if (Equals(((ValueListItem)base.Items[i]).DataValue, value))
						index = i;
				SelectedIndex = index;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	// A date typed as text. Value is the date (time of day dropped) or null when the text is no date.
	public class UltraDateTimeEditor : TextBox, ISupportInitialize
	{
		Appearance _appearance;
		DateTime _maxDate = DateTime.MaxValue;
		object _last;

		public event EventHandler ValueChanged;

		public Appearance Appearance { get => _appearance; set { _appearance = value; Appearance.Apply(value, this); } }

		public object Value
		{
			get => DateTime.TryParse(Text, out DateTime d) ? (object)d.Date : null;
			set
			{
				string s = value is DateTime dt ? dt.ToString() : Convert.ToString(value);
				Text = DateTime.TryParse(s, out DateTime d) ? (d > MaxDate ? MaxDate : d).ToShortDateString() : "";
			}
		}

		public DateTime DateTime
		{
			get => Value is DateTime d ? d : DateTime.MinValue;
			set => Value = value;
		}

		// A later value is brought down to the new maximum.
		public DateTime MaxDate
		{
			get => _maxDate;
			set
			{
				_maxDate = value;
				if (Value is DateTime d && d > value)
					Value = value;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			object v = Value;
			if (!Equals(v, _last))
			{
				_last = v;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		// Typed text is shown as a short date, held to MaxDate.
		protected override void OnLeave(EventArgs e)
		{
			if (Value != null)
				Value = Value;
			base.OnLeave(e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
