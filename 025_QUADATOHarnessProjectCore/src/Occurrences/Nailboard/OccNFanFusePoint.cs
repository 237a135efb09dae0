/*
 * Gives a nailboard fuse point fan support while keeping the fuse renderable and the fuse line
 * style. The six overrides do not call their base methods directly. Each wraps the inherited
 * method in a delegate and passes it to a static UtilitiesFanSpecialComponent helper, together
 * with the point itself. The fan object is kept in the serialized _fanSupp field. The fan-related
 * property-grid values have no fields of their own here: getters and setters call the helper with
 * this point.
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
	[SerializedClass("o2_fanfusepnt")]
	public class OccNFanFusePoint : OccNFuse, Interfaces.IOccFanSpecialComponent
	{
		#region Constructors & Initialization

		/// <summary>
		/// No fan support is created on this path; _fanSupp remains null unless assigned later, for
		/// instance through FanSupp.
		/// </summary>
		public OccNFanFusePoint() : base()
		{
			Initialize();
		}

		public OccNFanFusePoint(FlexNailboard nailboard,
			Flex2DDrawingInputs inputs, OccFuse occFuse, List<BaseReportEntry> fuseEntries)
			: base(nailboard, inputs, occFuse, fuseEntries)
		{
			// C# runs the base fuse constructor before this line, so the helper sees a point whose
			// base state is already set up. It also gets the original fuse occurrence and its
			// report entries.
			_fanSupp = UtilitiesFanSpecialComponent.GetNewFanSupport(this, nailboard, inputs, occFuse, fuseEntries);
			// Ordering matters for _type: the helper call above runs before Initialize overwrites
			// it.
			Initialize();
		}

		private void Initialize()
		{
			_type = OCC_TYPE.nFUSE;
		}

		#endregion

		protected override R2DNSpecialComponentPoint CreateMyRenderable(MathLib.Point3 center, float size, bool spliceView, float fusePoint, MathLib.Styling.FlexColor color, bool register)
		{
			// The fusePoint argument is forwarded unchanged as the fuse renderable's size-like
			// parameter. The rotation comes from ComputeRotation at the moment of creation.
			return new R2DNFuse(center, size, ComputeRotation(), spliceView, fusePoint, color, register);
		}

		protected override LineStyleSettingsItem GetNativePointDisplayConfiguration(NailboardDisplayConfiguration dConf)
		{
			// The fuse point is drawn with the Fuse line-style setting of the nailboard display
			// configuration.
			return dConf.Fuse;
		}

		public override SpecialComponentTypeOcc SpecialComponentType { get { return SpecialComponentTypeOcc.Fuse; } }

		#region FanSpecialComponent

		#region Overrides

		public override void AnalyzePointRelations(Flex2DDrawingInputs inps)
		{
			// The base method group used here is bound non-virtually, so the delegate always
			// reaches the inherited OccNFuse behaviour, never this override.
			UtilitiesFanSpecialComponent.AnalyzePointRelations(this, new UtilitiesFanSpecialComponent.BaseAnalyzePointRelations(base.AnalyzePointRelations), inps);
		}

		public override void ArrangeRelationPoints(string senderPointId, float senderAngle, PreferedPlane prefPlane, MathLib.Point3 myPosition, string inCPathId, ArrangeType arrangeType)
		{
			// The helper runs the base arrangement through the delegate, then arranges the fan.
			UtilitiesFanSpecialComponent.ArrangeRelationPoints(this, new UtilitiesFanSpecialComponent.BaseArrangeRelationPoints(base.ArrangeRelationPoints), senderPointId, senderAngle, prefPlane, myPosition, inCPathId, arrangeType);
		}

		public override void CorrectPosition(MathLib.Point3 correction)
		{
			// The helper receives both the offset and the base correction, so it decides whether
			// and how the inherited move is applied.
			UtilitiesFanSpecialComponent.CorrectPossition(this, new UtilitiesFanSpecialComponent.BaseCorrectPosition(base.CorrectPosition), correction);
		}

		public override bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId)
		{
			// The returned value is whatever the helper reports, which may differ from the base
			// search's own result.
			return UtilitiesFanSpecialComponent.FindAllBunchSkeletOccs(this, new UtilitiesFanSpecialComponent.BaseFindAllBunchSkeletOccs(base.FindAllBunchSkeletOccs), occPaths, occParts, senderId, stopId);
		}

		/// <summary>
		/// The lambda exists because BaseAfterFullLoad is parameterless; it keeps graphicsLoaded
		/// available for the inherited call.
		/// </summary>
		public override void AfterFullLoaded(bool graphicsLoaded)
		{
			// The helper runs the base load step through the lambda, then the fan settings.
			UtilitiesFanSpecialComponent.AfterFullLoaded(this, new UtilitiesFanSpecialComponent.BaseAfterFullLoad(() => { base.AfterFullLoaded(graphicsLoaded); }));
		}

		public override void AfterRenumber(Dictionary<string, string> oldNewIDs)
		{
			// The same old-to-new ID dictionary reaches both the helper and, through the delegate,
			// the base renumbering.
			UtilitiesFanSpecialComponent.AfterRenumber(this, new UtilitiesFanSpecialComponent.BaseAfterRenumber(base.AfterRenumber), oldNewIDs);
		}

		#endregion

		/// <summary>
		/// This is persisted as "fansupp"; both FanSupp and FanSupport return this exact reference.
		/// </summary>
		[SerializedAttribute("fansupp")]
		protected Organization.FanSupport _fanSupp;

		[Core.Attributes.Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FanEditor",
			Name = "pgnFan", Description = "pgdFan", Category = "pgcAdvanced")]
		public QUADATO.Harness.ProjectCore.IFanPoint FanInfoUI
		{
			get { return UtilitiesFanSpecialComponent.GetFanInfoUI(this); }
			// Writing does nothing, so the grid always shows the value GetFanInfoUI builds on each
			// read.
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

		/// <summary>
		/// Replacing the fan object here also changes what FanSupport returns, since both read
		/// _fanSupp.
		/// </summary>
		public Organization.FanSupport FanSupp { get { return _fanSupp; } set { _fanSupp = value; } }

		public QUADATO.Harness.ProjectCore.IFanSupport FanSupport => FanSupp;

		#endregion
	}
}
