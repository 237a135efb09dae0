/*
 * Provides a tree view for display configuration setting items, built on the generic ItemTreeView
 * with DisplayConfigurationSettingsItem as its item type; the constructor turns node images off
 * outside design mode.
 */
using System.ComponentModel;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.Primitives.Treeviews;

namespace QUADATO.Harness.Studio.Controls
{
    public class NailboardStyleTreeView : ItemTreeView<DisplayConfigurationSettingsItem>
    {

        public NailboardStyleTreeView()
        {
            InitializeComponent();
            // Images are hidden only when the DesignMode check is false; otherwise the inherited
            // image setting is left unchanged.
            if (!DesignMode)
            {
                ShowImages = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
