using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Specification of a light in the workspace.
	/// 
	/// Brief class description:
	/// OccWsRapidLight (OccRapidLight) - rapid occurrence creation version, contains all api properties for a light in the workspace.
	/// 
	/// This class extends the following class(es):  
	/// BaseWsRapidSpecialComponent, ISpecialComponentBase, IPinBase, IControlPoint, IOccurrence, IApiObject, IUserDefinedProperties, IReplaceable, IWireHarnessAddable, ICableUnitAddable, ITranslatable, IElectricalOptionsMember, IPinHost, IComplexEntityAddable, IExportable3D, IGraphicalOccurrence, IRPAddPin
	/// </summary>
	public class OccWsRapidLight : BaseWsRapidSpecialComponent, IOccRapidLight
	{
		#region Constructors and Initializers

		/// <summary>
		/// All state lives in the project object found by ID. The ratings below are only forwarded.
		/// </summary>
		internal OccWsRapidLight(string id)
			: base(id) { }

		#endregion Constructors and Initializers

		#region Methods and Properties

		#region PowerConsumption

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.PowerProperty PowerConsumption
		{
			// Reading and writing go through OccSpecialComponentExtension, which is shared with
			// other special components. Validation and undo handling come from there, not from
			// this class.
			get { return OccSpecialComponentExtension.GetPowerConsumption(this); }
			set { OccSpecialComponentExtension.SetPowerConsumption(this, value); }
		}
		#endregion

		#region RatedCurrent

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.CurrentProperty RatedCurrent
		{
			// Rated current uses the same shared get and set helpers as power consumption, so
			// behaviour is the same for both ratings.
			get { return OccSpecialComponentExtension.GetRatedCurrent(this); }
			set { OccSpecialComponentExtension.SetRatedCurrent(this, value); }
		}
		#endregion
		#endregion // Methods and Properties
	}
}
