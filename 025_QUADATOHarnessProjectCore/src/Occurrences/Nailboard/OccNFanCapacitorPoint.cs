/*
 * Turns a nailboard capacitor point into one that also carries fan data. It keeps the capacitor
 * renderable and line style, and hands relation analysis, arrangement, position correction,
 * skeleton search, post-load and renumbering to static UtilitiesFanSpecialComponent helpers. Each
 * override passes the point itself plus a delegate bound to the inherited step. The fan object
 * lives in _fanSupp, which the full constructor builds and which is persisted with the point. The
 * property-grid entries read and write through the same helper class.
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
	[SerializedClass("o2_fancapacitorpnt")]
	public class OccNFanCapacitorPoint : OccNCapacitor, Interfaces.IOccFanSpecialComponent
	{
		#region Constructors & Initialization

		/// <summary>
		/// Unlike the full constructor, this one builds no fan support, so _fanSupp stays null
		/// until something assigns it, for example the FanSupp setter.
		/// </summary>
		public OccNFanCapacitorPoint() : base()
		{
			Initialize();
		}

		public OccNFanCapacitorPoint(FlexNailboard nailboard,
			Flex2DDrawingInputs inputs, OccCapacitor occCapacitor, List<BaseReportEntry> capacitorEntries) 
			: base(nailboard, inputs, occCapacitor, capacitorEntries)
		{
			// The base constructor has already run at this point, so the helper receives a
			// base-initialized point along with the same nailboard, inputs, capacitor occurrence
			// and report entries.
			_fanSupp = UtilitiesFanSpecialComponent.GetNewFanSupport(this, nailboard, inputs, occCapacitor, capacitorEntries);
			// This runs after the helper call, so during GetNewFanSupport _type still holds
			// whatever the base constructor left in it.
			Initialize();
		}

		private void Initialize()
		{
			_type = OCC_TYPE.nCAPACITOR;
		}

		#endregion

		protected override R2DNSpecialComponentPoint CreateMyRenderable(MathLib.Point3 center, float size, bool spliceView, float capacitorSize, MathLib.Styling.FlexColor color, bool register)
		{
			// ComputeRotation is evaluated once, when the renderable is created, and its result
			// goes straight to the capacitor renderable.
			return new R2DNCapacitor(center, size, ComputeRotation(), spliceView, capacitorSize, color, register);
		}

		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
		{
			return dConf.Capacitor;
		}   

		public override SpecialComponentTypeOcc SpecialComponentType { get { return SpecialComponentTypeOcc.Capacitor; } }

		#region FanSpecialComponent

		#region Overrides

		public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
		{
			// Creating a delegate from base.AnalyzePointRelations binds it to the inherited
			// implementation rather than this override, so the helper can invoke it without
			// recursing back here.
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
			// The caller gets the helper's boolean, not necessarily the base search's result.
			return UtilitiesFanSpecialComponent.FindAllBunchSkeletOccs(this, new UtilitiesFanSpecialComponent.BaseFindAllBunchSkeletOccs(base.FindAllBunchSkeletOccs), occPaths, occParts, senderId, stopId);
		}

		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// A lambda is needed because BaseAfterFullLoad takes no arguments; it captures
			// graphicsLoaded so the inherited step still receives the flag.
			UtilitiesFanSpecialComponent.AfterFullLoaded(this, new UtilitiesFanSpecialComponent.BaseAfterFullLoad(() => { base.AfterFullLoaded(graphicsLoaded); }));
		}

		public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
		{
			UtilitiesFanSpecialComponent.AfterRenumber(this, new UtilitiesFanSpecialComponent.BaseAfterRenumber(base.AfterRenumber), oldNewIDs);
		}

		#endregion

		/// <summary>
		/// This is persisted under the key "fansupp", and FanSupp and FanSupport expose this same
		/// object.
		/// </summary>
		[SerializedAttribute("fansupp")]
		protected Organization.FanSupport _fanSupp;

		[Core.Attributes.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor",
			Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
		public QUADATO.Harness.ProjectCore.IFanPoint FanInfoUI
		{
			get { return UtilitiesFanSpecialComponent.GetFanInfoUI(this); }
			// Assignments are discarded, so every read returns whatever GetFanInfoUI produces for
			// this point.
			set {; }
		}

		[Core.Attributes.Editable(Name = "pgnShowPinNotes2", Description = "pgdShowPinNotes", Category = "pgcAdvanced")]
		public bool FanShowNotesUI
		{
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
		/// This returns the same object as FanSupp, typed as the interface, and is null whenever
		/// _fanSupp is.
		/// </summary>
		public QUADATO.Harness.ProjectCore.IFanSupport FanSupport => FanSupp;

		#endregion
	}
}
