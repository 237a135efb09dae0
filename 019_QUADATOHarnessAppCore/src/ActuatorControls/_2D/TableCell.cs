using QUADATO.Harness.AppCore.ActuatorControls._2D;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.AppCore.ActuatorControls._2D
{
	/// <summary>
	/// A table cell, contains a value and optionally other data.
	/// </summary>
	internal class TableCell
	{
		#region ----------------------- PUBLIC PROPERTIES --------------------------------

		/// <summary>
		/// the value of the cell.
		/// </summary>
		public string Value
		{ get; set; }

		/// <summary>
		/// The arbitrary number of other data.
		/// </summary>
		public object Data
		{ get; set; }

		#endregion ------------------ PUBLIC PROPERTIES -----------------------------------

		#region -------------------------- PUBLIC METHODS ------------------------------------

		/// <summary>
		/// Return the text of the cell.
		/// </summary>
		public override string ToString()
		{
			// This returns Value unchanged, so it is null when no value was set. Data is never
			// part of the text.
			return Value;
		}
		#endregion --------------------- PUBLIC METHODS -------------------------------------
	}
}
