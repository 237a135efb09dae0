/*
 * Represents a resistor on the nailboard. Each of its three constructors sets the type to
 * nRESISTOR. Resistance and power dissipation are read-only values taken from the library Resistor
 * entity. The resistor is drawn as an R2DNResistor rotated by ComputeRotation, and its line style
 * comes from the Resistor entry of the nailboard display configuration.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Report;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
	[SerializedClass("occnresistor")]
	public class OccNResistor : OccNSpecialComponentBase, IUVPResistor {
		public OccNResistor() { Initialize(); }
		public OccNResistor(FlexNailboard nailboard, OccResistor occResistor) : base(nailboard, occResistor) { Initialize(); }
		public OccNResistor(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccResistor occResistor, List<BaseReportEntry> fuseEntries) : base(nailboard, inputs, occResistor, fuseEntries) { Initialize(); }

		#region UI
		/// <summary>
		/// The null-conditional chain gives null when there is no Resistor entity or it has no
		/// resistance value.
		/// </summary>
		[EditableAttribute("pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, true)]
		public ValueHolder Resistance => ResistorEntity?.Resistance?.ValueHolder;

		[EditableAttribute("pgnPowerDissipation", "pgdPowerDissipation", "pgcGeneral", UNIT_CLASS.POWER, true)]
		public ValueHolder PowerDissipation => ResistorEntity?.PowerDissipation?.ValueHolder;

		#endregion

		public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Resistor;

		/// <summary>
		/// The as-cast yields null when the library entity is missing or is not a Resistor, and
		/// both UI values then read as null.
		/// </summary>
		protected Resistor ResistorEntity => (GetLibEntity() as Resistor);

		private void Initialize() { _type = OCC_TYPE.nRESISTOR; }

		protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center, float size, bool spliceView, float resistorSize, FlexColor color, bool register) {
			// The rotation is recomputed each time a renderable is created, so it follows the
			// current layout.
			var rotation = ComputeRotation();
			return new R2DNResistor(center, size, rotation, spliceView, resistorSize, color, register);
		}

		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf) {
			return dConf.Resistor;
		}

	}
}
