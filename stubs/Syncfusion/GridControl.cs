// Stands in for Syncfusion's GridControl (Syncfusion.Windows.Forms.Grid), which is paid and
// not served here: a control that paints a grid of cells, each styled by PrepareViewStyleInfo,
// with the members that GDIDraw_grid calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridSerializeCellsBehavior
	{
		SerializeValue
	}

	public delegate void GridPrepareViewStyleInfoEventHandler(object sender, GridPrepareViewStyleInfoEventArgs e);

	//! how one cell is painted
	public class GridStyleInfo
	{
		public string Text;
		public Color TextColor = SystemColors.WindowText;
		public Color BackColor = SystemColors.Window;
	}

	//! the cell about to be painted, and its style for the handler to change
	public class GridPrepareViewStyleInfoEventArgs : EventArgs
	{
		public readonly int RowIndex;
		public readonly int ColIndex;
		public readonly GridStyleInfo Style;

		public GridPrepareViewStyleInfoEventArgs(int _row, int _col, GridStyleInfo _style)
		{
			RowIndex = _row;
			ColIndex = _col;
			Style = _style;
		}
	}

	//! a range of one cell
	public class GridRangeInfo
	{
		public int Top;
		public int Left;

		public static GridRangeInfo Cell(int _row, int _col)
		{
			GridRangeInfo range = new GridRangeInfo();
			range.Top = _row;
			range.Left = _col;
			return range;
		}
	}

	//! the number of rows and columns: they run from 0 to RowCount and from 0 to ColCount
	public class GridModel
	{
		public int RowCount;
		public int ColCount;
	}

	//! row heights or column widths: the default size unless one is set
	public class GridSizeIndexer
	{
		Dictionary<int, int> m_Sizes = new Dictionary<int, int>();
		Func<int> m_Default;

		internal GridSizeIndexer(Func<int> _default)
		{
			m_Default = _default;
		}

		public int this[int _index]
		{
			get
			{
				int size;
				return m_Sizes.TryGetValue(_index, out size) ? size : m_Default();
			}
			set { m_Sizes[_index] = value; }
		}

		//! the sum of the sizes before _index
		internal int Offset(int _index)
		{
			int offset = 0;
			for(int i = 0; i < _index; i++)
			{
				offset += this[i];
			}
			return offset;
		}
	}

	public class GridControl : Control, ISupportInitialize
	{
		public event GridPrepareViewStyleInfoEventHandler PrepareViewStyleInfo;
		public readonly GridModel Model = new GridModel();
		public readonly GridSizeIndexer RowHeights;
		public readonly GridSizeIndexer ColWidths;
		public int DefaultRowHeight = 17;
		public int DefaultColWidth = 65;
		public GridSerializeCellsBehavior SerializeCellsBehavior { get; set; }
		public bool SmartSizeBox { get; set; }
		public bool UseRightToLeftCompatibleTextBox { get; set; }

		public GridControl()
		{
			RowHeights = new GridSizeIndexer(delegate { return DefaultRowHeight; });
			ColWidths = new GridSizeIndexer(delegate { return DefaultColWidth; });
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		//! repaints the cells of the range
		public void InvalidateRange(GridRangeInfo _range)
		{
			Invalidate(CellBounds(_range.Top, _range.Left));
		}

		Rectangle CellBounds(int _row, int _col)
		{
			return new Rectangle(ColWidths.Offset(_col), RowHeights.Offset(_row), ColWidths[_col], RowHeights[_row]);
		}

		//! paints each cell in the clip rectangle from the style that PrepareViewStyleInfo gives
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for(int row = 0; row <= Model.RowCount; row++)
			{
				for(int col = 0; col <= Model.ColCount; col++)
				{
					Rectangle cell = CellBounds(row, col);
					if(!cell.IntersectsWith(e.ClipRectangle))
					{
						continue;
					}
					GridStyleInfo style = new GridStyleInfo();
					if(PrepareViewStyleInfo != null)
					{
						PrepareViewStyleInfo(this, new GridPrepareViewStyleInfoEventArgs(row, col, style));
					}
					using(Brush back = new SolidBrush(style.BackColor))
					{
						e.Graphics.FillRectangle(back, cell);
					}
					if(style.Text != null)
					{
						using(Brush text = new SolidBrush(style.TextColor))
						{
							e.Graphics.DrawString(style.Text, Font, text, cell);
						}
					}
					e.Graphics.DrawRectangle(SystemPens.ControlDark, cell.X - 1, cell.Y - 1, cell.Width, cell.Height);
				}
			}
		}
	}
}
