using System;

namespace FractalLib
{
	/// <summary>
	/// The 4x4 grid of a rule: cells 1..16 row by row from the top left; the inner twelve are the rule's points
	/// </summary>
	public class AutomataGrid : AutomataCells
	{
		public AutomataGrid() : base(4)
		{
		}
		public bool Cell1On { get { return GetCell(1); } set { SetCell(1, value); } }
		public bool Cell2On { get { return GetCell(2); } set { SetCell(2, value); } }
		public bool Cell3On { get { return GetCell(3); } set { SetCell(3, value); } }
		public bool Cell4On { get { return GetCell(4); } set { SetCell(4, value); } }
		public bool Cell5On { get { return GetCell(5); } set { SetCell(5, value); } }
		public bool Cell6On { get { return GetCell(6); } set { SetCell(6, value); } }
		public bool Cell7On { get { return GetCell(7); } set { SetCell(7, value); } }
		public bool Cell8On { get { return GetCell(8); } set { SetCell(8, value); } }
		public bool Cell9On { get { return GetCell(9); } set { SetCell(9, value); } }
		public bool Cell10On { get { return GetCell(10); } set { SetCell(10, value); } }
		public bool Cell11On { get { return GetCell(11); } set { SetCell(11, value); } }
		public bool Cell12On { get { return GetCell(12); } set { SetCell(12, value); } }
		public bool Cell13On { get { return GetCell(13); } set { SetCell(13, value); } }
		public bool Cell14On { get { return GetCell(14); } set { SetCell(14, value); } }
		public bool Cell15On { get { return GetCell(15); } set { SetCell(15, value); } }
		public bool Cell16On { get { return GetCell(16); } set { SetCell(16, value); } }

		/// <summary>
		/// The corner cells 1, 4, 13 and 16 show the corners that the rule is for: a click leaves them
		/// </summary>
		protected override bool CellClickable(int Index)
		{
			return Index != 1 && Index != 4 && Index != 13 && Index != 16;
		}
	}
}
