/*
 * Adapts the shared occurrence selector control to cable units. It supplies a CUSelector as the
 * selection engine, takes the label, add and remove images from the base control's resources, and
 * exposes the base's shared occurrence field as CableUnit.
 */
using System.ComponentModel;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using System.Drawing;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    /// <summary>
    /// Registered so the IoC container can resolve ICableUnitSelector to this control.
    /// </summary>
    [IoCRegister(typeof(ICableUnitSelector))]
    class CableUnitSelectorControl : OccurrenceSelectorControl, ICableUnitSelector
    {
        public CableUnitSelectorControl() : base()
        {

        }
        public OccCableUnit CableUnit
        {
            // The 'as' cast yields null whenever the shared field holds anything other than an
            // OccCableUnit.
            get => _occ as OccCableUnit;
            set => _occ = value;
        }
        protected override OccSelector CreateSelectorInstance()
        {
            return new CUSelector(null);
        }
        protected override Image GetOccLabelImage()
        {
            // Each call builds a new resource manager keyed to OccurrenceSelectorControl, so the
            // images must exist in the base class's resources.
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgCableUnit");
        }
        protected override Image GetBtnAddImage()
        {
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgAddToCU");
        }
        protected override Image GetBtnRemoveImage()
        {
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgRemoveFromCU");
        }
    }
}
