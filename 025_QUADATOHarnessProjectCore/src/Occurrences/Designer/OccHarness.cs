/*
 * Groups other occurrences into a harness through Harness-type relations kept by the organizer,
 * and never stores its members itself. Membership is read back on each call through GetSlavedOccs.
 * AddOccurrencesToHarness detaches each incoming occurrence, relates it to this harness, and sets
 * its PG_Harness back to the harness when the designer setting asks for it. Visibility, user
 * visibility and the P8 export flag set on the harness are pushed down to every member, and
 * CheckVisibilityComplex reports whether the members still agree with the harness. The harness has
 * no geometry of its own, so highlighting and transforms go to the members' graph representatives,
 * and relation signals sent to it stop here.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWsWireHarness")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdWireHarness")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Supplier", "Manufacturer", "InBom" })]
	[SerializedClass("o3_harness")]
	[Serializable]
	public class OccHarness : BaseNonGraphOcc, IDesignerOccurrence, IDesignerVirtualOccGroupMaster, IVirtualOccGroupMaster, IOccGroupMaster, IExportableGroupMaster, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IPlatformSynchronizable, ITransformRelatedObjects, IUVPDOccHarness, IUVPDVirtualGroup, IUVPOccurrence
	{
		// User-entered ERP number; GetERPNumber returns this field directly, even though
		// ShowProperty hides "ERPNumber" from the property grid.
		[SerializedAttribute("ernr")]
		protected string _erpNumberCustom = string.Empty;

		[SerializedAttribute("prtnr")]
		protected string _partNumber = string.Empty;

		[SerializedAttribute("desc")]
		protected string _description = string.Empty;

		[ApiProperty(ApiName = "ERPNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ERPNumberRW/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnERPNumber", Description = "pgdERPNumber", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
		public string ERPNumberCustom
		{
			get
			{
				return this._erpNumberCustom;
			}
			set
			{
				this._erpNumberCustom = value;
				// Each of the three text setters marks the document dirty after storing the value.
				this.SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "Description", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Description/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnDescription", Description = "pgdDescription", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
				this.SetDocumentDirty();
			}
		}

		[ApiProperty(ApiName = "PartNumber", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PartNumber/*", PropertyType = "TextProperty", DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnPartNumber", Description = "pgdPartNumber", Category = "pgcGeneral", UnitClass = UNIT_CLASS.STRING)]
		public string PartNumber
		{
			get
			{
				return this._partNumber;
			}
			set
			{
				this._partNumber = value;
				this.SetDocumentDirty();
			}
		}

		// A harness cannot be placed in another harness: the getter gives null and the setter
		// drops the value.
		public override BaseOccurrence PG_Harness
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public ValueHolderList Rotation_VH
		{
			get
			{
				// Rotation is a fixed zero vector; assignments are ignored.
				return (ValueHolderList)new ValueHolderLightVector(0f, 0f, 0f);
			}
			set
			{
			}
		}

		public ValueHolderList Translation_VH
		{
			get
			{
				// GetOrigin returns Point3.Zero, so this gives three zero values in the default
				// length unit.
				Point3 origin = this.GetOrigin();
				ValueHolderList valueHolderLists = new ValueHolderList();
				valueHolderLists.Add(new ValueHolder((double)origin.X, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
				valueHolderLists.Add(new ValueHolder((double)origin.Y, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
				valueHolderLists.Add(new ValueHolder((double)origin.Z, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
				return valueHolderLists;
			}
			set
			{
			}
		}

		[Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced")]
		public override bool P8Exportable
		{
			get
			{
				return base.P8Exportable;
			}
			set
			{
				// Members are updated first, then the harness itself, so the group and all its
				// members end up with the same flag.
				foreach (BaseOccurrence allOccurrence in this.GetAllOccurrences())
				{
					allOccurrence.P8Exportable = value;
				}
				base.P8Exportable = value;
			}
		}

		public override bool Visible
		{
			get
			{
				return this._visible;
			}
			set
			{
				// The old state is kept so that OnVisibleChanged fires only on a real change,
				// while members are updated even when the value is unchanged.
				bool wasVisible = this._visible;
				// Members are visited in the order from GetAllOccurrencesForVisibility, with
				// control points after the other members.
				this.PropagateVisibility(this.GetAllOccurrencesForVisibility(), value);
				this._visible = value;
				if (wasVisible != value)
				{
					this.OnVisibleChanged();
				}
			}
		}

		public override bool VisibleByUser
		{
			get
			{
				return this._visibleByUser;
			}
			set
			{
				// Unlike Visible, this setter raises no change event.
				this.PropagateVisibleByUser(this.GetAllOccurrencesForVisibility(), value);
				this._visibleByUser = value;
			}
		}

		public override bool SupportElectricalOptions
		{
			get
			{
				return false;
			}
		}

		public OccHarness()
		{
			this.Initialize();
		}

		public OccHarness(FlexBaseOrganizer organizer) : base(organizer)
		{
			this.Initialize();
		}

		public void AddOccurrencesToHarness(IEnumerable<BaseOccurrence> occurrences)
		{
			foreach (BaseOccurrence occurrence in occurrences)
			{
				// This is called for every item, including the harness itself if it is in the
				// list; only the relation step below skips that case.
				occurrence.RemoveFromHarness();
				List<RelationAction> relationActions = new List<RelationAction>()
				{
					RelationAction.Nothing
				};
				// Skipping self keeps the harness from being related to itself as one of its own
				// members.
				if (this != occurrence)
				{
					this._organizer.AddOccOccRelation(this, occurrence, RelationType.Harness, 0, relationActions, false);
				}
				// If the parent is not a FlexDesigner, or it has no settings, the nullable stays
				// empty and PG_Harness is left alone.
				bool? autoPropagetHarnessID = (this.ParentOrganizer as FlexDesigner)?.Settings?.AutoPropagetHarnessID;
				if (autoPropagetHarnessID.HasValue && autoPropagetHarnessID.GetValueOrDefault())
				{
					occurrence.PG_Harness = this;
				}
			}
		}

		public void AddOccurrencesToHarness(params BaseOccurrence[] occurrences)
		{
			this.AddOccurrencesToHarness((IEnumerable<BaseOccurrence>)occurrences);
		}

		public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// Each member is mapped to its graph representative, results that are not BaseGraphOcc
			// are dropped, and duplicates are removed; for example, three members that share one
			// representative give a single entry.
			return (
				from x in this.GetAllOccurrences().Select<BaseOccurrence, BaseOccurrence>(new Func<BaseOccurrence, BaseOccurrence>(FlexBaseDesigner.GetParentGraphRepresentativeOcc))
				select x).OfType<BaseGraphOcc>().Distinct<BaseGraphOcc>();
		}

		public IEnumerable<BaseOccurrence> GetAllOccurrences()
		{
			// Nothing is cached here; each call asks the organizer again.
			return this._organizer.GetSlavedOccs(this, RelationType.Harness);
		}

		public Point3 GetOrigin()
		{
			return Point3.Zero;
		}

		private IEnumerable<BaseOccurrence> GetAllOccurrencesForVisibility()
		{
			List<BaseOccurrence> list = this.GetAllOccurrences().ToList<BaseOccurrence>();
			// The list is built once and split into two parts, for example [cp1, wire, cp2]
			// becomes [wire, cp1, cp2].
			return list.WhereNotIsType(typeof(OccControlPoint)).Concat<BaseOccurrence>(list.OfType<OccControlPoint>());
		}

		public override BaseOccurrence.VisibilityType CheckVisibilityComplex()
		{
			// The check returns NotSpecified at the first member that differs from the harness;
			// with no members the harness's own flag decides the result.
			bool harnessVisible = this._visible;
			foreach (BaseOccurrence allOccurrence in this.GetAllOccurrences())
			{
				if (allOccurrence.Visible != harnessVisible)
				{
					return BaseOccurrence.VisibilityType.NotSpecified;
				}
			}
			if (harnessVisible)
			{
				return BaseOccurrence.VisibilityType.Visible;
			}
			return BaseOccurrence.VisibilityType.NotVisible;
		}

		public override BaseOccurrence GetCableUnitRepresentative()
		{
			return null;
		}

		public override string GetERPNumber()
		{
			return this._erpNumberCustom;
		}

		public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
		{
			return this.GetAllGraphicalSuborderedObjects();
		}

		private void Initialize()
		{
			this._type = OCC_TYPE.wHARNESS;
			// The Cut, Copy and Paste bits are cleared from the disabled set, so those actions
			// stay available for a harness.
			this._disabledActions = this._disabledActions & ~(OccurrenceActionType.Cut | OccurrenceActionType.Copy | OccurrenceActionType.Paste);
			this._independent = true;
			this._visible = true;
		}

		protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
		{
			return this.GetAllGraphicalSuborderedObjects();
		}

		public override bool ShowProperty(string name)
		{
			// A base-class veto wins; the names below are then hidden in addition.
			if (!base.ShowProperty(name))
			{
				return false;
			}
			if (name == "ElOptions")
			{
				return false;
			}
			if (name == "InBom")
			{
				return false;
			}
			if (name == "LibraryName")
			{
				return false;
			}
			if (name == "LibraryVariant")
			{
				return false;
			}
			if (name == "ERPNumber")
			{
				return false;
			}
			if (name == "PG_SupplierID")
			{
				return false;
			}
			if (name == "PG_ManufacturerID")
			{
				return false;
			}
			return true;
		}

		// The harness sends no commands and sets outContinue to false, so the signal goes no
		// further through it.
		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
		{
			outData = null;
			outAction = RelationAction.Nothing;
			outContinue = false;
			outForcedInvoker = null;
			return new List<DynamicCommandItem>();
		}
	}
}
