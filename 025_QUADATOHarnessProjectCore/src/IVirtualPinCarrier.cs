/*
 * Contracts for designer occurrences that carry virtual pins, exposed as lists of virtual pins and
 * associated pins and as pin infos.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System.Collections.Generic;
	using Occurrences;
	using Occurrences.Designer;
	using Core.LibEntities;

	public interface IVirtualPinCarrier : IDesignerOccurrence
	{
		List<OccVirtualPin> GetVirtualPins();

		List<BaseOccurrence> GetAssociatedPins();

		IEnumerable<PinInfo> GetPinInfos();
	}

	public interface IVirtualPinCarrierRP : IVirtualPinCarrier
	{
		/// <summary>
		/// Typed as the interface itself and settable.
		/// </summary>
		IVirtualPinCarrierRP AddRPVirtualPin { get; set; }
		/// <summary>
		/// useSeparator defaults to true when omitted.
		/// </summary>
		string GetRPVirtualPinNamePrefix(bool useSeparator = true);
	}
}
