using System;
using System.Drawing;
using System.Windows.Forms;

namespace FractalLib
{
	/// <summary>
	/// A square grid of cells, each on or off, that a click on a cell toggles;
	/// the space between the cells shows the control's BackColor
	/// </summary>
	public class AutomataCells : Control
	{
		internal const int Gap = 4;
		internal int CellsPerRow;
		internal bool[] Cells;

		public Color OnColor { get; set; }
		public Color OffColor { get; set; }
		public Color BackGroundColor { get; set; }

		protected AutomataCells(int ACellsPerRow)
		{
			CellsPerRow = ACellsPerRow;
			Cells = new bool[ACellsPerRow * ACellsPerRow];
			DoubleBuffered = true;
		}

		protected bool GetCell(int Index)
		{
			return Cells[Index - 1];
		}

		protected void SetCell(int Index, bool Value)
		{
			Cells[Index - 1] = Value;
			Invalidate();
		}

		/// <summary>
		/// Whether a click may toggle the cell (numbered from 1, row by row from the top left)
		/// </summary>
		protected virtual bool CellClickable(int Index)
		{
			return true;
		}

		internal Rectangle CellBounds(int Index)
		{
			int CellWidth = (ClientSize.Width - Gap * (CellsPerRow + 1)) / CellsPerRow;
			int CellHeight = (ClientSize.Height - Gap * (CellsPerRow + 1)) / CellsPerRow;
			int Column = (Index - 1) % CellsPerRow;
			int Row = (Index - 1) / CellsPerRow;
			return new Rectangle(Gap + Column * (CellWidth + Gap), Gap + Row * (CellHeight + Gap), CellWidth, CellHeight);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			for (int Index = 1; Index <= Cells.Length; Index++)
			{
				using (var Brush = new SolidBrush(GetCell(Index) ? OnColor : OffColor))
					e.Graphics.FillRectangle(Brush, CellBounds(Index));
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// A mouse click toggles the cell under it and repaints, before Click reaches the handlers
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			var Mouse = e as MouseEventArgs;
			for (int Index = 1; Mouse != null && Index <= Cells.Length; Index++)
			{
				if (CellClickable(Index) && CellBounds(Index).Contains(Mouse.Location))
				{
					Cells[Index - 1] = !Cells[Index - 1];
					Refresh();
				}
			}
			base.OnClick(e);
		}
	}
}
