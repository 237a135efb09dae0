/*
 * Adds fan support to a nailboard light point, drawing it with the light renderable and the Light
 * line style. Layout and lifecycle overrides each pass the point and a delegate bound to the
 * inherited OccNLight method to a static UtilitiesFanSpecialComponent helper, which then controls
 * when the inherited step runs. Fan data sits in the serialized _fanSupp field, set up by the full
 * constructor. The property-grid flags and font are routed through the same helper.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common.Persistence;

using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[Serializable]
	[SerializedClass("o2_fanlightpnt")]
	public class OccNFanLightPoint : OccNLight, Interfaces.IOccFanSpecialComponent
	{
		#region Constructors & Initialization

		/// <summary>
		/// This constructor creates no fan support; _fanSupp is null until something assigns it,
		/// such as FanSupp.
		/// </summary>
		public OccNFanLightPoint() : base()
		{
			Initialize();
		}

		public OccNFanLightPoint(FlexNailboard nailboard,
			Flex2DDrawingInputs inputs, OccLight occLight, List<BaseReportEntry> lightEntries)
			: base(nailboard, inputs, occLight, lightEntries)
		{
			// The base light constructor has finished before this call, so the helper gets an
			// initialized point plus the same nailboard, inputs, light occurrence and report
			// entries.
			_fanSupp = UtilitiesFanSpecialComponent.GetNewFanSupport(this, nailboard, inputs, occLight, lightEntries);
			// Because Initialize runs after the helper, _type during GetNewFanSupport is still the
			// value set by the base constructor.
			Initialize();
		}

		private void Initialize()
		{
			_type = OCC_TYPE.nLIGHT;
		}

		#endregion

		protected override R2DNSpecialComponentPoint CreateMyRenderable(MathLib.Point3 center, float size, bool spliceView, float lightSize, MathLib.Styling.FlexColor color, bool register)
		{
			// Rotation is taken from ComputeRotation when the light renderable is built, and
			// lightSize, color and the register flag are passed through as given.
			return new R2DNLight(center, size, ComputeRotation(), spliceView, lightSize, color, register);
		}

		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
		{
			return dConf.Light;
		}   

		public override SpecialComponentTypeOcc SpecialComponentType { get { return SpecialComponentTypeOcc.Light; } }

		#region FanSpecialComponent

		#region Overrides

		public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
		{
			// Using base.AnalyzePointRelations as the delegate target binds it to OccNLight's
			// implementation, so the helper's call cannot loop back into this override.
			UtilitiesFanSpecialComponent.AnalyzePointRelations(this, new UtilitiesFanSpecialComponent.BaseAnalyzePointRelations(base.AnalyzePointRelations), inps);
		}

		public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, MathLib.Point3 myPosition, string inCPathId, ArrangeType arrangeType)
		{
			UtilitiesFanSpecialComponent.ArrangeRelationPoints(this, new UtilitiesFanSpecialComponent.BaseArrangeRelationPoints(base.ArrangeRelationPoints), senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
		}

		public override void CorrectPosition(MathLib.Point3 correction)
		{
			UtilitiesFanSpecialComponent.CorrectPossition(this, new UtilitiesFanSpecialComponent.BaseCorrectPosition(base.CorrectPosition), correction);
		}

		public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
		{
			// The boolean returned comes from the helper, which decides how the base search result
			// is used.
			return UtilitiesFanSpecialComponent.FindAllBunchSkeletOccs(this, new UtilitiesFanSpecialComponent.BaseFindAllBunchSkeletOccs(base.FindAllBunchSkeletOccs), occPaths, occParts, senderId, stopId);
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// BaseAfterFullLoad takes no parameters, so the lambda captures graphicsLoaded to pass
			// it on to the inherited step.
			UtilitiesFanSpecialComponent.AfterFullLoaded(this, new UtilitiesFanSpecialComponent.BaseAfterFullLoad(() => { base.AfterFullLoaded(graphicsLoaded); }));
		}

		public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
		{
			UtilitiesFanSpecialComponent.AfterRenumber(this, new UtilitiesFanSpecialComponent.BaseAfterRenumber(base.AfterRenumber), oldNewIDs);
		}

		#endregion

		/// <summary>
		/// This is saved under "fansupp"; FanSupp and FanSupport both expose this same reference.
		/// </summary>
		[SerializedAttribute("fansupp")]
		protected Organization.FanSupport _fanSupp;

		[Core.Attributes.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor",
			Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
		public QUADATO.Harness.ProjectCore.IFanPoint FanInfoUI
		{
			get { return UtilitiesFanSpecialComponent.GetFanInfoUI(this); }
			// The value written is ignored, so reading always reflects what GetFanInfoUI returns
			// for this point.
			set {; }
		}

		[Core.Attributes.Editable(Name = "pgnShowPinNotes2", Description = "pgdShowPinNotes", Category = "pgcAdvanced")]
		public bool FanShowNotesUI
		{
			// The show-notes flag has no backing field in this class; both directions go through
			// the helper with this point.
			get { return UtilitiesFanSpecialComponent.GetFanShowNotesUI(this); }
			set { UtilitiesFanSpecialComponent.SetFanShowNotesUI(this, value); }
		}

		[Core.Attributes.Editable(Name = "pgnShowInners2", Description = "pgdShowInners2", Category = "pgcAdvanced")]
		public bool FanShowInnersUI
		{
			get { return UtilitiesFanSpecialComponent.GetFanShowInnerUI(this); }
			set { UtilitiesFanSpecialComponent.SetFanShowInnersUI(this, value); }
		}

		[Core.Attributes.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor",
			Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public MathLib.Styling.FlexFont FanFontUI
		{
			get { return UtilitiesFanSpecialComponent.GetFanFontUI(this); }
			set { UtilitiesFanSpecialComponent.SetFanFontUI(this, value); }
		}

		public Organization.FanSupport FanSupp { get { return _fanSupp; } set { _fanSupp = value; } }

		/// <summary>
		/// This is the same object as FanSupp, exposed through the IFanSupport interface, and it is
		/// null whenever _fanSupp is.
		/// </summary>
		public QUADATO.Harness.ProjectCore.IFanSupport FanSupport => FanSupp;

		#endregion
	}
}
