/*
 * A debug tool window that shows the radii and name of one bundle in a diameter tester control,
 * and follows the current selection of a designer. Setting Designer subscribes to its selection
 * set, copies the settings' bundle diameter algorithm into the tester, and picks a bundle from the
 * current selection. Each later selection change repeats that pick through SelectedBundle, which
 * pushes radii and name to the tester. Closing the form sets Designer to null, which detaches the
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.AppCore.FormsDebug
{
    public partial class BundleInnerOrganization : Form
    {
        FlexDesigner _org;

        public BundleInnerOrganization()
        {
            InitializeComponent();
        }

        public FlexDesigner Designer
        {
            get { return _org; }
            set
            {
                // Unhook from the old designer first, so a replaced designer no longer pushes its
                // selection changes into this form.
                if (_org != null)
                    _org.SelectSet.SelectionChanged -= SelectSet_SelectionChanged;

                _org = value;

                if (_org == null)
                    return;

                _org.SelectSet.SelectionChanged += SelectSet_SelectionChanged;

                bundleDiamTester1.Algorithm = _org.Settings.BundleDiameterAlg;

                // Sync at once rather than waiting for the next selection change.
                SelectedBundle = GetBundleFromSelectSet(_org.SelectSet);
            }
        }

        OccBundle SelectedBundle
        {
            get { return _bundle; }
            set
            {
                // Reference check: selecting the same bundle again does not recompute its radii.
                if (_bundle == value)
                    return;

                _bundle = value;  
 
                // With no bundle, the tester gets an empty array and an empty name, so it is
                // cleared rather than left showing the previous bundle.
                var radii = _bundle != null
                    ? _bundle.GetRoutedPathsElConfig().Select(cp => cp.Radius).ToArray()
                    : new float[0];

                var name = _bundle != null
                    ? _bundle.Name
                    : String.Empty;

                bundleDiamTester1.Radii = radii;
                bundleDiamTester1.OccName = name;
            }
        }

        OccBundle _bundle;

        /// <summary>
        /// A directly selected bundle wins. Otherwise the result is the first parent bundle of the
        /// selected surface protections, and null if there is none. For example, the selection
        /// [protection P, bundle B] yields B, because direct bundles are checked first.
        /// </summary>
        OccBundle GetBundleFromSelectSet(IEnumerable<BaseOccurrence> selectedOccs)
        {
            // A snapshot, so both OfType passes see the same items.
            var list = selectedOccs.ToArray();

            OccBundle bundle = list.OfType<OccBundle>().FirstOrDefault();

            if (bundle == null)
                bundle = list.OfType<OccSurfaceProtectionBase>()
                    .SelectMany(sp => sp.GetParentBundles())
                    .OfType<OccBundle>()
                    .FirstOrDefault();

            return bundle;
        }

        private void SelectSet_SelectionChanged(object sender, EventArgs e)
        {
            SelectedBundle = GetBundleFromSelectSet(_org.SelectSet);
        }

        private void BundleInnerOrganization_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the selection handler from the designer that was set.
            Designer = null;
        }
    }
}
