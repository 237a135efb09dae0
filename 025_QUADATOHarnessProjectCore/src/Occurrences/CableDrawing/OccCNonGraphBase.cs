using System;
using System.Collections.Generic;
using System.Drawing.Design;

using System.Windows.Forms;
using System.ComponentModel;


using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;

using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;


using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Operators;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>	Abstract class that represents a cable drawing occurrence without own graphics. </summary>
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] {"CostPerUnit", "WeightPerUnit", "InBom", "P8Exportable"})]
	[ApiPropertyRedefine(ApiName = "Manufacturer", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ManufacturerRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "Manufacturer")]
	[ApiPropertyRedefine(ApiName = "Supplier", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SupplierRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, HpdName = "Supplier")]
	[Serializable]
	[SerializedClass("occcnongraphbase")]
	public abstract class OccCNonGraphBase : BaseNonGraphOcc, ICableDrawingOccurrence
	{
		// Serialized under the key "layer". It starts empty, and the LayerId setter never writes
		// an empty string back, so it stays empty only until a layer is first assigned.
		[SerializedAttribute("layer")]
		protected string _layerId = string.Empty;

		/// <summary>	Default constructor. </summary>
		public OccCNonGraphBase()
		{
			// removing the occurrence is always enabled by default
			_disabledActions = _disabledActions & ~OccurrenceActionType.Delete;
		}

		/// <summary>	Constructor. </summary>
		public OccCNonGraphBase(FlexCableDrawing organizer) : base(organizer)
		{
			// Both constructors clear the Remove bit, so this occurrence can be deleted whatever
			// the base class disables by default.
			_disabledActions = _disabledActions & ~OccurrenceActionType.Delete;
		}
		
        /// <summary>	Constructor. </summary>
		public OccCNonGraphBase(FlexCableDrawing CableDrawing, LibEntity LibEntity) : this(CableDrawing)
		{
			// SetLibEntity throws ArgumentNullException on a null entity. This constructor
			// therefore never yields an occurrence without a library ID and version.
			SetLibEntity(LibEntity);
		}

		/// <summary>	Gets the Drawing occurrence with represents this
		/// 			non graph drawing occurrence in the 2D graph. </summary>
		public abstract IDerivedDrawingOccurrence GetDerivedDrawingRepresentative();

		/// <summary>	Gets occurrence with side.</summary>
		///
		/// <returns>	The occurrence with side. </returns>
		public virtual IOccWithSide GetOccWithSide()
		{
			return null;
		}

		/// <summary>	Gets the derivation root occurrence. </summary>
		///
		/// <returns>	The derivation root occurrence. </returns>
		public IDrawingDerivationRoot GetDerivationRootOccurrence()
		{
			return CableDrawingUtilities.GetCableUnit(this);
		}

		/// <summary>	Gets the link line position in drawing. </summary>
		///
		/// <returns>	The link line position in drawing. </returns>
		public virtual Point3 GetLinkLinePosition()
		{
			return Point3.Invalid;
		}

		// ITransform2DLayerRenderable -------------------------------------------

		/// <summary>	Gets the composite layer renderables. </summary>
		///
		/// <returns>	The layer renderables. </returns>
		public virtual IEnumerable<BaseTransform2DLayerRenderable> GetLayerRenderables()
		{
			yield break;
		}

		/// <summary>	Assign layer. </summary>
		public void AssignLayer()
		{
			var drawing = Drawing;
			// The layer manager picks the layer for this occurrence. When it returns null, the
			// current layer ID is kept rather than cleared.
			Layer layer = drawing.LayerMan.GetLayerByOcc(this);

			if (layer != null)
			{
				// This goes through the LayerId setter, so the nailboard count check and the
				// renderable layer change both apply.
				LayerId = layer.ID;
			}
		}

		/// <summary>	Assign layer. </summary>
		///
		/// <param name="zorderMan">	Manager for zorder. </param>
		public void AssignLayer(ZOrderManager zorderMan)
		{
			// The z-order manager is installed on the layer manager before the layer is looked up,
			// because the lookup may depend on it.
			CableDrawing.LayerMan.ZOrderMan = zorderMan;

			AssignLayer();
		}

		/// <summary>
		/// Checks whether the layer may be changed to the given one, counting the nailboards on that layer.
		/// </summary>
		/// <returns>True if the layer change is allowed.</returns>
		private bool CheckLayerChange(string newLayerId)
		{
			// This is the limit on nailboards already sitting on the target layer. At 100000 or
			// more the change is refused.
			const int allowedCycles = 100000;

			int sameLayerIdChanges = 0;
			// Only nailboard occurrences of the drawing are counted. Other occurrences on the same
			// layer do not count toward the limit.
			foreach (var nailboardChild in Drawing.GetOrganizerOccurrencesIs<OccBaseNailboard, OccBaseNailboard>())
			{
				if (newLayerId == nailboardChild.LayerId)
					sameLayerIdChanges++;
			}

			// For example, 99999 nailboards on the target layer still allow the change, but 100000
			// block it.
			if (sameLayerIdChanges >= allowedCycles)
			{
				// maximally allowed cycles reached
				return false;
			}

			return true;
		}

		/// <summary>	Gets a value indicating whether the occurrence is organized by the layers. </summary>
		///
		/// <value>	True if the occurrence is organized by the layers, false if not. </value>
		public virtual bool IsOrganizedByLayers
		{
			get
			{
				return true;
			}
		}

		/// <summary>	Gets the drawing owns the occurrence . </summary>
		///
		/// <value>	The drawing. </value>
		public Flex2DDrawing Drawing
		{
			get
			{
				// Both Drawing and CableDrawing are null when the organizer is not a
				// FlexCableDrawing. Callers such as AssignLayer and the LayerId setter dereference
				// the result without checking.
				return _organizer as FlexCableDrawing;
			}
		}

		public virtual FlexCableDrawing CableDrawing
		{
			get { return _organizer as FlexCableDrawing; }
		}

		/// <summary>
		/// Gets or sets the layer ui.
		/// </summary>
		/// <value>The layer ui.</value>
		public virtual LayerDataStorage Layer_UI
		{
			get
			{
				// A new wrapper is built on every read, so changes made to the returned object do
				// not reach this occurrence until it is assigned back through the setter.
				LayerDataStorage layer = new LayerDataStorage(CableDrawing.LayerMan);
				layer.LayerId = _layerId;

				return layer;
			}

			set
			{
				// A null value or a null layer ID is ignored. An empty ID passes this check but is
				// then rejected by the LayerId setter.
				if (value != null && value.LayerId != null)
				{
					LayerId = value.LayerId;
				}
			}
		}

        /// <summary>   Gets the occurrence in harness assigned by the graph link. </summary>
        /// <value> The occurrence in harness assigned by link to the graph </value>
        public override BaseOccurrence PG_Harness
        {
            get 
            { 
                return base.PG_Harness;
            }
			set
			{
				base.PG_Harness = value;
			}
        }

		/// <summary>	Gets or sets the layer identifier. </summary>
		///
		/// <value>	The layer identifier. </value>
        public virtual string LayerId
        {
            get
            {			
                return _layerId;
            }
            set
            {
                // An empty ID is never stored. This keeps a layer that was once assigned from
                // being cleared.
                if (value != "" && CheckLayerChange(value))
				{
					_layerId = value;

					// The field is updated before the renderable is moved, so the layer manager
					// already sees the new ID during the move.
					CableDrawing.LayerMan.ChangeRndrLayer(value, this);
				}
            }
        }

		/// <summary>	Gets the pgn cable unit name. </summary>
		///
		/// <value>	The cable unit name. </value>
		[Editable(
			 Name = "pgnCableUnitName",
			 Category = "DEBUG",
			 ReadOnly = true)]
		public string DBG_CableUnitName
		{
			get
			{
				string cableUnitIndex = "";
				// An empty string is returned when no cable unit is found.
				var cableUnit = DrawingOccurrenceExtension.GetCableUnit(this);
				if (cableUnit != null)
				{
					cableUnitIndex = cableUnit.Name;
				}

				return cableUnitIndex;
			}
		}

		/// <summary>	Gets the pgn sub di.
		/// 			AKA Cable unit index. </summary>
		///
		/// <value>	The sub di. </value>
		[Editable(
			 Name = "pgnCableUnitIndex",
			 Category = "DEBUG",
			 ReadOnly = true)]
		public string DBG_CableUnitIndex
		{
			get
			{
				return DrawingOccurrenceExtension.GetSubCableUnitIndex(this).ToString();
			}
		}

		#region API
		/// <summary>	Gets or sets the electrical options. </summary>
		///
		/// <value>	The electrical options. </value>
		[ApiProperty(
			 ApiName = "ElectricalOptions",
			 DocumentationFile = "../../Documentation/docsOccProperties.xml",
			 DocumentationPath = "docs/members[@name='Properties']/ElectricalOptions/*",
			 PropertyType = "IList<ElectricalOption>",
			 IsReadOnly = true,
			 Style = PropertyStyle.Default,
			 DataRequest = ApiDataReaderRequest.Read,
			 ApiClassNames = new string[] { "BaseCdConnectableObject" })]
		[Editable(
			Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptionsNB",
			Name = "pgnElOptions",
			Description = "pgdElOptions",
			Category = Constants.PgcAdvanced,
			ReadOnly = true)]
		public override ExchElOptions ElOptions
		{
			get
			{
				FlexCableDrawing drawing = _organizer as FlexCableDrawing;

				// Without a cable drawing organizer, an empty option list is returned instead of
				// reading ElOptionsIDs.
				if (drawing is null)
				{
					return new ExchElOptions(new List<string>(), this);
				}

				// A new wrapper is built on every read. The setter is empty, so assignments
				// through this property are ignored.
				ExchElOptions elOp = new ExchElOptions(ElOptionsIDs, this);
				return elOp;
			}
			set
			{
			} // read-only by default
		}
		#endregion

		public virtual object GetModifySignalData(bool init, object data)
		{
			return null;
		}

		/// <summary>	Determines whether the specified property
		/// 			is found at the occurrence. </summary>
		///
		/// <param name="name">	The name. </param>
		///
		/// <returns>	True if is defined, false if not. </returns>
		public override bool ShowProperty(string name)
		{
			// Each of the following property names is hidden for all non-graphic occurrences,
			// whatever the base class would decide.
			if ("Anchored" == name) //non-graphicals have no anchors
			{
				return false;
			}

			if (Constants.PgpLibraryName == name)
			{
				return false;
			}

			if (Constants.PgpLibraryVariant == name)
			{
				return false;
			}

			// This property is shown only when the occurrence supports styles.
			if (Constants.PgpAvoidApplyDisplayConfiguration == name)
			{
				return this is IStyleableOccurrence;
			}

			if (Constants.PgpLeadTime == name)
			{
				return false;
			}
			if (Constants.PgpTemperature == name)
			{
				return false;
			}

			if (Constants.PgpManufacturingColor == name)
			{
				return false;
			}

			if (Constants.PgpMinimumOrderQuantity == name)
			{
				return false;
			}

			if (Constants.PgpERPNumber == name)
			{
				return false;
			}

			if (Constants.PgpWeightPerUnit == name || Constants.PgpWeightPerItem == name)
			{
				return false;
			}

			if (Constants.PgpCostPerUnit == name || Constants.PgpCostPerItem == name)
			{
				return false;
			}

			if (Constants.PgpSupplier == name)
			{
				return false;
			}

			if (Constants.PgpManufacturer == name)
			{
				return false;
			}

			if (Constants.PgpElOptions == name)
			{
				return false;
			}
			if ("LeadTime_RP" == name)
			{
				return false;
			}
			if ("Temperature_RP" == name)
			{
				return false;
			}

			if ("MinimumOrderQuantity_RP" == name)
			{
				return false;
			}

			if (Constants.PgpInBom == name)
			{
				return false;
			}

			if (Constants.PgpConstraintsRelations == name)
			{
				return false;
			}

			// The translation, rotation and scale editors are hidden when the matching action is
			// disabled, so the grid never offers an edit that the action flags forbid.
			if ((Constants.PgpTranslation_VH == name) && ((DisabledActions & OccurrenceActionType.Translate) != 0))
			{
				return false;
			}

			if ((Constants.PgpRotation_VH == name) && ((DisabledActions & OccurrenceActionType.Rotate) != 0))
			{
				return false;
			}

			if ((Constants.PgpScale_VH == name) && ((DisabledActions & OccurrenceActionType.Scale) != 0))
			{
				return false;
			}

			if (name == "DBG_CableUnitIndex" ||
				name == "DBG_CableUnitName")
			{
				// The debug properties are visible only while RedPillMod is active.
				return RedPillMod.IsActive;
			}


			// Only names not handled above fall back to the base class.
			return base.ShowProperty(name);

		}       

        #region LibPart
        /// <summary>	Sets the library occurrence. </summary>
        ///
        /// <param name="LibEntity">	The library entity. </param>
        protected void SetLibEntity(LibEntity LibEntity)
        {
            if (LibEntity == null)
            {
				throw new ArgumentNullException(nameof(LibEntity), "LibEntity has not been provided, it is null.");
            }

			// The occurrence keeps only the library GUID and version, not the entity itself.
			GUIDVer guidVer = LibEntity.GuidVer;

			LibID = guidVer.GUID;
			LibVersion = guidVer.Version;
        }

		#endregion

	}
}
