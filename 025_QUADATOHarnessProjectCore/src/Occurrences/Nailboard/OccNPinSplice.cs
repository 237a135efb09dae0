/*
 * Represents a splice pin on a nailboard, built from a virtual pin whose identity, properties and
 * library pin ID it copies. It draws itself as a pin label sized by the project's pin-size
 * setting. It finds its owning splice point among its master occurrences, and it treats its
 * wire-type parents as its connected wires.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// The API hides four inherited properties and exposes LineThickness and Color as writable,
    /// mapped to the stored names Width_VH and Color.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Supplier", "Selectable", "AvoidApplyDisplayConfiguration" })]
    [ApiPropertyRedefine(ApiName = "LineThickness", HpdName = "Width_VH",
        DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LineThickness/*",
        PropertyType = nameof(ApiPropertyType.LengthProperty), IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read,
        DerivationCase = MemberDerivationCase.Derived)]
    [ApiPropertyRedefine(ApiName = nameof(Color), HpdName = "Color",
        DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*",
        PropertyType = nameof(ApiPropertyType.ColorProperty), IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read,
        DerivationCase = MemberDerivationCase.Derived)]
    [SerializedClassAttribute("o2_pinsplice")]
    [ApiClass(ApiName = "OccNbSpecialComponentPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.IgnoreProtectionScheme)]
    [Serializable]
    public class OccNPinSplice : OccBaseNailWorkBunch, IDrawingPin
    {
        [SerializedAttribute("pinid")]
        protected string _libPinId;

        [SerializedAttribute("isdummypin")]
        protected bool _isDummyPin;

        public string LibPinID
        {
            get => _libPinId;
            // A null assignment is stored as an empty string.
            set => _libPinId = value ?? string.Empty;
        }

        public bool IsDummyPin
        {
            get => _isDummyPin;
            set => _isDummyPin = value;
        }

        #region Application Logic
        public OccNPinSplice()
        {
            _independent = false;
            _treeNodeVisible = true;
        }

        // ID, name, properties and the rapid-prototype value come from the virtual pin. The pin is
        // marked as a dummy when the source is an OccDummyPinVirtual.
        public OccNPinSplice(FlexNailboard nailboard, OccVirtualPin occVPin)
            : base(nailboard, occVPin.ID, occVPin.Name, occVPin.Properties, occVPin.RapidPrototype)
        {
            _independent = false;
            _treeNodeVisible = true;
            _type = OCC_TYPE.nPIN;
            // This is left null when the virtual pin has no PinInfo, because the null-to-empty
            // setter is bypassed here.
            _libPinId = occVPin.PinInfo?.ID;
            _isDummyPin = occVPin is OccDummyPinVirtual;
        }
        #endregion

        public override bool Selectable
        {
            get => base.Selectable;
            set => base.Selectable = value;
        }

        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            // The label text is the occurrence name, and its size is the project PinSize setting
            // converted to float.
            R2DPinInfo pinRndr = new R2DPinInfo(_name, (float)_organizer.Project.Settings.PinSize.NumVal, true);
            parentRndr.Add(pinRndr);

            AddRenderable(pinRndr);
            AssignLayer(zorderMan);
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // ZoomTo is added to whatever actions the base already disables.
            return base.GetDefaultDisabledActions() | OccurrenceActionType.ZoomTo;
        }
        public OccNSplicePoint GetOccSplice()
        {
            // This takes the first master occurrence of type OccNSplicePoint, or null if there is
            // none.
            OccNSplicePoint splice = Nailboard.GetMasterOccsFirstIs<OccNSplicePoint>(this) as OccNSplicePoint;
            if (splice != null)
                return splice;
            return null;
        }

        // Only parents that are OccNWireBase are returned; other parent types are filtered out.
        public IEnumerable<IDrawingWireOccurrence> GetConnectedWires() { return Parents.OfType<OccNWireBase>(); }
    }
}
