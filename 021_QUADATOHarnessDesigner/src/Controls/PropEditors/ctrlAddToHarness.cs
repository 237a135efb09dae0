/*
 * A combo-box property editor that assigns the selected occurrences to one harness, or to none.
 * SetValue records the occurrence IDs and their organizer's ID. LoadCombo lists a localized "no
 * harness" entry at index 0, then the organizer's harnesses sorted by name. SetComboValue then
 * selects the harness that all occurrences share, falling back to index 0. A user's selection
 * raises ValueChanged, after which PrepareCommand turns the stored IDs back into objects and
 * builds a CmdD3DPropagateHarnessID command. The _locked flag keeps selection changes made by code
 * from raising ValueChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Commands.Interfaces;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Actuator.Commands.Designer;


namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ctrlAddToHarness : QUADATO.Harness.Primitives.StdControls.ComboBoxStd, IPropertyBarControlCMD
    {
        /// <summary>
        /// IDs of the occurrences being edited; they are kept as strings and resolved through
        /// SelfControler each time they are needed.
        /// </summary>
        protected List<string> _occs;

        protected string _organizerID;

        /// <summary>
        /// Maps a combo item index to a harness ID; index 0, the "no harness" entry, has no key.
        /// </summary>
        private Dictionary<int, string> _comboIndexer;

        /// <summary>
        /// Set while code changes SelectedIndex, so the handler below does not report those changes
        /// as user edits.
        /// </summary>
        private bool _locked;

        private IContainer components;

        public ctrlAddToHarness()
        {
            InitializeComponent();
            this.SelectedIndexChanged += new System.EventHandler(cmbHanrness_SelectedIndexChanged);
        }

        private void cmbHanrness_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_locked && ValueChanged != null)
            {
                ValueChanged(this, new System.EventArgs());
            }
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // Index 0 is the "no harness" entry and gives a null harness; any other index is
            // looked up in _comboIndexer.
            OccHarness harness = (this.SelectedIndex == 0) ? null : (SelfControler<BaseOccurrence>.FindInstance(_comboIndexer[SelectedIndex]) as OccHarness);

            List<BaseOccurrence> occurrences = new List<BaseOccurrence>();
            foreach (string occID in _occs)
            {
                occurrences.Add(SelfControler<BaseOccurrence>.FindInstance(occID));
            }

            FlexBaseOrganizer organizer = SelfControler<FlexBaseOrganizer>.FindInstance(_organizerID);
            // The organizer is cast to FlexDesigner to read its AutoPropagetHarnessID setting,
            // which is passed to the command.
            return new CmdD3DPropagateHarnessID(organizer, occurrences, harness, (organizer as FlexDesigner).Settings.AutoPropagetHarnessID);
        }

        public event System.EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
        {
            _occs = new List<string>();
            if (vals.Length != 0)
            {
                // The organizer is taken from the first value alone, so every value is treated as
                // belonging to that organizer.
                _organizerID = (vals[0] as BaseOccurrence).ParentOrganizer.ID;
            }
            foreach (var item in vals)
            {
                _occs.Add((item as BaseOccurrence).ID);
            }

            LoadCombo();
            SetComboValue();
        }

        /// <summary>
        /// Always reports true; the setter ignores the value given.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return true;
            }
            set { }
        }

        private void SetComboValue()
        {
            _locked = true;

            OccHarness commonHarness = null;
            // Starts from the first occurrence's parent harness; the loop below clears it on the
            // first mismatch. Example: A and B in H1 but C in H2 gives null, and index 0 is
            // selected.
            if (_occs.Count > 0)
            {
                commonHarness = SelfControler<BaseOccurrence>.FindInstance(_occs[0]).GetParentHarness();
            }

            foreach (string item in _occs)
            {
                if (commonHarness != SelfControler<BaseOccurrence>.FindInstance(item).GetParentHarness())
                {
                    commonHarness = null;
                    break;
                }
            }

            int idx = -1;
            if (commonHarness != null)
            {
                foreach (KeyValuePair<int, string> pair in _comboIndexer)
                {
                    // The harness is matched by ID against each listed harness, and the first
                    // match gives the combo index.
                    if (SelfControler<BaseOccurrence>.FindInstance(pair.Value).ID == commonHarness.ID)
                    {
                        idx = pair.Key;
                        break;
                    }
                }
            }

            // When no common harness is found, the "no harness" entry is selected, but only if the
            // list has items.
            if (Items.Count > 0 && idx == -1)
                idx = 0;

            SelectedIndex = idx;

            _locked = false;
        }

        private void LoadCombo()
        {
            Items.Clear();
            _comboIndexer = new Dictionary<int, string>();
            List<OccHarness> list = new List<OccHarness>(SelfControler<FlexBaseOrganizer>.FindInstance(_organizerID).GetOrganizerOccurrences<OccHarness, OccHarness>(true));
            // Added first so that it holds index 0 and the harnesses start at index 1.
            Items.Add(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Designer", "NoHarness", "NoHarness"]);
            foreach (OccHarness item in list.OrderBy((OccHarness x) => x.Name).ToList())
            {
                // Items.Add returns the new item's index, which becomes the key for that harness's
                // ID.
                _comboIndexer.Add(Items.Add(item.Name), item.ID);
            }
            _locked = true;
            SelectedIndex = 0;
            _locked = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // References are dropped so a disposed editor keeps no IDs.
            _organizerID = null;
            _comboIndexer = null;
            _occs = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctrlAddToHarness
            // 
            this.Name = "ctrlAddToHarness";
            this.Size = new System.Drawing.Size(124, 22);
            this.ResumeLayout(false);

        }
    }
}
