/*
 * Represents a loom occurrence on a cable drawing. It is a bundle protection drawn as a hatched
 * control path segment built from its pattern, and it takes its styling from the Loom entry of a
 * cable-drawing display configuration. Both constructors call Initialize, which sets the
 * occurrence type. Thickness and maximum diameter are shown read-only in the property grid; they
 * are read from the library entity on each access when it is a Loom.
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
    [SerializedClass("occcloom")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdLoom")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"LibraryName", "Selectable", "ColorMajor",
        "AvoidApplyDisplayConfiguration", "Length_VH", "OutsideDiameter_VH", "LineW_VH", "Supplier", "Manufacturer", "ElClass", "FillPattern"}, InheritThisAttribute = true)]
    public class OccCLoom : OccCBundleProtection, IUVPNOccLoom
    {
        public OccCLoom()
        {
            Initialize();
        }

        public OccCLoom(FlexCableDrawing organizer) : base(organizer)
        {
            Initialize();
        }

        private void Initialize()
        {
            _type = OCC_TYPE.cLOOM;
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
            return displayConfig?.AsCableDrawingDisplayConfiguration.Loom;
        }

        #region UVPN

        [EditableAttribute(Name = "pgnThickness", Description = "pgdThickness",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Thickness_UI
        {
            get
            {
                // Gives ValueHolder.Invalid rather than null when the library entity is missing or
                // is not a Loom.
                if (GetLibEntity() is Loom instance)
                {
                    return instance.Thickness.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        [EditableAttribute(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter",
            Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder MaxDiameter_UI
        {
            get
            {
                // Same pattern as Thickness_UI: reads the Loom's MaxDiameter on every get and
                // falls back to Invalid for any other library entity.
                if (GetLibEntity() is Loom instance)
                {
                    return instance.MaxDiameter.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        #endregion
    }
}
