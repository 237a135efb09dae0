/*
 * Defines a clip point that hangs off a leading part. It finds its owning OccLeadingPart among the
 * organizer's masters and hands cable-unit, assembly, transform grouping and electrical option IDs
 * to it. Min and max diameter are read from the first child of its renderable, cast to
 * R3DLeadingClip, and the fill ratio is recomputed by FlexDesigner on each read. Relation signals
 * from the leading part either go through the inherited transform handling or queue a
 * bundle-radius update. lpORI is a serializable key/vector pair that OccVirtualLeadingPath uses to
 * persist its orientation map.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Core.Attributes;
	using QUADATO.Harness.Core.Common;
	using QUADATO.Harness.Core.Interfaces;
	using QUADATO.Harness.Core.Props;
	using QUADATO.Harness.Core.Relations;
	using QUADATO.Harness.Core.Settings;
	using QUADATO.Harness.Graphics;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib3D;
	using QUADATO.Harness.MathLib;
	using System;
	using System.Collections.Generic;
	
	using QUADATO.Harness.Common.Persistence;
	using QUADATO.Harness.CodeGenAttributes;
	
	[SerializedClassAttribute("o3_clip")]
	[Serializable]
	[ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames =
	                              new string[]
	                              {
	                              	"Supplier",
	                              	"Manufacturer",
	                              	"InBom",
	                              	"P8Exportable",
	                              	"PathInterpolationRadius_VH",
	                              	"PathInterpolationRadiusReal_VH",
	                              	"Exportable3D",
	                              })]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsClipPoint")]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdClipPoint")]
	public class OccPointLeadingPart : OccNonOrientedControlPoint, ITransformRelatedObjects, IEndPointLeadingPart
	{
		[SerializedAttribute("rndid")]
		public string OriginalRenderableID = "";
		[SerializedAttribute("maxd")]
		private ValueHolder _maxDiameter = new ValueHolder(0D);
		[SerializedAttribute("mind")]
		private ValueHolder _minDiameter = new ValueHolder(0D);
		
		public OccPointLeadingPart()
		{
			_type = OCC_TYPE.wEND_POINT;
			// Clearing this flag from the disabled set leaves EditSizableProperty enabled for this
			// point; both constructors set the same type and flags.
			_disabledActions &= ~OccurrenceActionType.EditSizableProperty;
		}
		
		public OccPointLeadingPart(FlexBaseOrganizer organizer) : base(organizer)
		{
			_type = OCC_TYPE.wEND_POINT;
			_disabledActions &= ~OccurrenceActionType.EditSizableProperty;
		}
		
		// The first master of type OccLeadingPart; the as cast yields null when no such master is
		// found.
		public OccLeadingPart LeadingPart => _organizer.GetMasterOccsFirstIs<OccLeadingPart>(this) as OccLeadingPart;
		
		// Both float views read through the _VH properties, so they reflect the clip renderable,
		// not the serialized _maxDiameter and _minDiameter fields.
		public float MaxDiameter => (float) MaxDiameter_VH.NumVal;

		public float MinDiameter => (float) MinDiameter_VH.NumVal;

		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "CurrentlyFilled", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CurrentlyFilledLP/*", PropertyType = "PercentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnFillRatio", Description = "pgdFillRatio", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.PERCENT)]
		public ValueHolder FillRatio
		{
			get
			{
				// Computed fresh on every read against the Designer document, so no value is
				// stored, and with only a getter it can't be assigned.
				return new ValueHolder((double) FlexDesigner.GetFillRatio(this, Designer));
			}
		}
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "MinDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinDiameterLP/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMinDiameter", Description = "pgdMinDiameter", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder MinDiameter_VH
		{
			get
			{
				// Served by the clip renderable from GetSpecialRenderable; values given to the
				// setter are discarded, in line with the read-only attributes.
				return (GetSpecialRenderable() as R3DLeadingClip).MinDiameter_VH;
			}
			set
			{
			}
		}
		
		[CodeGenAttributes.ApiPropertyAttribute(ApiName = "MaxDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxDiameterLP/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = Common.UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder MaxDiameter_VH
		{
			get
			{
				return (GetSpecialRenderable() as R3DLeadingClip).MaxDiameter_VH;
			}
			set
			{
			}
		}
		
		public override bool ShouldIntersectPoint(OccControlPath controlPath = null)
		{
			// Reports true whatever path is passed, including none.
			return true;
		}
		
		public override List<String> ElOptionsIDs {
		    get {
		    	// Mirrors the leading part's option IDs, or a new empty list when there is no
		    	// leading part; assignments are discarded.
		    	return LeadingPart?.ElOptionsIDs ?? new List<String>();
		    }
		    set { }
		}
		
		public override bool ShowProperty(string name)
		{
			if (!base.ShowProperty(name))
				return false;
			// Position and rotation are hidden from the property listing in addition to whatever
			// the base already hides.
			if (name == "Translation_VH")
				return false;
			if (name == "Rotation_VH")
				return false;
			return true;
		}
		
		public override BaseOccurrence PG_Harness {
			set { base.PG_Harness = value;  }
			get {
				return base.PG_Harness;
			}
		}
		
		public override float UpdateRadius(bool setvalue)
		{
			// Returns the current Radius unchanged; setvalue has no effect, and UpdateRadius2
			// funnels into the same result.
			return Radius;
		}
		
		public override float UpdateRadius2(bool setvalue)
		{
			return UpdateRadius(setvalue);
		}
		
		public override List<DynamicCommandItem> SendSignal(object origInvoker,
															object forcedInvoker,
															object prevInvoker,
															RelationAction action,
															RelationHolder2 relHolder,
															object data,
															out object outForcedInvoker,
															out bool outContinue,
															out RelationAction outAction,
															out object outData,
															bool useSnapshot)
		{
			List<DynamicCommandItem> lst = new List<DynamicCommandItem>();
			outData = null;
			outContinue = true;
			outAction = RelationAction.Nothing;
			outForcedInvoker = null;
			
			// Only signals whose previous invoker is the leading part are handled; any other
			// signal returns an empty list with outContinue true and outAction Nothing.
			if ((action == RelationAction.Translation ||
				action == RelationAction.Rotation ||
				action == RelationAction.Transform) &&
				prevInvoker is OccLeadingPart) {
				// Translation, rotation and transform coming from the leading part go through the
				// inherited transformation handling, which also fills all out values.
				lst = HandleTransformations(origInvoker, forcedInvoker,
					prevInvoker, action, relHolder, data,
					out outForcedInvoker, out outContinue,
					out outAction, out outData, useSnapshot);
			} else if (action == RelationAction.Update && prevInvoker is OccLeadingPart) {
				// An update from the leading part queues a bundle radius update for this point and
				// keeps propagating as Update.
				DynamicCommandItem dci = new DynamicCommandItem(this,
					DynamicCommands.CmdUpdateBundleRad, null);
				outContinue = true;
				outAction = RelationAction.Update;
				outData = null;
				lst.Add(dci);
			}
			return lst;
		}
		
		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker,
												   object prevInvoker, RelationAction action,
												   RelationHolder2 relHolder, object data,
												   out object outForcedInvoker, out bool outContinue,
												   out RelationAction outAction, out object outData)
		{
			// Only Transform stores a snapshot of the current translation, rotation, scale and
			// matrix; every action passes on unchanged with propagation continuing.
			if (action == RelationAction.Transform)
				this._internalCustomStorage = new TransformSnapshot((Point3) Translation, (Point3) Rotation, (Point3) Scale, Transform.Matrix);
			outData = null;
			outAction = action;
			outForcedInvoker = null;
			outContinue = true;
		}

		public override IRenderable GetSpecialRenderable()
		{
			// Returns the first child of the renderable, or null when it has no children.
			foreach (IRenderable r in ((IParentOf<IRenderable>) GetRenderable()).Children) {
				return r;
			}
			return null;
		}

		public override void UpdateStyle(bool tryKeepRndColor = true)
		{
			// OccPointLeadingPart does not have orientation
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return LeadingPart.GetCableUnitRepresentative();
		}

		public override BaseOccurrence GetAssemblyRepresentative()
		{
			return LeadingPart;
		}

		public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
		{
			// The leading part is the only occurrence yielded, so transforms applied through
			// ITransformRelatedObjects take it along with this point.
			yield return LeadingPart;
		}
	}
	
	[Serializable]
	[SerializedClassAttribute("lpORI")]
	public class lpORI {
		[SerializedAttribute("k")]
		public int K;
		[SerializedAttribute("v")]
		public Vector3 V;
		public lpORI() {}
		public lpORI(int k, Vector3 v)
		{
			K = k;
			V = v;
		}
	}
	
}
