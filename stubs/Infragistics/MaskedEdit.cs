// Stands in for the vendor's (Infragistics) WinForms control library: the masked editor, on a TextBox.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum EditAsType { String, Number }

	// A mask with 'n' is a number: '$' leads, ',' groups thousands between digits, '.' is the
	// decimal point, and the number is right-aligned in the mask's width. Other masks fill '#', '9'
	// (digit) and 'A' (letter or digit) positions around literal characters. Text keeps the literals
	// and shows unfilled positions as spaces.
	public class UltraMaskedEdit : TextBox
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		Appearance _appearance;
		string _mask = "";
		string _last;

		public event EventHandler ValueChanged;

		public EditAsType EditAs { get; set; }
		public char PromptChar { get; set; } = '_';
		public Appearance Appearance { get => _appearance; set { _appearance = value; Appearance.Apply(value, this); } }

		public string InputMask
		{
			get => _mask;
			set { _mask = value ?? ""; base.Text = Apply(base.Text); }
		}

		public new string Text
		{
			get => Apply(base.Text);
			set => base.Text = Apply(value ?? "");
		}

		// Value returns this same object while the editor is empty, so callers compare the two by reference.
		public object MinValue => DBNull.Value;

		// A number (EditAs Number with a number mask) or the text; MinValue when empty.
		public object Value
		{
			get
			{
				string t = Text;
				if (t == Apply(""))
					return MinValue;
				return EditAs == EditAsType.Number && IsNumber && ParseNumber(t, out decimal d) ? d : (object)t;
			}
			set => Text = value is IFormattable f ? f.ToString(null, Inv) : Convert.ToString(value, Inv);
		}

		bool IsNumber => _mask.Contains('n');

		static bool ParseNumber(string s, out decimal d) =>
			decimal.TryParse(new string(s.Where(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), NumberStyles.Number, Inv, out d);

		string Apply(string raw)
		{
			if (_mask.Length == 0)
				return raw;
			if (IsNumber)
			{
				int dot = _mask.IndexOf('.');
				int frac = dot < 0 ? 0 : _mask.Length - dot - 1;
				string prefix = _mask.StartsWith("$") ? "$" : "";
				string body = ParseNumber(raw, out decimal d)
					? d.ToString((_mask.Contains(',') ? "#,0" : "0") + (frac > 0 ? "." + new string('0', frac) : ""), Inv)
					: (frac > 0 ? "." + new string(' ', frac) : "");
				return prefix + body.PadLeft(_mask.Length - prefix.Length);
			}
			char[] text = _mask.Select(m => IsSlot(m) ? ' ' : m).ToArray();
			int p = 0;
			foreach (char c in raw)
			{
				while (p < _mask.Length && !IsSlot(_mask[p]) && _mask[p] != c)
					p++;
				if (p >= _mask.Length)
					break;
				if (!IsSlot(_mask[p]) || c == ' ' || c == PromptChar)
					p++;
				else if (_mask[p] == 'A' ? char.IsLetterOrDigit(c) : char.IsDigit(c))
					text[p++] = c;
				else if (_mask.IndexOf(c, p) is int k && k >= 0 && !IsSlot(_mask[k]))
					p = k + 1;
			}
			return new string(text);
		}

		static bool IsSlot(char m) => m == '#' || m == '9' || m == 'A';

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			string t = Text;
			if (t != _last)
			{
				_last = t;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		// A number is edited plain and shown in its mask again on leaving.
		protected override void OnEnter(EventArgs e)
		{
			if (IsNumber && !ReadOnly)
				base.Text = ParseNumber(base.Text, out decimal d) ? d.ToString(Inv) : "";
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.Text = Text;
			base.OnLeave(e);
		}
	}
}
