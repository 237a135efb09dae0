/*
 * A generic text-box editor for support-pattern properties of type T. SetValue keeps the matching
 * PropGridUIItem<T> entries and reads each sender's current value through its item. It hands those
 * values, rather than the raw vals, to the base PITextBoxX<T>. PrepareCommand pairs the i-th
 * pattern with _data[i] and records a change from the old value to the box's value. It also adds a
 * 3D pattern refresh, and everything goes into one composite command, so SetValue must have run
 * first.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Commands.Designer;
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class PatternTxtEditor<T> : PITextBoxX<T>, IPropertyBarControlCMD
        {
        /// <summary>
        /// Kept between SetValue and PrepareCommand; the order follows the selection order.
        /// </summary>
        private List<PropGridUIItem<T>> _data;

        public override void SetValue(object[] vals, object[] senders)
            {
            if (_data != null)
                {
                _data.Clear();
                }

            // OfType discards other entry types, so the indexes line up with senders only when
            // every entry in vals is such an item.
            _data = vals.OfType<PropGridUIItem<T>>().ToList();

            object[] dataVal = new object[_data.Count];
            for (int i = 0; i < _data.Count; i++)
                {
                // senders must have at least as many entries as there are items, because
                // senders[i] is read for each item.
                dataVal[i] = _data[i].GetValue(senders[i]);
                }

            // The base class receives the values read through the items instead of the original
            // vals.
            base.SetValue(dataVal, senders);
            }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
            {
            // Non-pattern objects are skipped, and null is returned when no pattern remains.
            OccSupportPattern[] occPatterns = changedobj.OfType<OccSupportPattern>().ToArray();

            if (occPatterns.Length == 0)
                {
                return null;
                }
            // A single composite handler on the first pattern's designer collects every change, so
            // all of them return as one IUndoable.
            CmdOccMultiCmdHandler cmd = new CmdOccMultiCmdHandler(occPatterns.First().Designer, true, false, false);

            for (int i = 0; i < occPatterns.Length; i++)
                {
                var patt = occPatterns[i];
                // This is the same handler as cmd, so the property change and the refresh are
                // appended to it in turn.
                CmdOccMultiCmdHandler multiCommand = cmd;
                CmdPropertyChange changeCommand = new CmdPropertyChange(patt.Designer.CurrentView);
                changeCommand.ChangedItems.Add(new ChangedItem(patt, _data[i].PropertyName
                    , _data[i].GetValue(patt)
                    , this.GetValue()));
                multiCommand.AddCommand(changeCommand);
                // Capturing the loop-local patt makes each refresh act on its own pattern.
                cmd.AddCommand(new CmdD3DPatternUpdateDynamic(patt.Designer, () => patt));

                }

            return cmd;
            }
        }
    }
