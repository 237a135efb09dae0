/*
 * Single conductor of a cable, exposing its electrical and mechanical data as API properties and
 * always allowing connections. Each property is wrapped once from the matching entity field when
 * the wire is constructed, so later changes to the entity are not seen here.
 */
using core = QUADATO.Harness.Core;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using ApiProperties = QUADATO.Harness.API.ApiProperties;
using ProjectFactories = QUADATO.Harness.API.Internal.Factories;

namespace QUADATO.Harness.API.LibraryParts.CableEntities
{
    public class CableWireInfo : BaseCableGraphicalEntityInfo
	{
		public ApiProperties.BooleanProperty MultiColor { get; }
		public ApiProperties.ColorProperty StripeColor { get; }
		public ApiProperties.DecimalProperty MinimalBendingRadiusFactor { get; }
		public ApiProperties.CurrentProperty MaxCurrent { get; }
		public ApiProperties.VoltageProperty MaxVoltage { get; }
		public ApiProperties.ResistivityProperty Resistivity { get; }
		public ApiProperties.TextProperty Strands { get; }
		public ApiProperties.AreaProperty CrossSection { get; }
		public ApiProperties.BooleanProperty Insulation { get; }
		public ApiProperties.LengthProperty OutsideDiameter { get; }

		/// <summary>
		/// Always true, unlike the shield, which depends on Conductive, and the insulator, which is
		/// always false.
		/// </summary>
		internal override bool Connectable => true;

		internal CableWireInfo(LibEntities.CableEntWire entity) : base(entity) 
		{
			MultiColor = new ApiProperties.BooleanProperty(entity.Multicolor);
			StripeColor = new ApiProperties.ColorProperty(entity.StripeColor);
			// The minimal bending radius factor comes from the entity's MaxBendRadius_VH field.
			MinimalBendingRadiusFactor = new ApiProperties.DecimalProperty(entity.MaxBendRadius_VH);
			MaxCurrent = new ApiProperties.CurrentProperty(entity.Current_VH);
			MaxVoltage = new ApiProperties.VoltageProperty(entity.Voltage_VH);
			Resistivity = new ApiProperties.ResistivityProperty(entity.Resistivity_VH);
			Strands = new ApiProperties.TextProperty(entity.Strands);
			// The cross-section area is read from CoreSize_VH.
			CrossSection = new ApiProperties.AreaProperty(entity.CoreSize_VH);
			// Insulation is taken from Insulation_PG, not from one of the _VH fields the other
			// properties use.
			Insulation = new ApiProperties.BooleanProperty(entity.Insulation_PG);
			OutsideDiameter = new ApiProperties.LengthProperty(entity.OutDiameter_VH);
		}
	}
}
