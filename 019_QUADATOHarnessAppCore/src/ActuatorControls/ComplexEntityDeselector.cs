/*
 * Shows occurrences in a tree so the user can pick which ones stay selected. LoadControl fills the
 * tree from a selection definition's first-level occurrences and presets all their check states
 * from its first-level action. The tree's selected occurrences are then read back through
 * GetSelectedOccs, or as an array through GetInputData. SetupIcons hands an icon provider to the
 * same tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.AppCore.ActuatorControls
{
    [IoCRegister(typeof(IComplexEntityDeselector))]
    public partial class ComplexEntityDeselector : UserControl, IComplexEntityDeselector
    {
        #region Construction
        public ComplexEntityDeselector()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// The provider is passed straight to the tree; the control keeps no copy of it.
        /// </summary>
        public void SetupIcons(IconProvider prov)
        {
            tvOccs.SetIconProvider(prov);
        }

        #region Interface Implementation
        /// <summary>
        /// Always true, so callers are told this control needs user interaction.
        /// </summary>
        public bool RequireInteraction => true;

        #region ISelector<BaseOccurrence> Members

        public void LoadControl(SelectionDefinition def)
        {
            tvOccs.LoadOccs(def.FirstLevelOccs);

            // Only isTrue starts with every node checked; isFalse, isIndefinable and any other
            // value start with all nodes unchecked.
            switch (def.FirstLevelAction)
            {
                case Tristate.isTrue:
                    tvOccs.CheckAll();
                    return;
                case Tristate.isIndefinable:
                case Tristate.isFalse:
                default:
                    tvOccs.UncheckAll();
                    return;
            }
        }

        public IEnumerable<BaseOccurrence> GetSelectedOccs() => tvOccs.SelectedOccs;
        #endregion

        #region IInputActionControl Members

        public object GetInputData()
        {
            // ToArray makes the returned data a fixed snapshot of the selection at call time
            // rather than a query over the tree.
            return GetSelectedOccs().ToArray();
        }
        #endregion

        #endregion

    }
}
