// Stands in for the vendor's (Infragistics) WinForms control library: the group box and the print
// preview dialog.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	// Names as the forms' designer code spells them.
	public enum GroupBoxBorderStyle { Default, Rectangle, RectangularSolid, Rounded2, Get }

	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		Appearance _appearance;

		public Appearance Appearance { get => _appearance; set { _appearance = value; Appearance.Apply(value, this); } }
		public GroupBoxBorderStyle BorderStyle { get; set; }
		public Color BackColorInternal { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace Infragistics.Win.Printing
{
	public class UltraPrintPreviewDialog : Component
	{
		public UltraPrintPreviewDialog(IContainer container)
		{
			container?.Add(this);
		}

		public string Name { get; set; }
		public PrintDocument Document { get; set; }

		public DialogResult ShowDialog(IWin32Window owner)
		{
			using (var dialog = new PrintPreviewDialog { Document = Document })
				return dialog.ShowDialog(owner);
		}
	}
}
