using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workspace;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Occurrence class represents interface for creation and editing of capacitor occurrence.
	/// </summary>
	public class OccWsRapidCapacitor : BaseWsRapidSpecialComponent, IOccRapidCapacitor
	{
		/// <summary>
		/// Initializes an instance of <see cref="OccWsRapidCapacitor"/> with the passed id.
		/// </summary>
		/// <param name="id">Fully qualified id of a rapid special component occurrence (for instance "Capacitor_1_2").
		/// ID must match the ID of an existing occurrence in the project file if it is to be opened. If there is a need to add a
		/// new rapid special component occurrence, the ID must contain only child index number (such as "#2"). New capacitor will be added inside a new parent instance.
		/// If the ID does not match the requirements, an exception will be thrown.</param>
		internal OccWsRapidCapacitor(string id) : base(id)
		{

		}

		/// <summary>
		/// Proper encapsulation of parameter 'Maximum voltage'
		/// </summary>
		public ApiProperties.VoltageProperty MaxVoltage
		{
			// The value is read on each access through an extension helper, not cached, so it
			// reflects the occurrence's current state in the project.
			get => this.GetMaxVoltage();
			// Writing goes through the helper, so the new maximum voltage is applied to the
			// occurrence itself rather than held in this wrapper.
			set => this.SetMaxVoltage(value);
		}
		/// <summary>
		/// Proper encapsulation of parameter 'Capacity'
		/// </summary>
		public ApiProperties.CapacitanceProperty Capacity
		{
			// Like the maximum voltage, the capacitance is fetched anew on every read through an
			// extension helper.
			get => this.GetCapacity();
			// Setting the capacitance passes the value straight to the helper, which stores it on
			// the occurrence.
			set => this.SetCapacity(value);
		}

	}
}
