/*
 * Represents a flexible tubing occurrence on a cable drawing. It is a bundle protection drawn as a
 * hatched control path segment built from its pattern, and it takes its styling from the
 * flex-tubing entry of a cable-drawing display configuration. Both constructors call Initialize,
 * which sets the occurrence type and resets the two serialized fill ratios to ValueHolder.Invalid.
 * Inner diameter and bend radius are read-only values taken from the library entity when it is a
 * FlexTubing and are Invalid otherwise, while the two fill ratios are held on the occurrence
 * itself.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [SerializedClass("occcflextubing")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdFlexibleTubing")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"LibraryName", "Selectable", "ColorMajor",
        "AvoidApplyDisplayConfiguration", "Length_VH", "OutsideDiameter_VH", "LineW_VH", "Supplier", "Manufacturer", "ElClass", "FillPattern"}, InheritThisAttribute = true)]
    public class OccCFlexTubing : OccCBundleProtection, IUVPNOccFlexTubing
    {
        // Maximum fill ratio, persisted under "fillmax"; it starts as Invalid and is changed in
        // this class only through the FillRatioMax_VH setter.
        [SerializedAttribute("fillmax")]
        protected ValueHolder _maxFillRatio;

        // Current fill ratio, persisted under "fillcurr"; it starts as Invalid and is changed in
        // this class only through the CurrentlyFillRatio_VH setter.
        [SerializedAttribute("fillcurr")]
        protected ValueHolder _currFillRatio;

        public OccCFlexTubing()
        {
            Initialize();
        }

        public OccCFlexTubing(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        // Shared by both constructors, so an occurrence gets the same type tag and Invalid fill
        // ratios whichever way it is created.
        private void Initialize()
        {
            _type = OCC_TYPE.cFLEXTUBING;
            _maxFillRatio = ValueHolder.Invalid;
            _currFillRatio = ValueHolder.Invalid;
        }

        public override R2DCControlPathSegment GetCpathRenderable()
        {
            return new R2DcHatchedControlPathSegment(GetPattern());
        }

        /// <summary>
        /// Gets this type of display configuration. Overridden in descendants
        /// </summary>
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // The null-conditional makes this return null when no display configuration is given.
            return displayConfig?.AsCableDrawingDisplayConfiguration.FlexTubing;
        }

        #region UVPN

        [EditableAttribute(Name = "pgnInnerDiameter", Description = "pgdInnerDiameter",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder InnerDiameter_VH
        {
            get
            {
                // Reads through to the library entity on every get, so the value follows the
                // library and nothing is stored on the occurrence.
                if (GetLibEntity() is FlexTubing instance)
                {
                    return instance.InnerDiameter.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        [EditableAttribute(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder MinBendRadius_VH
        {
            get
            {
                if (GetLibEntity() is FlexTubing instance)
                {
                    // Returns the library entity's BendRadius value holder; gives Invalid when the
                    // library entity is not a FlexTubing.
                    return instance.BendRadius.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        [EditableAttribute(Name = "pgnFillRatioMax", Description = "pgdFillRatioMax",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT, ReadOnly = true)]
        public ValueHolder FillRatioMax_VH
        {
            get
            {
                // A null field is reported as Invalid, so readers of this property never receive
                // null.
                if (_maxFillRatio == null)
                {
                    return ValueHolder.Invalid;
                }
                return _maxFillRatio;
            }
            set
            {
                // Stores the result of Clone on the assigned holder rather than the holder itself.
                _maxFillRatio = value.Clone();
            }
        }

        [ApiProperty(
            ApiName = "CurrentlyFilled",
            PropertyType = "PercentProperty",
            IsReadOnly = true,
            DataRequest = ApiDataReaderRequest.Read,
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/CurrentlyFilled/*")]
        [EditableAttribute(Name = "pgnFillRatio", Description = "pgdFillRatio",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT, ReadOnly = true)]
        public virtual ValueHolder CurrentlyFillRatio_VH
        {
            get
            {
                // Unlike FillRatioMax_VH, a null field yields a new default ValueHolder here
                // instead of Invalid.
                if (_currFillRatio == null)
                {
                    return new ValueHolder();
                }
                return _currFillRatio;
            }
            set
            {
                _currFillRatio = value.Clone();
            }
        }

        #endregion
    }
}
