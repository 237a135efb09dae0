/*
 * Models the insulator layer of a cable occurrence. It exposes the library values (color code,
 * thickness, material code and imprint), and when RapidPrototype is set it exposes overrides kept
 * in serialized _RP fields. The plain getters either read the library sub-entity or route to the
 * _RP properties, and those fall back to the library whenever their field is empty or null. The
 * editable outside diameter and the rapid-prototype thickness check each other: each setter keeps
 * a value only if the widest wire still fits inside two walls. baseRadius holds the edited size,
 * Radius returns it only while CanEditDiameter is true, and ShowProperty uses the same tests to
 * show only one property of each library/override pair.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Represents a concrete insulator occurrence.
	/// </summary>
	[Serializable]
	[ApiClass("OccWsInsulator", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
	[ApiClass("OccWdInsulator", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Layout)]
	[ApiClass("OccWsRapidInsulator", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
	[ApiClass("OccWdRapidInsulator", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Layout)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "MaterialCode", "Thickness" }, IgnoreOnlyInClassApiNames = new[] { "OccWsRapidInsulator", "OccWdRapidInsulator" })]
	[ApiPropertyRedefine("OutsideDiameter", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "OutsideDiameter" + Constants.APIMemberPath, ApiName = "OutsideDiameter", PropertyType = Constants.PROPERTY_TYPE_LENGTH, IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, HpdName = "OutsideDiameter", Style = PropertyStyle.ReadOnly, ApiClassNames = new[] { "OccWsRapidInsulator", "OccWdRapidInsulator" })]
	[ApiPropertyRedefine("OutsideDiameter", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "OutsideDiameter" + Constants.APIMemberPath, ApiName = "OutsideDiameter", PropertyType = Constants.PROPERTY_TYPE_LENGTH, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "OutsideDiameter", Style = PropertyStyle.ReadOnly, ApiClassNames = new[] { "OccWsInsulator", "OccWdInsulator" })]
	[ApiPropertyRedefine("Color", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "Color" + Constants.APIMemberPath, ApiName = "Color", PropertyType = Constants.PROPERTY_TYPE_COLOR, IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, HpdName = Constants.PG_COLOR, Style = PropertyStyle.ReadOnly, ApiClassNames = new[] { "OccWsRapidInsulator", "OccWdRapidInsulator" })]
	[ApiPropertyRedefine("Color", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "ColorRO" + Constants.APIMemberPath, ApiName = "Color", PropertyType = Constants.PROPERTY_TYPE_COLOR, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = Constants.PG_COLOR, Style = PropertyStyle.ReadOnly, ApiClassNames = new[] { "OccWsInsulator", "OccWdInsulator" })]
	[SerializedClass("o3_cinsulG")]
	public class OccCablesInsulatorGraph : OccCablesSubpartGraph
	{
		#region Serialized fields

		// Empty means no imprint was entered. The Imprint getter then fills this field from the
		// library, so the stored text is what gets serialized afterwards.
		[Serialized("imprint")]
		protected string _imprint = string.Empty;

		[Serialized("strip")] 
		protected Property _stripLengthInternal;
		
		// Stays null until MinBendRadius_RP is first read or set. Once it is non-null,
		// MinBendCoeficient returns its value instead of the base coefficient.
		[Serialized("brad")]
		protected ValueHolder _minBendRadius_RP;

		// An empty string means there is no override, and ColorCode_RP reports the library color
		// code instead.
		[Serialized("clrcode")] 
		protected string _colorCode_RP = string.Empty;
		
		// Null or empty means there is no override, and MaterialCode_RP reports the library
		// material text instead.
		[Serialized("mtrlcode")]
		protected string _materialCode_RP = string.Empty;

		// Stays null until Thickness_RP is first read or assigned. The first read seeds it from
		// the library thickness.
		[Serialized("thic")]
		protected ValueHolder _thickness_RP;

		#endregion

		// This field is not persisted because its value always comes from baseRadius. After
		// loading, the getter rebuilds it on first use.
		[NonSerialized]
		private ValueHolder _editableDiam;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the OccCablesInsulatorGraph class.
		/// </summary>
		public OccCablesInsulatorGraph()
		{ }

		/// <summary>
		/// Initializes a new instance of the OccCablesInsulatorGraph class.
		/// </summary>
		/// <param name="organizer">The organizer used to organize this object.</param>
		public OccCablesInsulatorGraph(FlexBaseOrganizer organizer) : base(organizer)
		{ }

		#endregion

		#region Group pgcAdvanced

		/// <summary>
		/// Gets color code
		/// </summary>
		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced", ReadOnly = true)]
		public string ColorCode
		{
			get
			{
				// Without an override, ColorCode_RP falls back to the library as well, so both
				// branches give the library code.
				if (RapidPrototype) return ColorCode_RP;
				var cable = GetLibSubEntity() as CableEntInsulator;
				if (cable != null)
					return cable.ColorCode;

				return string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets color code
		/// </summary>
		[Editable(Name = "pgnProductCode", Description = "pgdProductCode", Category = "pgcAdvanced")]
		public string ColorCode_RP
		{
			get
			{
				// Only the empty string triggers the fallback. Any other stored text, even text
				// equal to the library value, is returned as it is.
				if (_colorCode_RP == string.Empty)
				{
					var insulator = GetLibSubEntity() as CableEntInsulator;
					if (insulator != null)
						return insulator.ColorCode;
				}
				return _colorCode_RP;
			}
			set
			{
				_colorCode_RP = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		/// <summary>
		/// Gets or sets the imprint
		/// </summary>
		[ApiProperty(ApiName = "Imprint", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "Imprint" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_TEXT, DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced")]
		public string Imprint
		{
			get
			{
				// An empty field, including one the setter just emptied, makes the next read
				// reload the library imprint and store it again.
				if (_imprint == string.Empty)
				{
					_imprint = GetDefaultImprint();
				}
				return _imprint;
			}
			set
			{
				_imprint = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		/// <summary>
		/// Gets the library name of the occurrence
		/// </summary>
		[Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
		public override string LibraryName
		{
			get
			{
				var entity = GetLibSubEntity();
				// Without a library sub-entity this returns an empty name rather than null.
				return entity != null ? entity.Name : "";
			}
		}

		/// <summary>
		/// Gets thickness of insulator
		/// </summary>
		[ApiProperty(ApiName = "Thickness", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "Thickness" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_LENGTH, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder Thickness
		{
			get
			{
				if (RapidPrototype) return Thickness_RP;
				var cable = GetLibSubEntity() as CableEntInsulator;
				if (cable != null)
					return cable.Thickness_VH;

				// A new default holder is returned on every call when there is no library
				// insulator.
				return new ValueHolder();
			}
		}

		/// <summary>
		/// Gets or sets thickness of insulator that has prototype (creator) origin
		/// </summary>
		[ApiProperty(ApiName = "Thickness", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "Thickness" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_LENGTH, IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, ApiClassNames = new[] { "OccWdRapidInsulator", "OccWsRapidInsulator" })]
		[Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
		[ForceRefresh]
		public ValueHolder Thickness_RP
		{
			get
			{
				// The library thickness (or a new holder) is stored on first read. Later reads
				// return the stored holder without querying the library again.
				if (_thickness_RP == null)
				{
					_thickness_RP = (GetLibSubEntity() as CableEntInsulator)?.Thickness.ValueHolder 
                        ?? new ValueHolder();
                }
                return _thickness_RP;
            }
            set
            {
				// The value is kept only if the widest wire is strictly smaller than the editable
				// diameter minus two walls. Otherwise it is dropped without notice. Example: wires
				// up to 2.0 and a diameter of 3.0; a thickness of 0.4 leaves 2.2 and is accepted,
				// while 0.5 leaves exactly 2.0 and is rejected. The diameter setter accepts that
				// equal case.
				if (GetWires().Select(wire => wire.OutsideDiameterProperty.ValueHolder.NumVal).DefaultIfEmpty().Max() < OutsideDiameter_Editable.NumVal - value.NumVal * 2)
                {
                    _thickness_RP = value;
                    SetDocumentDirty();
                    ResetTreeViewName();
                }
			}
		}

		/// <summary>
		/// Gets the material code of insulator
		/// </summary>
		[ApiProperty(ApiName = "MaterialCode", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "MaterialCode" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_TEXT, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode
		{
			get
			{
				if (RapidPrototype) return MaterialCode_RP;
				var cable = GetLibSubEntity() as CableEntInsulator;
				if (cable != null)
					return cable.MaterialCode;

				return string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets the material code of insulator (prototype origin)
		/// </summary>
		[ApiProperty(ApiName = "MaterialCode", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "MaterialCode" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_TEXT, IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, ApiClassNames = new[] { "OccWdRapidInsulator", "OccWsRapidInsulator" })]
		[Editable(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
		public string MaterialCode_RP
		{
			get
			{
                // Here null and empty both fall back. The library text comes from
                // MaterialCode_str, while the non-override MaterialCode property reads
                // MaterialCode.
                if (string.IsNullOrEmpty(_materialCode_RP))
                {
                    var insulator = GetLibSubEntity() as CableEntInsulator;
                    if (insulator != null)
                        return insulator.MaterialCode_str;

                    return string.Empty;
                }
				return _materialCode_RP;
			}
			set
			{
				_materialCode_RP = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}

		/// <summary>
		/// Gets or sets the outside diameter
		/// </summary>
		[ForceRefresh]
		[Editable(Name = "pgnOutsideDiameter", Description = "pgnOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
		public ValueHolder OutsideDiameter_Editable
		{
			get
			{
				if (_editableDiam == null)
				{
					// The holder is created once in the default length unit. Its number is
					// refreshed on every read.
					_editableDiam = new ValueHolder(baseRadius * 2, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
				}
				// Overwriting the number on each read keeps the shown diameter at twice
				// baseRadius, even after SetDiameter or a rejected edit.
				_editableDiam.NumVal = baseRadius * 2;
				return _editableDiam;
			}
			set
			{
				// Mirror of the thickness setter check: the diameter must leave room for two walls
				// of Thickness_RP around the widest wire, or the value is dropped without notice.
				// An empty wire list counts as a widest wire of zero.
				if (value.NumVal - Thickness_RP.NumVal * 2 >= GetWires().Select(wire => wire.OutsideDiameterProperty.ValueHolder.NumVal).DefaultIfEmpty().Max())
				{
					// The holder passed in is kept as it is, so later reads write twice baseRadius
					// into that same instance.
					_editableDiam = value;
					// The diameter is halved into a radius. For example, 6.0 becomes baseRadius
					// 3.0, which Radius returns while CanEditDiameter is true.
					baseRadius = (float)value.NumVal / 2;
					UpdateMasterBundleRadius();
				}
			}
		}

		#endregion

		#region Private members

		/// <summary>
		/// Sets diameter of cable
		/// </summary>
		public void SetDiameter(float val)
		{
			// val is stored directly as the radius. There is no halving, no wire-fit check, no
			// dirty flag and no bundle update, unlike the OutsideDiameter_Editable setter.
			baseRadius = val;
		}

		private bool CanEditDiameter()
		{
			// This is true only when the top cable is an OccCableForked that is itself a rapid
			// prototype. A missing top cable, or any other type, gives false.
			var cable = GetTopCable() as OccCableForked;
			return (cable?.RapidPrototype ?? false);
		}

		#endregion

		#region R3D

		/// <summary>
		/// Gets factor of minimal allowed bending radius
		/// </summary>
		public ValueHolder MinBendRadius_VH
		{
			get
			{
				// When the top cable's library entity is not a Cable, a unitless factor of 1.0 is
				// used.
				var cable = GetTopCable().GetLibEntity() as Cable;
				if (cable == null)
					return new ValueHolder(1.0, QUADATO.Harness.Common.UNIT.NONE);

				return cable.MinBendRadius.ValueHolder;
			}
		}

		/// <summary>
		/// Gets or sets factor of minimal allowed bending radius
		/// </summary>
		public ValueHolder MinBendRadius_RP
		{
			get
			{
				if (_minBendRadius_RP == null)
				{
					// The first read copies the library factor into the serialized field. From
					// then on MinBendCoeficient uses this field rather than the base value.
					_minBendRadius_RP = MinBendRadius_VH;
				}
				return _minBendRadius_RP;
			}
			set
			{
				_minBendRadius_RP = value;

				// The new factor is always stored. Renderables are updated and the document is
				// marked dirty only when an organizer exists and graphics are loaded.
				if (_organizer == null || !_graphicLoaded)
					return;

				float radCoef = (float)value.NumVal;
				// Each bend-checking cylinder among the special renderables gets the new factor,
				// so its bend check uses the edited value.
				foreach (var cyl in GetSpecialRenderables().OfType<R3DPolycylinderBendChecking>())
				{
					cyl.MinBendRadiusRequired = radCoef;
				}

				this.SetDocumentDirty();
			}
		}

		#endregion

		#region Get methods

		// This supplies the library imprint used by the Imprint getter, or an empty string when
		// there is no library insulator.
		private string GetDefaultImprint()
		{
			var insulator = GetLibSubEntity() as CableEntInsulator;
			if (insulator != null)
				return insulator.Imprint;
			
			return string.Empty;
		}

		#endregion

		#region Redefined

		/// <summary>
		/// Radius of periphery of occurrence
		/// </summary>
		public override float Radius
		{
			get
			{
				// For an editable (forked rapid-prototype) cable, the edited radius replaces
				// whatever the base class computes.
				if (CanEditDiameter())
					return baseRadius;

				return base.Radius;
			}
		}

        /// <summary>
        /// Gets minimal bending coefficient
        /// </summary>
        public override float MinBendCoeficient
		{
			get
			{
				// The field is non-null only after MinBendRadius_RP has been read or set.
				if (_minBendRadius_RP != null)
					return (float)_minBendRadius_RP.NumVal;
				return base.MinBendCoeficient;
			}
		}

		/// <summary>
		/// Gets color defined inside library the wire is based upon
		/// </summary>
		/// <returns></returns>
		public override FlexColor GetColor()
		{
			// This returns the library insulator color, or FlexColor.Invalid when the sub-entity
			// is missing or is not an insulator.
			var insulator = GetLibSubEntity() as CableEntInsulator;
			if (insulator != null)
				return insulator.Color;
			
			return FlexColor.Invalid;
		}

        /// <summary>
        /// Gets the radius of occurrence
        /// </summary>
        /// <returns></returns>
        protected override float GetRadius()
		{
			// A top-level insulator takes its radius from the top cable, if that cable is an
			// OccCable. Otherwise it falls through to the computed radius.
			if (IsTopEntity())
			{
				var cable = GetTopCable() as OccCable;
				if (cable != null)
					return cable.Radius;
			}

			// One wall is added to the slaves' radius. Thickness routes to Thickness_RP for rapid
			// prototypes. Example: slaves 1.2 plus thickness 0.3 gives 1.5. A sum that is not
			// positive falls back to half the default bundle diameter, for example 2.5 for a
			// diameter of 5.
			var radius = GetSlavesRad() + (float)Thickness.NumVal;
			return radius > 0 ? radius : (float)(Designer.Settings.DefaultBundleDiameter.NumVal / 2f);
		}

		/// <summary>
		/// Creates copy of the occurrence
		/// </summary>
		/// <returns></returns>
		public override OccControlPath CreateCopy()
		{
			return CreateCopy<OccCablesInsulatorGraph>();
		}

		/// <summary>
		/// Checks if property can be seen in Property Editor
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public override bool ShowProperty(string name)
		{
			// The base class can hide a property first. The checks below only hide more properties
			// and never re-show one the base class hid.
			if (!base.ShowProperty(name))
				return false;

			// The two diameter properties use opposite tests, so at most one of them is shown.
			// Both depend on the top cable, not on this occurrence's RapidPrototype flag.
			if (name == "OutsideDiameter_Editable")
			{
				return CanEditDiameter();
			}

			if (name == "OutsideDiameter")
			{
				return !CanEditDiameter();
			}

			// Rapid prototypes show the editable _RP variants and hide the library-backed ones.
			// Other occurrences show the library-backed ones and hide the _RP variants.
			if (RapidPrototype)
			{
				if ("Thickness" == name) return false;
				if ("ColorCode" == name) return false;
				if ("MaterialCode" == name) return false;
			}
			else
			{
				if ("Thickness_RP" == name) return false;
				if ("ColorCode_RP" == name) return false;
				if ("MaterialCode_RP" == name) return false;
			}

			return true;
		}
		#endregion
	}
}
