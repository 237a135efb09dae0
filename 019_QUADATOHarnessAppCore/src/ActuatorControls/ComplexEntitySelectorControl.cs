/*
 * Adapts the shared occurrence selector control to complex entities. It supplies a CESelector as
 * the selection engine, takes the label, add and remove images from the base control's resources,
 * and exposes the base's shared occurrence field as ComplexEntity.
 */
using System.ComponentModel;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using System.Drawing;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    /// <summary>
    /// Registered so the IoC container can resolve IComplexEntitySelector to this control.
    /// </summary>
    [IoCRegister(typeof(IComplexEntitySelector))]
    class ComplexEntitySelectorControl : OccurrenceSelectorControl, IComplexEntitySelector
    {
        public ComplexEntitySelectorControl() : base()
        {

        }
        public OccComplexEntity ComplexEntity
        {
            // The 'as' cast yields null whenever the shared field holds anything other than an
            // OccComplexEntity.
            get => _occ as OccComplexEntity;
            set => _occ = value;
        }
        protected override OccSelector CreateSelectorInstance()
        {
            return new CESelector(null);
        }
        protected override Image GetOccLabelImage()
        {
            // Each call builds a new resource manager keyed to OccurrenceSelectorControl, so the
            // images must exist in the base class's resources.
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgComplexEntity");
        }
        protected override Image GetBtnAddImage()
        {
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgAddToCE");
        }
        protected override Image GetBtnRemoveImage()
        {
            return (Image)new ComponentResourceManager(typeof(OccurrenceSelectorControl)).GetObject("imgRemoveFromCE");
        }
    }
}
