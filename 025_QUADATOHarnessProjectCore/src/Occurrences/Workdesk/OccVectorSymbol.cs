/*
 * Represents an imported vector symbol placed on a workdesk as an occurrence whose size and scale
 * live on its R3DImportedVectorSymbol renderable. Width, height and scale are read from and
 * written to that renderable. ValueHolder wrappers let property grids edit these values in length
 * units or as a ratio. Construction marks the symbol independent, visible and outside the bill of
 * materials. ShowProperty hides the commercial and library fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValueHolder = QUADATO.Harness.Core.Props.ValueHolder;
using ApiClassAttribute = QUADATO.Harness.CodeGenAttributes.ApiClassAttribute;
using ApiAttribute = QUADATO.Harness.CodeGenAttributes.ApiAttribute;
using ApiPropertyAttribute = QUADATO.Harness.CodeGenAttributes.ApiPropertyAttribute;
using ApiDataReaderRequest = QUADATO.Harness.CodeGenAttributes.ApiDataReaderRequest;
using ApiIgnorePropertiesAttribute = QUADATO.Harness.CodeGenAttributes.ApiIgnorePropertiesAttribute;
using EditableAttribute = QUADATO.Harness.Core.Attributes.EditableAttribute;
using SerializedClassAttribute = QUADATO.Harness.Common.Persistence.SerializedClassAttribute;
using UNIT_CLASS = QUADATO.Harness.Common.UNIT_CLASS;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    [ApiClass(ApiName = "OccWdDrawing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Default)]
    [Serializable]
    [SerializedClass("o3_vSmbl")]
    [ApiIgnoreProperties( IgnoredPropertiesHpdNames = new[] {"Exportable3D", "Supplier", "Manufacturer", "InBom", "P8Exportable" })]
    public class OccVectorSymbol : BaseMultiGraphOcc, ITypedGraphOcc<R3DImportedVectorSymbol>
    {
        #region ctor

        // Cached unit-aware views of Width and Height. They are not persisted, since the numbers
        // live on the renderable and are reloaded into the cache on each get.
        [NonSerialized]
        ValueHolder _width_VH, _height_VH;

        public OccVectorSymbol()
        {
            Init();
        }
        public OccVectorSymbol(FlexBaseOrganizer designer) : base(designer)
        {
            Init();
        }

        // Shared by both constructors, so a symbol is set up the same way whether or not it starts
        // with an organizer.
        void Init()
        {
            _type = OCC_TYPE.dVECTOR_SYMBOL;
            _disabledActions = GetDefaultDisabledActions();
            _independent = true;
            _visible = true;
            _inBom = false;
        }
        #endregion


        #region OccVectorSymbol interface
        [Editable(Name = "pgnWidth", Description="pgdWidth", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        [ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Width/*", PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Ui)]
        public ValueHolder Width_VH
        {
            get
            {
                // The holder is created once with the default length unit. Its number is then
                // refreshed from Width on every read, so a read shows the current size.
                if (_width_VH == null)
                {
                    var defUnit = QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
                    _width_VH = new ValueHolder(Width, defUnit);
                }
                _width_VH.NumVal = Width;
                return _width_VH;
            }
            set
            {
                _width_VH = value;
                // A null holder is stored but leaves the width unchanged, and the next get
                // rebuilds the holder.
                if (_width_VH != null)
                {
                    Width = (float)_width_VH.NumVal;
                }
            }
        }

        [Editable(Name = "pgnHeight", Description="pgdHeight", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        [ForceRefresh]
        [ApiProperty(ApiName = "Height", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Height/*", PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Ui)]
        public ValueHolder Height_VH
        {
            get
            {
                // Same pattern as Width_VH: the holder is built once, refreshed from Height on
                // each read, and a null set leaves the height alone.
                if (_height_VH == null)
                {
                    var defUnit = QUADATO.Harness.Core.Settings.Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH);
                    _height_VH = new ValueHolder(Height, defUnit);
                }
                _height_VH.NumVal = Height;
                return _height_VH;
            }
            set
            {
                _height_VH = value;
                if (_height_VH != null)
                {
                    Height = (float)_height_VH.NumVal;
                }
            }
        }

        public float Width
        {
            get
            {
                var irenderable = ToTypedRenderable();
                // Without a renderable the width reads as 0.00001 rather than 0, and writes are
                // dropped.
                return irenderable?.Width ?? 0.00001f;
            }
            set
            {
                var irenderable = ToTypedRenderable();
                if (irenderable != null)
                    irenderable.Width = value;
            }
        }
        public float Height
        {
            get
            {
                var irenderable = ToTypedRenderable();
                return irenderable?.Height ?? 0.00001f;
            }
            set
            {
                var irenderable = ToTypedRenderable();
                if (irenderable != null)
                    irenderable.Height = value;
            }
        }
        [Editable(Name = "pgnScale", Description="pgdScale", Category = "pgcPosition", UnitClass = UNIT_CLASS.RATIO)]
        [ApiProperty(ApiName = "Scale", PropertyType = "DecimalProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Scale/*", DataRequest = ApiDataReaderRequest.Ui)]
        public override ValueHolder Scale_VH
        {
            // Only the X factor is reported, while the setter applies the given number to all
            // three axes.
            get => new ValueHolder(SymbolScale.X);
            set => SymbolScale = (float)value.NumVal * Vector3.Ones;
        }

        [Editable(Name = "pgnSelectable", Description="pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get => base.Selectable;
            set => base.Selectable = value;
        }
        public Vector3 SymbolScale
        {
            get
            {
                var r = ToTypedRenderable();
                // Without a renderable the scale reads as ones and writes are dropped.
                return r?.Scale ?? Vector3.Ones;
            }

            set
            {
                var r = ToTypedRenderable();
                if (r != null)
                {
                    // Only value.X counts: the current scale is multiplied by value.X divided by
                    // the current X, which keeps the ratio between axes. For example, scale (2, 4,
                    // 1) set with X = 3 gives a factor of 1.5 and a scale of (3, 6, 1.5).
                    var scale = value.X/ r.Scale.X;
                    r.Scale *= scale;
                }
            }
        }
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Quality;
        }

        // Scaling stays enabled for this occurrence.
        protected override bool DisabledScale => false;

        #endregion
        #region BaseOccurrence stuff
        public override bool ShowProperty(string name)
        {
            // Any property the base hides stays hidden, and the listed harness, supplier, library,
            // cost, weight and BOM fields are hidden in addition.
            if (!base.ShowProperty(name))
            {
                return false;
            }
            if (name == "PG_Harness" ||
                name == "PG_SupplierID" ||
                name == "PG_ManufacturerID" ||
                name == "LibraryName" ||
                name == "LibraryVariant" ||
                name == "ERPNumber" ||
                name == "LeadTime" ||
                name == "Temperature" ||
                name == "ManufacturingColor" ||
                name == "MinimumOrderQuantity" ||
                name == "CostPerItem" ||
                name == "CostPerUnit" ||
                name == "WeightPerItem" ||
                name == "WeightPerUnit" ||
                name == "InBom")
            {
                return false;
            }
            return true;
        }
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // A symbol pulls no other occurrences into its highlight.
            return Enumerable.Empty<BaseOccurrence>();
        }
        #endregion

        #region IExplodable implementation

        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }               
        #endregion

        // Returns null when there is no special renderable or it has another type. Each accessor
        // above checks for that null.
        public R3DImportedVectorSymbol ToTypedRenderable()
        {
            return GetSpecialRenderable() as R3DImportedVectorSymbol;
        }
    }
}
