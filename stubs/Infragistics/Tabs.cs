// Stands in for the vendor's (Infragistics) WinForms control library: the tab control. Tabs are drawn
// in one row of equal width; the selected tab's page fills the area below, the other pages wait off
// to the side (they stay Visible, as with the vendor's control).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabLayoutStyle { Default, SingleRowSizeToFit }
}

namespace Infragistics.Win.UltraWinTabControl
{
	using Infragistics.Win.UltraWinTabs;

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class TabEventArgs : EventArgs
	{
		public TabEventArgs(UltraTab tab) { Tab = tab; }
		public UltraTab Tab { get; }
	}

	public class SelectedTabChangedEventArgs : TabEventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab tab) : base(tab) { }
	}

	public class UltraTabPageControl : Panel { }

	// Its controls are moved onto whichever page is selected.
	public class UltraTabSharedControlsPage : UltraTabPageControl { }

	public class UltraTab
	{
		bool _enabled = true;
		internal UltraTabControl Owner;

		public string Text { get; set; }
		public string Key { get; set; }
		public UltraTabPageControl TabPage { get; set; }
		/// <summary>
		/// In this stub a tab's Appearance and ActiveAppearance are only stored and never painted,
		/// whereas the vendor's control draws each tab with its appearances.
		/// </summary>
		public Appearance Appearance { get; set; }
		public Appearance ActiveAppearance { get; set; }

		// A disabled tab cannot be clicked; code may still select it.
		public bool Enabled
		{
			get => _enabled;
			set { _enabled = value; Owner?.Invalidate(); }
		}
	}

	public class UltraTabsCollection : Collection<UltraTab>
	{
		readonly UltraTabControl _owner;

		internal UltraTabsCollection(UltraTabControl owner) { _owner = owner; }

		public UltraTab this[string key] => this.First(t => t.Key == key);

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
				Add(tab);
		}

		protected override void InsertItem(int index, UltraTab item)
		{
			item.Owner = _owner;
			base.InsertItem(index, item);
			if (_owner.SelectedTab == null)
				_owner.SelectedTab = item;
			_owner.Arrange();
		}
	}

	public class UltraTabControl : Control, ISupportInitialize
	{
		const int TabHeight = 22;
		readonly List<Control> _shared = new List<Control>();
		Appearance _appearance;
		UltraTab _selected;

		public UltraTabControl()
		{
			Tabs = new UltraTabsCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabsCollection Tabs { get; }
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		public Appearance Appearance { get => _appearance; set { _appearance = value; Appearance.Apply(value, this); } }
		public Appearance SelectedTabAppearance { get; set; }
		/// <summary>
		/// In this stub TabLayoutStyle, like SelectedTabAppearance above, is only stored: tabs are
		/// always drawn in one row of equal width, whereas the vendor's control lays its tabs out
		/// by this setting.
		/// </summary>
		public TabLayoutStyle TabLayoutStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public Color ImageTransparentColor { get; set; }

		public UltraTab SelectedTab
		{
			get => _selected;
			set
			{
				if (value == _selected)
					return;
				_selected = value;
				if (SharedControlsPage != null && value?.TabPage != null)
				{
					_shared.AddRange(SharedControlsPage.Controls.Cast<Control>().ToArray());
					foreach (Control c in _shared)
						value.TabPage.Controls.Add(c);
				}
				Arrange();
				SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(value));
			}
		}

		Rectangle TabBounds(int index)
		{
			int width = (Width - 4) / Math.Max(1, Tabs.Count);
			return new Rectangle(2 + index * width, 2, width, TabHeight);
		}

		internal void Arrange()
		{
			var page = new Rectangle(2, TabHeight + 2, Width - 4, Height - TabHeight - 4);
			foreach (UltraTab tab in Tabs)
				if (tab.TabPage != null)
					tab.TabPage.Bounds = tab == _selected ? page : new Rectangle(new Point(-10000, -10000), page.Size);
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			Arrange();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < Tabs.Count; i++)
			{
				Rectangle r = TabBounds(i);
				if (Tabs[i] == _selected)
					e.Graphics.FillRectangle(SystemBrushes.ControlLightLight, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				TextRenderer.DrawText(e.Graphics, Tabs[i].Text, Font, r, Tabs[i].Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			for (int i = 0; i < Tabs.Count; i++)
				if (Tabs[i].Enabled && TabBounds(i).Contains(e.Location))
					SelectedTab = Tabs[i];
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
