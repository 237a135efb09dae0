/*
 * A border occurrence for nailboard and cable drawings. It is built either from a library
 * DrawingBorder entity or by copying an existing border occurrence. In both cases it takes the
 * source's library ID, version and properties. Both constructors set the border occurrence type
 * and make the border non-selectable. LibraryName is always shown in the property grid, and the
 * Translate restriction inherited from the base is lifted.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_border")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
    {
        "AvoidApplyDisplayConfiguration",
        "Color",
        "Manufacturer",
        "Supplier",
        "Width_VH"
    })]
    [ApiClass(ApiName = "OccNbDrawingBorder",
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.ControlledProduct)]
    [ApiClass(ApiName = "OccCdDrawingBorder",
        DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    public class OccNBorder : OccBaseNailSymbol, ICableDrawingOccurrence
    {
        public OccNBorder()
        {
        }

        public OccNBorder(Flex2DDrawing drawing, DrawingBorder libEntity) : base(drawing)
        {
            _libID = libEntity.GUID;
            _libVersion = libEntity.GuidVer.Version;
            _properties = libEntity.PropertiesUserDefined.ToPropertyList();
            _type = OCC_TYPE.nBORDER;
            // Borders are not selectable in either construction path, so both constructors set the
            // same type and selectable flag after copying the library data.
            _selectable = false;
        }

        public OccNBorder(Flex2DDrawing drawing, OccNBorder occMasterBorder) : base(drawing)
        {
            _libID = occMasterBorder.LibID;
            _libVersion = occMasterBorder.LibVersion;
            _properties = occMasterBorder.Properties.Clone();
            _type = OCC_TYPE.nBORDER;
            _selectable = false;
        }

        // Clearing only the Translate bit keeps every other action the base disables, while
        // letting the border be moved even when the base blocks translation.
        public override OccurrenceActionType DisabledActions
            => base.DisabledActions & ~OccurrenceActionType.Translate;

        public override bool ShowProperty(string name)
        {
            switch (name)
            {
                case "LibraryName":
                    return true;
                default:
                    return base.ShowProperty(name);
            }
        }
    }
}
