namespace CalculationThread
{
	/// <summary>
	/// Called by TCalculationThread with the bitmap that it has computed
	/// </summary>
	public delegate void TOnCalculationComplete(System.Drawing.Bitmap CalculationBitmap);
}
