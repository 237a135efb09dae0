/*
 * Draws a spider diagram for a splice: one leg per wire or cable-subpart entry in the master
 * splice's report, spread at equal angles around a center, each labelled with text built from the
 * chosen table columns. The master splice is found through relations, as an OccNSplicePoint when
 * the occurrence lies on a nailboard or as an OccCSplicePoint on a cable drawing. Each operation
 * that needs the splice repeats that branch. Create2DRenderable builds the R2DSpliceSpider
 * renderable, and UpdateMe and the column setter rebuild legs and labels from the current report.
 * Most properties read and write through that renderable and fall back to defaults while none
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Properties;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.StdProviders;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	// Provides a classification for nailboard spider diagrams whose purpose is to document the spread of conductor legs to a splice symbol


	[Serializable]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbSpiderDiagram")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccCdSpiderDiagram")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] {"LibraryName", "Supplier", "Manufacturer", "ERPNumber",  "ManufacturingColor", "LeadTime", "Temperature", "MinimumOrderQuantity", "CostPerItem", "CostPerUnit", "WeightPerItem", "WeightPerUnit", "Rotation_VH"})]
	[SerializedClass(Name = "o2_splspider")]
	[UvpClass("OccNSpliceSpider", "OCC_TYPE.nSPLICE_SPIDER_DIAGRAM", "OCC_TYPE.nSPLICE_SPIDER_DIAGRAM", "Studio", UVPEnvironment.Nailboard | UVPEnvironment.Studio)]
	public class OccNSpliceSpider : OccBaseNailWork, IDecorableOccurrence, IOccRapidPrototypeable, IStyleableOccurrence, ICableDrawingOccurrence
	{

		#region Public Constructors

		// The parameterless constructor sets only the flags; unlike Init, it leaves _type and the
		// leg-length unit unset.
		public OccNSpliceSpider()
		{
            _independent = false;
            _treeNodeVisible = true;
        }

		public OccNSpliceSpider(Flex2DDrawing drawing, OccNSpecialComponentBase occNSplice)
			: base(drawing, occNSplice.IDW, occNSplice.Name)
		{
            // Both splice-based constructors share Init, so nailboard and cable-drawing spiders
            // start from the same state.
            Init();
        }
		// nailboard
        
		public OccNSpliceSpider(Flex2DDrawing drawing, OccCSpecialComponentBase occSplicePoint)
			: base(drawing, occSplicePoint.IDW, occSplicePoint.Name)
		{
            Init();
        }

		// bundle

        #endregion Public Constructors

        #region Private Methods

        private void Init()
		{
            _independent = false;
            _treeNodeVisible = true;
            // The leg-length unit starts as the project's length unit, so LegLength_VH reports in
            // project units until a value with another unit is assigned.
            _LegLength_U = (UNIT)Settings.GetUnits().Length;
            _type = OCC_TYPE.nSPLICE_SPIDER_DIAGRAM;
        }

        #endregion Private Methods

        #region Public Fields

		// Unit paired with LegLength and stored under the key leglu. The numeric length itself
		// lives in the renderable, not in a field here.
		[SerializedAttribute("leglu")]
		protected UNIT _LegLength_U;

		#endregion Public Fields

		#region Public Properties

		[ApiProperty(ApiName = "LegLength", DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/LegLength/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Length)]
		[Editable(Name = "pgnLegLength", Description = "pgdLegLength", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder LegLength_VH
		{
			get
			{
				// Wraps the renderable's raw length with the stored unit; with no renderable, the
				// value is 0.
				return this.ToValueHolder(this.LegLength, this._LegLength_U);
			}
			set
			{
				// FromValueHolder receives the unit by reference, so the stored unit follows the
				// assigned value; decorations are then refreshed for the new length.
				this.LegLength = this.FromValueHolder(value, ref this._LegLength_U);
				UpdateDecorations();
			}
		}

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ColumnsSpiderEditor", Name = "pgnLegText", Description = "pgdLegText", Category = "pgcAdvanced")]
		public SpliceSpiderCols SpliceTableColsUI
		{
			get
			{
				// Returns null until a renderable exists.
				var renderable = GetRenderable() as R2DSpliceSpider;
				if (renderable != null)
					return renderable.TextDefinition;
				return null;
			}
			set
			{
				// New columns take effect only when both the renderable and a master splice exist;
				// otherwise the assigned value is dropped. Texts are regenerated with the new
				// columns so the labels match them.
				var renderable = GetRenderable() as R2DSpliceSpider;
				if (this.Nailboard != null)
				{
					// The nailboard context is checked first; the cable drawing is used only when
					// there is no nailboard.
					var spliceOcc = this.Nailboard.GetMasterOccsFirstIs<OccNSplicePoint>(this) as OccNSplicePoint;
					if (renderable != null && spliceOcc != null)
						renderable.ChangeColumns(value, this.GetTexts(spliceOcc, value));
				}
				else if (this.CableDrawing != null)
				{
					var spliceOcc = this.CableDrawing.GetMasterOccsFirstIs<OccCSplicePoint>(this) as OccCSplicePoint;
					if (renderable != null && spliceOcc != null)
						renderable.ChangeColumns(value, this.GetTexts(spliceOcc, value));
				}
			}
		}

		[Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor", Name = "pgnFont", Description = "pgdFont", Category = "pgcAppearance")]
		public FlexFont FontUI
		{
			get
			{
				var renderable = GetRenderable() as R2DSpliceSpider;
				// Without a renderable, the getter reports FlexFont.Default and the setter does
				// nothing.
				return renderable != null ? renderable.TextFont : FlexFont.Default;
			}
			set
			{
				var renderable = GetRenderable() as R2DSpliceSpider;
				if (renderable != null)
					renderable.TextFont = value;
			}
		}

		/// <summary>
		/// Master-Bezug
		/// </summary>
		[UvpProperty("Splice", "pgnSplice", "pgdSplice", "PropGrid")]
		public IUVPNBSplice Splice
		{
			get
			{
				if (this.Drawing == null)
					return null;
				// Returns the first master occurrence that implements IUVPNBSplice, or null when
				// there is no drawing.
				return this.Drawing.GetMasterOccsIs<IUVPNBSplice>(this).FirstOrDefault();
			}
		}

        public override ValueHolder Rotation_VH
        {
            get { return base.Rotation_VH; }
            set { base.Rotation_VH = value; }
        }

        public Point3 Center
        {
            get
            {
                var renderable = GetRenderable() as R2DSpliceSpider;
                // Point3.Invalid marks that no renderable exists yet; GetLinkLinePosition passes
                // it on unchanged.
                return renderable != null ? renderable.Center : Point3.Invalid;
            }
        }

        public float LegLength
        {
            get
            {
                var renderable = GetRenderable() as R2DSpliceSpider;
                // A bare number without unit. It reads as 0, and writes are ignored, while no
                // renderable exists.
                return renderable != null ? renderable.LegLength : 0f;
            }
            set
            {
                var renderable = GetRenderable() as R2DSpliceSpider;
                if (renderable != null)
                    renderable.LegLength = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public override void AfterAddToGraphicControl()
        {
            base.AfterAddToGraphicControl();
            // Migration for documents whose compatibility version is below 10.5, for example 10.4:
            // a LibName column is renamed to PartNumber.
            if (_organizer != null && _organizer.CompatibilityVersion < new Version(10, 5))
            {
                var renderable = GetRenderable() as R2DSpliceSpider;
                if (renderable != null && renderable.TextDefinition != null)
                {
                    // Existing PartNumber columns are collected first and removed before the
                    // rename, so the definition does not end up with two PartNumber columns.
                    var list = new List<TableColumnSetting>();

                    foreach (TableColumnSetting setting in renderable.TextDefinition)
                    {
                        if (setting.Name == "PartNumber")
                            list.Add(setting);
                    }

                    // Iterates a ToList snapshot because entries are removed from TextDefinition
                    // inside the loop. The break stops after the first LibName column.
                    foreach (TableColumnSetting setting in renderable.TextDefinition.ToList())
                    {
                        if (setting.Name == "LibName")
                        {
                            foreach (TableColumnSetting remove in list)
                                renderable.TextDefinition.Remove(remove);
                            setting.Name = "PartNumber";
                            break;
                        }
                    }
                    // Runs for every older document that has a column definition, rebuilding legs
                    // and labels so the renamed column shows.
                    UpdateMe();
                }
            }
        }

		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Handle the case when Translate/Rotate command gets sent to this object.
            if ((action == RelationAction.Translation) || (action == RelationAction.Rotation))
            {
                // Translation and rotation go to the dedicated snapshot handler instead of the
                // base relation logic; every other action follows the base behavior.
                InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
            }
            else
            {
                base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
            }

        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {

            // Handle the case when Translate/Rotate command gets sent to this object
            if ((action == RelationAction.Translation) || (action == RelationAction.Rotation))
            {
                // Uses the same split as InternalSnaphotCreate: translate and rotate signals take
                // their own path, and useSnapshot is passed along.
                return SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }

            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

		public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // Chooses the master splice type by context, OccNSplicePoint on a nailboard and
            // OccCSplicePoint on a cable drawing. With neither context, no renderable is created.
            if (this.Nailboard != null)
            {
                var spliceOcc = this.Nailboard.GetMasterOccsFirstIs<OccNSplicePoint>(this) as OccNSplicePoint;
                Create2DRenderable(parentRndr, zorderMan, spliceOcc);
            }
            else if (this.CableDrawing != null)
            {
                var spliceOcc = this.Drawing.GetMasterOccsFirstIs<OccCSplicePoint>(this) as OccCSplicePoint;
                Create2DRenderable(parentRndr, zorderMan, spliceOcc);
            }
        }

		public override void UpdateMe()
		{
            // Angles and texts are recomputed from the splice report's current entries, keeping
            // the renderable's own column definition so earlier column choices survive. Nothing
            // happens unless both the splice and the renderable exist.
            if (this.Nailboard != null)
            {
                var spliceOcc = this.Nailboard.GetMasterOccsFirstIs<OccNSplicePoint>(this) as OccNSplicePoint;
                var renderable = GetRenderable() as R2DSpliceSpider;
                if (spliceOcc != null && renderable != null)
                {
                    var angle = this.GetAngles(spliceOcc);
                    var texts = this.GetTexts(spliceOcc, renderable.TextDefinition);
                    renderable.ChangeUpdateLegs(angle, texts);
                }
            }
            else if (this.CableDrawing != null)
            {
                var spliceOcc = this.CableDrawing.GetMasterOccsFirstIs<OccCSplicePoint>(this) as OccCSplicePoint;
                var renderable = GetRenderable() as R2DSpliceSpider;
                if (spliceOcc != null && renderable != null)
                {
                    var angle = this.GetAngles(spliceOcc);
                    var texts = this.GetTexts(spliceOcc, renderable.TextDefinition);
                    renderable.ChangeUpdateLegs(angle, texts);
                }
            }
        }

		public override bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
		{
			// The relation is rebuilt only when the base relink succeeded, and the return value
			// mirrors that result.
			if (base.RelinkMe(newOccs, oldPt, newPt))
			{
                //-> when the splice point was swapped, we remove the existing relation and rebuild the relation to the new splice symbol
                //-> this is necessary because the newOccs does not contain the existing relation!
                //-> the reason was the display of the splice dia fonts
				Nailboard.RemoveOccRelations(oldPt, this);
				// The new relation has type OccLinked, value 0 and an empty list of relation
				// actions.
				Nailboard.AddOccOccRelation(newPt, this, RelationType.OccLinked, 0, new List<RelationAction>(), true);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Defines the actions that are disabled by default.
		/// </summary>
		/// <returns>The disabled actions.</returns>
		public override OccurrenceActionType GetDefaultDisabledActions()
		{
			// Rotate and both flips are disabled by default, combined as flags with bitwise OR.
			return OccurrenceActionType.Rotate | OccurrenceActionType.FlipVertical | OccurrenceActionType.FlipHorizontal;
		}

		/// <summary>
		/// Returns the center of the spliceSpider to which the marking mode is being attached to.
		/// </summary>
		/// <returns> <see cref="Point3"/> position for the marking mode to attach</returns>
		public override Point3 GetLinkLinePosition()
		{
			return this.Center;
		}

		#endregion Public Methods

        #region Protected Properties

        /// <summary>
        /// To determine if scale feature is to be disabled.
        /// </summary>
        protected override bool DisabledScale
        {
            // Returns false, so scaling stays enabled for spider diagrams.
            get { return false; }
        }
        #endregion

        #region Protected Methods

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            // Copies the spider settings before the base call. Value holders are cloned, so the
            // occurrence holds its own instances rather than the configuration's.
            var params_ = style.SpiderDiagram;
            this.Width_VH = params_.LineWidth.Clone();
            this.LinePattern = params_.Pattern;
            // The color is adapted to the drawing's background color through
            // CreateInvertedIfRequired.
            this.Color = params_.Color.CreateInvertedIfRequired(Drawing.BackgroundColor);
            // Assigned through LegLength_VH, so the unit is taken over and decorations refresh.
            this.LegLength_VH = params_.LegLength.Clone();
            this.FontUI = params_.Font;
            base.ApplyDisplayConfiguration(style);
        }

        public float[] GetAngles(OccNSpecialComponentBase occSplice)
		{
			// Counts one leg per report entry of type wWIRE or wCABLESUBPART. A wire that also has
			// a PinFrom property is still counted once, because the conditions are joined with OR.
			int cntConductorLegs = 0;
            if (occSplice != null)
                foreach (ReportEntryLight rel in occSplice.SpliceReport)
                {
                    bool isWire = rel.OrigOccType == OCC_TYPE.wWIRE;
                    bool isPin = (rel.OrigOccType == OCC_TYPE.wWIRE && rel.Properties.ContainsKey("PinFrom"));
                    bool isSubpart = (rel.OrigOccType == OCC_TYPE.wCABLESUBPART);
                    if (isWire || isPin || isSubpart)
                        cntConductorLegs++;
                }
            // Legs are spread evenly around the full circle in radians: with 4 legs the step is
            // 2π/4 ≈ 1.5708, giving 0, 1.5708, 3.1416 and 4.7124. With no legs, the float division
            // gives infinity, the loop never runs and the result is an empty array.
            float phaseAngle = (float) (2 * Math.PI) / cntConductorLegs;
			var angles = new float[cntConductorLegs];
			for(int i = 0; i<cntConductorLegs;i++)
			{
				angles[i] = i * phaseAngle;
			}
			return angles;
		}

		public string[] GetTexts(OccNSpecialComponentBase occSplice, SpliceSpiderCols cols)
		{
            string text = "";
            string[] outText;
            var texts = new List<string>();
            if (occSplice != null)
                foreach (ReportEntryLight rel in occSplice.SpliceReport)
                {
                    var isWire = rel.OrigOccType == OCC_TYPE.wWIRE;
                    var isPin = (rel.OrigOccType == OCC_TYPE.wWIRE && rel.Properties.ContainsKey("PinFrom"));
                    var isSubpart = (rel.OrigOccType == OCC_TYPE.wCABLESUBPART);
                    // Entries are filtered exactly as in GetAngles, so texts[i] labels the leg
                    // drawn at angles[i].
                    if (isWire || isPin || isSubpart)
                    {
                        // Only the first two cells of a row are used: cells W1 and 0.5 give "W1 :
                        // 0.5", and a single cell gives just that cell.
                        outText = occSplice.GetContentRow(rel, cols);
                        if (outText.GetLength(0) > 0)
                            text = outText[0];
                        if (outText.GetLength(0) > 1)
                            text = text + " : " + outText[1];
                        texts.Add(text);
                    }
                }
            return texts.ToArray();
		}


        // Cable-drawing counterpart of the nailboard overload, with the same counting and angle
        // spacing.
        public float[] GetAngles(OccCSpecialComponentBase occSplice)
		{
			int cntConductorLegs = 0;
            if (occSplice != null)
                foreach (ReportEntryLight rel in occSplice.SpliceReport)
                {
                    bool isWire = rel.OrigOccType == OCC_TYPE.wWIRE;
                    bool isPin = (rel.OrigOccType == OCC_TYPE.wWIRE && rel.Properties.ContainsKey("PinFrom"));
                    bool isSubpart = (rel.OrigOccType == OCC_TYPE.wCABLESUBPART);
                    if (isWire || isPin || isSubpart)
                        cntConductorLegs++;
                }
            float phaseAngle = (float)(2 * Math.PI) / cntConductorLegs;
            var angles = new float[cntConductorLegs];
            for (int i = 0; i < cntConductorLegs; i++)
            {
                angles[i] = i * phaseAngle;
            }
            return angles;
        }

        // Cable-drawing counterpart; rows are filtered and joined the same way, so legs and labels
        // stay aligned here as well.
        public string[] GetTexts(OccCSpecialComponentBase occSplice, SpliceSpiderCols cols)
        {
            string text = "";
            string[] outText;
            var texts = new List<string>();
            if (occSplice != null)
                foreach (ReportEntryLight rel in occSplice.SpliceReport)
                {
                    var isWire = rel.OrigOccType == OCC_TYPE.wWIRE;
                    var isPin = (rel.OrigOccType == OCC_TYPE.wWIRE && rel.Properties.ContainsKey("PinFrom"));
                    var isSubpart = (rel.OrigOccType == OCC_TYPE.wCABLESUBPART);
                    if (isWire || isPin || isSubpart)
                    {
                        outText = occSplice.GetContentRow(rel, cols);
                        if (outText.GetLength(0) > 0)
                            text = outText[0];
                        if (outText.GetLength(0) > 1)
                            text = text + " : " + outText[1];
                        texts.Add(text);
                    }
                }
            return texts.ToArray();
        }
        public void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan, OccNSplicePoint occSplice)
        {
            // A null splice leaves the spider without a renderable. Otherwise it starts with
            // default columns, the project's default 2D font and the project's spider leg length.
            if (occSplice == null)
                return;
            var cols = new SpliceSpiderCols(true);
            var angles = GetAngles(occSplice);
            var texts = GetTexts(occSplice, cols);
            var textFont = this._organizer.Project.Settings.DefaultTextFont2D;
            // Use _initTransl instead of occSplice.Center for initial translation so that which was given as PtTemplates in GraphicDataManager could be recovered
            var rendr = new R2DSpliceSpider(this._initTransl, angles, texts, (float)_organizer.Project.Settings.SpiderLegLength.NumVal, cols, textFont, true);
            // The renderable is added to the parent and registered with the occurrence before the
            // z-order manager assigns the layer.
            parentRndr.Add(rendr);
            AddRenderable(rendr);
            AssignLayer(zorderMan);
        }

        // Same construction as the nailboard overload, for a cable-drawing splice point.
        public void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan, OccCSplicePoint occSplice)
        {
            if (occSplice == null)
                return;
            var cols = new SpliceSpiderCols(true);
            var angles = GetAngles(occSplice);
            var texts = GetTexts(occSplice, cols);
            var textFont = this._organizer.Project.Settings.DefaultTextFont2D;
            // Use _initTransl instead of occSplice.Center for initial translation so that which was given as PtTemplates in GraphicDataManager could be recovered
            var rendr = new R2DSpliceSpider(this._initTransl, angles, texts, (float)_organizer.Project.Settings.SpiderLegLength.NumVal, cols, textFont, true);
            parentRndr.Add(rendr);
            AddRenderable(rendr);
            AssignLayer(zorderMan);
        }

        #endregion Protected Methods

		#region IDecorable

        public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
        {
        }

        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // Mirrors the parent's new visibility; the old value is not used.
            this.Visible = newValue;
        }

        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            // Mirrors the parent's new user-set visibility in the same way.
            this.VisibleByUser = newValue;
        }

        #endregion
	}
}
