using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	/// <summary>
	/// A base class for both <see cref="OccWdPart">part</see> and <see cref="OccWdCablingDevice">auxiliary cabling device</see> pins.
	/// </summary>
	public abstract class BaseWdPin : BaseWdOccurrence, IPinBase
	{
		/// <summary>
		/// <see langword="true">True</see> if the pin is a so called flat pin (without any representation on the drawing and thus non-editable), <see langword="false">false</see> otherwise.
		/// </summary>
		public abstract bool IsFlat
		{
			// Flat pins have no drawing representation, so callers should treat them as
			// non-editable.
			get;
		}

		/// <summary>
		/// Implementation of <see cref="IPinBase.GetConnectedWires()"/>.
		/// </summary>
		public abstract IEnumerable<IReconnectable> GetConnectedWires();

		/// <summary>
		/// The constructor is internal, so new pin kinds can only be added inside this assembly.
		/// </summary>
		internal BaseWdPin(string id)
			: base(id)
		{ }
	}
}
