/*
 * Represents a resistor on the nailboard that also carries fan support. It reuses the resistor
 * drawing and display settings of OccNResistor and adds a persisted FanSupport object. The
 * property-grid properties and each layout override hand this instance to
 * UtilitiesFanSpecialComponent. The overrides also pass the matching base method as a delegate, so
 * the helper runs the ordinary resistor logic together with the fan handling. The FanSupport is
 * created only by the full constructor, after base construction.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
	/// <summary>
	/// The class is stored under the "o2_fanrespnt" key and its fan support under "fansupp",
	/// alongside whatever the base classes persist.
	/// </summary>
	[Serializable]
	[SerializedClass("o2_fanrespnt")]
	public class OccNFanResistorPoint : OccNResistor, IOccFanSpecialComponent {
		[SerializedAttribute("fansupp")] 
		protected FanSupport _fanSupp;

		/// <summary>
		/// Leaves _fanSupp unset. The OccNResistor parameterless constructor still runs its own
		/// Initialize, so the type is nRESISTOR on this path too.
		/// </summary>
		public OccNFanResistorPoint() {}

		/// <summary>
		/// The base constructor runs first, so the helper receives an already initialised resistor
		/// as this, and the returned FanSupport is stored before the type is set.
		/// </summary>
		public OccNFanResistorPoint(FlexNailboard nailboard, Flex2DDrawingInputs inputs, OccResistor occResistor, List<BaseReportEntry> resistorEntries) : base(nailboard, inputs, occResistor, resistorEntries) {
			_fanSupp = UtilitiesFanSpecialComponent.GetNewFanSupport(this, nailboard, inputs, occResistor, resistorEntries);
			Initialize();
		}

		private void Initialize() { _type = OCC_TYPE.nRESISTOR; }

		#region UI
		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor", Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
		public IFanPoint FanInfoUI {
			// The value is read through the helper from this instance rather than from a field of
			// its own.
			get => UtilitiesFanSpecialComponent.GetFanInfoUI(this);
		    set { }
		}

		[EditableAttribute(Name = "pgnShowPinNotes2", Description = "pgdShowPinNotes", Category = "pgcAdvanced")]
		public bool FanShowNotesUI {
			get => UtilitiesFanSpecialComponent.GetFanShowNotesUI(this);
		    // Both accessors delegate to the helper with this instance; the fan inners and font
		    // properties below follow the same pattern.
		    set => UtilitiesFanSpecialComponent.SetFanShowNotesUI(this, value);
		}

		[EditableAttribute(Name = "pgnShowInners2", Description = "pgdShowInners2", Category = "pgcAdvanced")]
		public bool FanShowInnersUI {
			get => UtilitiesFanSpecialComponent.GetFanShowInnerUI(this);
		    set => UtilitiesFanSpecialComponent.SetFanShowInnersUI(this, value);
		}

		[EditableAttribute(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public FlexFont FanFontUI {
			get => UtilitiesFanSpecialComponent.GetFanFontUI(this);
		    set => UtilitiesFanSpecialComponent.SetFanFontUI(this, value);
		}
		#endregion

		/// <summary>
		/// Draws the same way as a plain resistor: an R2DNResistor at center, rotated by
		/// ComputeRotation.
		/// </summary>
		protected override R2DNSpecialComponentPoint CreateMyRenderable(Point3 center, float size, bool spliceView, float resistorSize, FlexColor color, bool register) => 
			new R2DNResistor(center, size, ComputeRotation(), spliceView, resistorSize, color, register);

		/// <summary>
		/// The line style comes from the Resistor entry of the nailboard display configuration.
		/// </summary>
		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf) => dConf.Resistor;

		#region IOccFanSpecialComponent
		public override void AnalyzePointRelations(Flex2DDrawingInputs inps) {
			// The base method is passed as a delegate, so the helper runs the normal relation
			// analysis as part of its fan handling. The arrange, correct, find, load and renumber
			// overrides below use the same pattern.
			UtilitiesFanSpecialComponent.AnalyzePointRelations(this, base.AnalyzePointRelations, inps);
		}

		public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, Point3 myPosition, string inCPathId, ArrangeType arrangeType) {
			UtilitiesFanSpecialComponent.ArrangeRelationPoints(this, base.ArrangeRelationPoints, senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
		}

		public override void CorrectPosition(Point3 correction) {
			UtilitiesFanSpecialComponent.CorrectPossition(this, base.CorrectPosition, correction);
		}

		public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId) {
			return UtilitiesFanSpecialComponent.FindAllBunchSkeletOccs(this, base.FindAllBunchSkeletOccs, occPaths, occParts, senderId, stopId);
		}
		public override void AfterFullLoaded(bool graphicsLoaded) {
			// The lambda captures graphicsLoaded, so the helper receives the base call as a
			// parameterless action.
			UtilitiesFanSpecialComponent.AfterFullLoaded(this, () => {
				base.AfterFullLoaded(graphicsLoaded);
			});
		}

		public override void AfterRenumber(Dictionary<string, string> oldNewIDs) {
			UtilitiesFanSpecialComponent.AfterRenumber(this, base.AfterRenumber, oldNewIDs);
		}
		#endregion

		#region IOccFanSpecialComponent

		/// <summary>
		/// Reports Resistor, the same as OccNResistor, so a fan resistor is classified like a plain
		/// one.
		/// </summary>
		public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Resistor;

		public FanSupport FanSupp {
			get => _fanSupp;
			set => _fanSupp = value;
		}

		/// <summary>
		/// Returns the same object as FanSupp through the IFanSupport interface; no copy is made.
		/// </summary>
		public IFanSupport FanSupport => FanSupp;

		#endregion
	}
}
