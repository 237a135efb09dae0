using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
	/// <summary>
	/// Specification of a resistor in the workspace.
	/// 
	/// Brief class description:
	/// OccWsRapidResistor (OccRapidResistor) - rapid occurrence creation version, contains all api properties for a resistor in the workspace.
	/// 
	/// This class extends the following class(es):  
	/// BaseWsRapidSpecialComponent, ISpecialComponentBase, IPinBase, IControlPoint, IOccurrence, IApiObject, IUserDefinedProperties, IReplaceable, IWireHarnessAddable, ICableUnitAddable, ITranslatable, IElectricalOptionsMember, IPinHost, IComplexEntityAddable, IExportable3D, IGraphicalOccurrence, IRPAddPin
	/// </summary>
	public class OccWsRapidResistor : BaseWsRapidSpecialComponent, IOccRapidResistor
	{
		#region Constructors and Initializers

		/// <summary>
		/// Only the ID is kept. Every rating is read from and written to the project object through
		/// OccSpecialComponentExtension.
		/// </summary>
		internal OccWsRapidResistor(string id)
			: base(id) { }

		#endregion Constructors and Initializers

		#region Methods and Properties

		#region Resistance

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.ResistanceProperty Resistance
		{
			// The shared extension helpers handle the resistance value, so null handling, unit
			// conversion and undo behaviour are defined there, not in this class.
			get { return OccSpecialComponentExtension.GetResistance(this); }
			set { OccSpecialComponentExtension.SetResistance(this, value); }
		}
		#endregion

		#region PowerDissipation

		/// <inheritdoc />
		public QUADATO.Harness.API.ApiProperties.PowerProperty PowerDissipation
		{
			// Power dissipation uses the same shared helper path as Resistance. Any change to how
			// these helpers behave affects lights and resistors alike.
			get { return OccSpecialComponentExtension.GetPowerDissipation(this); }
			set { OccSpecialComponentExtension.SetPowerDissipation(this, value); }
		}
		#endregion
		#endregion // Methods and Properties
	}
}
