using System;

namespace FractalLib
{
	/// <summary>
	/// The 2x2 select of the start corners: cells 1..4 are top left, top right, bottom left, bottom right
	/// </summary>
	public class AutomataCornerSelect : AutomataCells
	{
		public AutomataCornerSelect() : base(2)
		{
		}
		public bool Cell1On { get { return GetCell(1); } set { SetCell(1, value); } }
		public bool Cell2On { get { return GetCell(2); } set { SetCell(2, value); } }
		public bool Cell3On { get { return GetCell(3); } set { SetCell(3, value); } }
		public bool Cell4On { get { return GetCell(4); } set { SetCell(4, value); } }
	}
}
