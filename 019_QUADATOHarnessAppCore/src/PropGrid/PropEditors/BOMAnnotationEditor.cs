/*
 * Property-bar editor for BOM annotation occurrences whose only input is a button that asks for
 * the default position. SetValue enables the control only while every selected value is an
 * annotation. A click only raises ValueChanged; PrepareCommand builds the command that does the
 * work. That command moves each selected annotation's mark to the hook-up default position of the
 * occurrence it refers to, and records the change on a property-storage command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public class BOMAnnotationEditor : UserControl, IPropertyBarControlCMD
    {
        public BOMAnnotationEditor()
        {
            InitializeComponent();
        }

        #region Interface IPropertyBarControlBase

        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Any value that is not an OccNBOMAnnotation disables the control and stops the scan. An
        /// empty array leaves Enabled as it was, so with no selection the control keeps its
        /// previous state.
        /// </summary>
        public void SetValue(object[] vals, object[] senders)
        {
            foreach (object v in vals)
            {
                if (!(v is OccNBOMAnnotation))
                {
                    Enabled = false; return;
                }
            }
            if (vals.Length > 0)
                Enabled = true;
        }

        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }

            set
            {
                // Setting true disables the control. Setting false never re-enables it; only
                // SetValue turns Enabled back on.
                Enabled = Enabled && !value;
            }
        }

        #endregion

        /// <summary>
        /// Returns null when no selected occurrence belongs to a Flex2DDrawing. The first such
        /// drawing's current view owns the command, and that drawing resolves every annotation's
        /// master, even if the selection spans several drawings. A command is returned even when no
        /// annotation changed, and then it has no items.
        /// </summary>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            CmdPropertyStorage command = null;
            object[] objs = changedobj as object[] ?? changedobj.ToArray();

            var parent = objs.OfType<BaseOccurrence>().Select(occ => occ.ParentOrganizer).OfType<Flex2DDrawing>().FirstOrDefault();
            if (parent == null)
                return null;

            command = new CmdPropertyStorage(parent.CurrentView, true);

            Dictionary<string, ChangedItem> _list = new Dictionary<string, ChangedItem>();

            foreach (OccNBOMAnnotation occ in objs.OfType<OccNBOMAnnotation>())
            {
                // Annotations without a graphical master through BomAnnotRefers, or without an
                // R2DBOMAnnotation renderable, are skipped.
                var mOcc = parent.GetMasterOccsFirst(occ, RelationType.BomAnnotRefers) as IDrawingGraphicalOccurrence;
                if (mOcc != null)
                {
                    R2DBOMAnnotation r = occ.GetRenderable() as R2DBOMAnnotation;
                    if (r != null)
                    {
                        // The renderable is registered in the shared list before MarkPosition
                        // changes and filled after it, so keep this pair around the assignment.
                        // Entries are keyed by string, so one list gathers the items of all
                        // annotations.
                        r.AddToModifyUndoList(_list);
                        Point3 ptDefaultPos = mOcc.GetHookUpDefaultPosition();
                        // An invalid default position leaves the mark where it is, but the
                        // annotation still goes into the list.
                        if (ptDefaultPos.IsValid())
                        {
                            occ.MarkPosition = ptDefaultPos;
                        }
                        r.FillModifyUndoList(_list);
                    }
                }
            }

            string desc = "";
            // Builds a text such as "N1(P1): N2(P2): " from each changed item's renderable name
            // and property. The cast requires every parent object to be a
            // BaseTransform2DVHSyncRenderable.
            foreach (ChangedItem item in _list.Values)
                desc = desc + ((BaseTransform2DVHSyncRenderable)item.ParentObject).Name + "(" + item.PropertyName + "): ";

            // The undo name is the control's Name, which InitializeComponent sets to
            // "BOMAnnotationEditor".
            command.UndoName = Name;
            command.UndoDescription = desc;
            command.AddChangedItems(_list.Values);
            return command;

        }

        /// <summary>
        /// The click carries no value of its own; it only notifies the host through ValueChanged.
        /// </summary>
        private void btnDefaultPos_Click(object sender, System.EventArgs e)
        {
            OnValueChanged();
        }
        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new System.EventArgs());
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnDefaultPos = new QUADATO.Harness.Primitives.StdControls.ButtonStd();
            langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDefaultPos
            // 
            this.btnDefaultPos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaultPos.Location = new System.Drawing.Point(4, 0);
            this.langRes1.SetLRSable(this.btnDefaultPos, Common.LrsSystem.LRSOption.ToolTipOnly);
            this.btnDefaultPos.Name = "btnDefaultPos";
            this.btnDefaultPos.Size = new System.Drawing.Size(102, 24);
            this.btnDefaultPos.TabIndex = 2;
            this.btnDefaultPos.Text = "Default";
            this.btnDefaultPos.Click += new System.EventHandler(this.btnDefaultPos_Click);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "BOMAnnotationEditor";
            this.langRes1.Namespace = "Controls";
            this.langRes1.Parent = this;
            // 
            // BOMAnnotationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDefaultPos);
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.ToolTipOnly);
            this.Name = "BOMAnnotationEditor";
            this.Size = new System.Drawing.Size(111, 26);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private QUADATO.Harness.Primitives.StdControls.ButtonStd btnDefaultPos;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        #endregion
    }
}
