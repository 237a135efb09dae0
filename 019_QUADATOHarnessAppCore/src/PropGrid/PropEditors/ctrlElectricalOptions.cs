using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.AppCore.Properties;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Windows.Forms;
using System.Linq;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    ///     CTRL, managing view and editing of ElectricalOptions.
    /// </summary>
    public partial class ctrlElectricalOptions : UserControl, IPropertyBarControlCMD
    {
        /// <summary>
        ///     List of ElectricalOptions.
        /// </summary>
        protected ElectricOptionList _elOptionsAll;

        /// <summary>
        ///     Exchanged electrical options.
        /// </summary>
        protected List<ExchElOptions> _elOptions;

        /// <summary>
        ///     The checked list box values.
        /// </summary>
        protected Dictionary<int, CheckState> _checkedListBoxValues;

        /// <summary>
        ///     The edited objects IDs.
        /// </summary>
        protected List<string> _editedObjectsIDs;

        /// <summary>
        ///     Flag informing that CTRL is set.
        /// </summary>
        protected bool init;

        /// <summary>
        ///     Constructor for ctrlElectricalOptions.
        /// </summary>
        public ctrlElectricalOptions()
        {
            InitializeComponent();
            // Disabled when variants and options are unavailable; ReadOnly can only disable the
            // control, never enable it again.
            Enabled = Lamparna.Instance.IsVariantAndOptionsAvailable();
        }

        /// <summary>
        ///     Returns prepared command for exchange an object in Model.
        /// </summary>
        /// <param name="changedobj">
        ///     The changedobj.
        /// </param>
        /// <param name="ctrl">
        ///     The ctrl.
        /// </param>
        /// <returns>
        ///     The QUADATO.Harness.Core.Commands.Interfaces.IUndoable.
        /// </returns>
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var cmd = new CmdPropertyChange(null, false, false);

            // One changed item per edited object. Each object starts from its own option IDs, so
            // rows the user left alone keep per-object differences. With no edited objects the
            // command holds no changes.
            foreach (ExchElOptions elopt in _elOptions)
            {
                var ids = new List<string>();
                ids.AddRange(elopt.ElOptionsIds);

                // Row indices double as keys of _checkedListBoxValues. FillList adds a key for
                // every row, and a missing key would throw here.
                for (int i = 0; i < chlbElOptions.Items.Count; i++)
                {
                    if (_checkedListBoxValues[i] == CheckState.Indeterminate)
                    {
                        //Indeterminate state means only check elOption if it is already added

                        if (!ids.Contains((chlbElOptions.Items[i] as ElectricOption).Id) && elopt.ElOptionsIds.Contains((chlbElOptions.Items[i] as ElectricOption).Id))
                        {
                            ids.Add((chlbElOptions.Items[i] as ElectricOption).Id);
                        }
                    }
                    else if (_checkedListBoxValues[i] == CheckState.Checked)
                    {
                        // The Contains check keeps an ID from being added twice to an object that
                        // already has it.
                        if (!ids.Contains((chlbElOptions.Items[i] as ElectricOption).Id))
                        {
                            ids.Add((chlbElOptions.Items[i] as ElectricOption).Id);
                        }
                    }
                    else
                    {
                        if (ids.Contains((chlbElOptions.Items[i] as ElectricOption).Id))
                        {
                            ids.Remove((chlbElOptions.Items[i] as ElectricOption).Id);
                        }
                    }
                }
                // ids is a separate list, so elopt.ElOptionsIds stays as loaded; prevValue serves
                // as the undo value.
                var prevValue = elopt.Clone();
                var value = new ExchElOptions(ids, elopt.ParentObject);

                cmd.AddChangedItem(new ChangedItem(elopt.ParentObject, "ElOptions", prevValue, value, false));
            }

            return cmd;
        }

        /// <summary>
        ///     EventHandler informing that value changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        ///     Sets value.
        /// </summary>
        /// <param name="vals">
        ///     Array of parameters.
        /// </param>
        /// <param name="senders">
        ///     Sender.
        /// </param>
        public void SetValue(object[] vals, object[] senders)
        {
            _elOptionsAll = null;
            _elOptions = new List<ExchElOptions>();

            var lEditObj = new List<string>();
            if (vals != null)
            {
                foreach (object val in vals)
                {
                    // Values of other types are skipped, so vals may be null, empty or mixed.
                    var elOptions = val as ExchElOptions;
                    if (elOptions != null)
                    {
                        // The catalogue of the first value is used for the whole list;
                        // ElOptionsAll of later values is ignored.
                        if (_elOptionsAll == null)
                        {
                            _elOptionsAll = elOptions.ElOptionsAll;
                        }

                        _elOptions.Add(elOptions);
                        lEditObj.Add((val as ExchElOptions).ParentObject.ID);
                    }
                }
            }
            // Must follow the loop because the height is derived from _elOptionsAll.
            SetControlHeight();
            _editedObjectsIDs = lEditObj;

            // init makes the ItemCheck handlers ignore changes while the list is refilled, so
            // loading raises no ValueChanged.
            init = true;

            // A fresh dictionary is needed because FillList only adds keys it does not find.
            _checkedListBoxValues = new Dictionary<int, CheckState>();

            FillList();

            init = false;
        }

        /// <summary>
        ///     Method informing that value changed.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Target for enabling/disabling editing.
        /// </summary>
        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = Enabled && !value; }
        }

        /// <summary>
        ///     Fills the checkedList with all ElectricOptions from ElOptionsAll.
        /// </summary>
        private void FillList()
        {
            chlbElOptions.Items.Clear();
            
            // A null catalogue yields an empty list.
            foreach (ElectricOption eOpt in _elOptionsAll.EmptyIfNull())
            {
                CheckState checkState = GetTristateValue(eOpt);
                // After Clear the returned index runs 0..n-1 in catalogue order, which
                // PrepareCommand relies on when it reads the dictionary by row.
                int itemIdx = chlbElOptions.Items.Add(eOpt, checkState);

                if (!_checkedListBoxValues.ContainsKey(itemIdx))
                {
                    _checkedListBoxValues.Add(itemIdx, checkState);
                }
            }
        }



        /// <summary>
        ///     Gets the value for one ElectricOption in the List.
        /// </summary>
        /// <param name="opt">
        ///     ElectricOption for which the tristatevalue will be returned.
        /// </param>
        /// <returns>
        ///     The CheckState.
        /// </returns>
        private CheckState GetTristateValue(ElectricOption opt)
        {
            // With no edited objects every option shows unchecked.
            if (_elOptions.Count == 0)
            {
                return CheckState.Unchecked;
            }

            CheckState returnValue;
            // Checked only if every edited object has the ID, Unchecked if none has it,
            // Indeterminate otherwise. Example: objects {A}, {A,B}, {B}: A starts Checked and
            // turns Indeterminate at the third; B starts Unchecked and turns Indeterminate at the
            // second.
            if (_elOptions[0].ElOptionsIds.Contains(opt.Id))
            {
                returnValue = CheckState.Checked;
            }
            else
            {
                returnValue = CheckState.Unchecked;
            }

            foreach (ExchElOptions elOpt in _elOptions)
            {
                if (elOpt.ElOptionsIds.Contains(opt.Id))
                {
                    if (returnValue == CheckState.Checked)
                    {
                        continue;
                    }

                    returnValue = CheckState.Indeterminate;
                    break;
                }

                if (returnValue == CheckState.Checked)
                {
                    returnValue = CheckState.Indeterminate;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        ///     Sets height of the control.
        /// </summary>
        private void SetControlHeight()
        {

            // A null catalogue counts as zero. Example: ItemHeight 13 and 25 options give 10 * 13
            // + 13 / 2 = 130 + 6 = 136 pixels.
            int count = _elOptionsAll?.Count ?? 0;

            //Max 10 lines can be displayed in ctrl
            //If count of ElOptions is smaller, show count items, if 0 or smaller show 1
            count = count > 10 ? 10 : count;
            count = count < 1 ? 1 : count;

            // Half an item height more is needed for displaying whole the first item.
            Height = chlbElOptions.ItemHeight * count + chlbElOptions.ItemHeight/2;
        }

        /// <summary>
        ///     EventHandler for checked list item checked change. If control is not init call OnValueChanged()
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     Event args.
        /// </param>
        protected virtual void chlbElOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!init)
            {
                // ItemCheck fires before the item's state changes, so the new state is taken from
                // e.NewValue rather than from the list.
                _checkedListBoxValues[e.Index] = e.NewValue;
                OnValueChanged();
            }
        }
    }
}
