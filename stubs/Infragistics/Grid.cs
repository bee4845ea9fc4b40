// Stands in for the vendor's (Infragistics) WinForms control library: the grid, on a read-only
// DataGridView. Each DataSource set (a DataTable) rebuilds the columns, raises InitializeLayout,
// fills the rows from the table's default view and raises InitializeRow for each.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, Disabled }
	public enum AllowColMoving { Default, NotAllowed }
	public enum AllowColSizing { Default, None }
	public enum AllowColSwapping { Default, NotAllowed }
	public enum AutoFitStyle { None, ResizeAllColumns }
	public enum ButtonDisplayStyle { Default, Always }
	public enum ColumnStyle { Default, Button }
	public enum MergedCellStyle { Default, Always }
	public enum ScrollStyle { Default, Immediate }
	public enum SelectType { Default, None }

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
		public UltraGridLayout Layout { get; }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row) { Row = row; }
		public UltraGridRow Row { get; }
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell) { Cell = cell; }
		public UltraGridCell Cell { get; }
	}

	public class UltraGridLayout
	{
		public UltraGridBand[] Bands { get; } = { new UltraGridBand() };
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public Appearance Appearance { get; set; }
		public Appearance CaptionAppearance { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementBorderStyle BorderStyleCaption { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
	}

	public class UltraGridOverride
	{
		public AllowColMoving AllowColMoving { get; set; }
		public AllowColSizing AllowColSizing { get; set; }
		public AllowColSwapping AllowColSwapping { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleHeader { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public int CellPadding { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public MergedCellStyle MergedCellStyle { get; set; }
		public Appearance RowAppearance { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public Appearance SelectedRowAppearance { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeRow { get; set; }
	}

	public class UltraGridBand
	{
		public ColumnsCollection Columns { get; } = new ColumnsCollection();
	}

	// Adding a key twice throws.
	public class ColumnsCollection : KeyedCollection<string, UltraGridColumn>
	{
		public bool Exists(string key) => Contains(key);

		public UltraGridColumn Add(string key)
		{
			var column = new UltraGridColumn(key, Count);
			Add(column);
			return column;
		}

		protected override string GetKeyForItem(UltraGridColumn item) => item.Key;
	}

	public class ColumnHeader
	{
		public string Caption { get; set; }
		public int VisiblePosition { get; set; }
		public Appearance Appearance { get; } = new Appearance();
	}

	public class UltraGridColumn
	{
		internal UltraGridColumn(string key, int position)
		{
			Key = key;
			Header = new ColumnHeader { Caption = key, VisiblePosition = position };
		}

		public string Key { get; }
		public ColumnHeader Header { get; }
		public bool Hidden { get; set; }
		public int Width { get; set; }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public ColumnStyle Style { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public Appearance CellButtonAppearance { get; } = new Appearance();
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public Activation CellActivation { get; set; }
	}

	public class UltraGridRow
	{
		internal UltraGridRow(DataGridViewRow row) { Cells = new CellsCollection(this, row); }
		public CellsCollection Cells { get; }
	}

	public class CellsCollection
	{
		readonly UltraGridRow _row;
		readonly DataGridViewRow _cells;

		internal CellsCollection(UltraGridRow row, DataGridViewRow cells)
		{
			_row = row;
			_cells = cells;
		}

		public UltraGridCell this[string key] => new UltraGridCell(_row, _cells.Cells[key]);
	}

	public class UltraGridCell
	{
		readonly DataGridViewCell _cell;

		internal UltraGridCell(UltraGridRow row, DataGridViewCell cell)
		{
			Row = row;
			_cell = cell;
		}

		public UltraGridRow Row { get; }
		public object Value { get => _cell.Value; set => _cell.Value = value; }
		public string Text => Convert.ToString(_cell.Value);
	}

	public class UltraGrid : Control, ISupportInitialize
	{
		/// <summary>
		/// ReadOnly here means no cell can be edited, unlike Infragistics, where cells are editable
		/// by default; CellActivation is never read.
		/// </summary>
		readonly DataGridView _view = new DataGridView
		{
			Dock = DockStyle.Fill,
			ReadOnly = true,
			AllowUserToAddRows = false,
			AllowUserToDeleteRows = false,
			RowHeadersVisible = false,
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
			SelectionMode = DataGridViewSelectionMode.FullRowSelect,
			BackgroundColor = SystemColors.Window,
		};
		object _dataSource;

		public UltraGrid()
		{
			Controls.Add(_view);
			_view.CellContentClick += (s, e) =>
			{
				if (e.RowIndex >= 0 && _view.Columns[e.ColumnIndex] is DataGridViewButtonColumn column)
					ClickCellButton?.Invoke(this, new CellEventArgs(new UltraGridRow(_view.Rows[e.RowIndex]).Cells[column.Name]));
			};
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event CellEventHandler ClickCellButton;

		public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();

		public object DataSource
		{
			get => _dataSource;
			set
			{
				_dataSource = value;
				ColumnsCollection columns = DisplayLayout.Bands[0].Columns;
				columns.Clear();
				_view.Rows.Clear();
				_view.Columns.Clear();
				// Only a DataTable fills the grid, and any other source leaves it empty, unlike
				// Infragistics, which also binds data views, data sets and lists.
				if (!(value is DataTable table))
					return;
				foreach (DataColumn c in table.Columns)
					columns.Add(c.ColumnName);
				InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
				// Of the column settings only Key, Caption, VisiblePosition, Hidden, Width and
				// Style reach the view. The rest, and every layout and override setting, are kept
				// but ignored, unlike Infragistics, which applies them.
				foreach (UltraGridColumn c in columns.OrderBy(c => c.Header.VisiblePosition))
				{
					DataGridViewColumn view = c.Style == ColumnStyle.Button ? new DataGridViewButtonColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
					view.Name = c.Key;
					view.HeaderText = c.Header.Caption;
					view.Visible = !c.Hidden;
					view.SortMode = DataGridViewColumnSortMode.NotSortable;
					if (c.Width > 0)
					{
						view.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
						view.Width = c.Width;
					}
					_view.Columns.Add(view);
				}
				// The values are copied once, so later changes to the table do not show, unlike
				// the bound Infragistics grid.
				foreach (DataRowView r in table.DefaultView)
				{
					DataGridViewRow row = _view.Rows[_view.Rows.Add()];
					foreach (DataColumn c in table.Columns)
						row.Cells[c.ColumnName].Value = r[c.ColumnName];
					InitializeRow?.Invoke(this, new InitializeRowEventArgs(new UltraGridRow(row)));
				}
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
