/*
 * A timed numeric editor for integer properties of support patterns. SetValue keeps the
 * PropGridUIItem<int> entries supplied by the property grid, limits the editor to 1..100, and
 * shows the first selection's value. PrepareCommand later reads the same list by index and builds
 * one composite command. For each pattern, that command sets the property to the editor's value
 * and then refreshes the pattern's 3D display. SetValue must run before PrepareCommand, and the
 * i-th pattern in changedobj is paired with the i-th stored item.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Commands.Common;
    using QUADATO.Harness.Actuator.Commands.Designer;
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Defines numeric editor for pattern
    /// </summary>
    public class PatternIntEditor : NudStdWithTimer, IPropertyBarControlCMD
        {
        /// <summary>
        /// Filled in SetValue and read by index in PrepareCommand; index i belongs to the i-th
        /// selected object.
        /// </summary>
        private List<PropGridUIItem<int>> _data;

        public PatternIntEditor()
            : base(300)
            {
            }

        public void SetValue(object[] vals, object[] senders)
            {
            if (_data != null)
                {
                _data.Clear();
                }

            // OfType drops entries of other types, so _data[i] lines up with senders[i] only when
            // every entry in vals is such an item.
            _data = vals.OfType<PropGridUIItem<int>>().ToList();

            object[] dataVal = new object[_data.Count];
            for (int i = 0; i < _data.Count; ++i)
                {
                dataVal[i] = _data[i].GetValue(senders[i]);
                }

            // The range is set before Value is assigned, so the loaded value meets the 1..100
            // limits.
            MaxValue = 100;
            MinValue = 1;

            // _initialInit is true only while the value is loaded. Only the first selection's
            // value is shown, even when the selections hold different values.
            _initialInit = true;
            Value = _data[0].GetValue(senders[0]);
            _initialInit = false;
            }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
            {
            // Only support patterns are considered, and a selection with none of them yields null,
            // meaning no command.
            OccSupportPattern[] occPatterns = changedobj.OfType<OccSupportPattern>().ToArray();

            if (occPatterns.Length == 0)
                {
                return null;
                }
            // One handler, created on the first pattern's designer, gathers the changes for all
            // patterns so they return as a single IUndoable.
            CmdOccMultiCmdHandler cmd = new CmdOccMultiCmdHandler(occPatterns.First().Designer, true, false, false);

            for (int i = 0; i < occPatterns.Length; i++)
                {
                var patt = occPatterns[i];
                // multiCommand refers to the same handler as cmd, so each pattern adds a property
                // change followed by a dynamic pattern update, in that order.
                CmdOccMultiCmdHandler multiCommand = cmd;
                CmdPropertyChange changeCommand = new CmdPropertyChange(patt.Designer.CurrentView);
                // The old value is read through the paired item, and the one editor value becomes
                // every pattern's new value: patterns at 2, 4 and 6 with the editor at 5 give the
                // changes 2→5, 4→5 and 6→5.
                changeCommand.ChangedItems.Add(new ChangedItem(patt, _data[i].PropertyName
                    , _data[i].GetValue(patt)
                    , this.Value));
                multiCommand.AddCommand(changeCommand);
                // The lambda captures the loop-local patt, so each update refers to its own
                // pattern rather than the last one.
                cmd.AddCommand(new CmdD3DPatternUpdateDynamic(patt.Designer, () => patt));

                }

            return cmd;
            }

        #region IPropertyBarControlBase Members

        /// <summary>
        /// Explicit interface members forward to the base control's own ValueChanged event and
        /// ReadOnly property.
        /// </summary>
        event EventHandler IPropertyBarControlBase.ValueChanged
            {
            add { ValueChanged += value; }
            remove { ValueChanged -= value; }
            }

        bool IPropertyBarControlBase.ReadOnly
            {
            get { return ReadOnly; }
            set { ReadOnly = value; }
            }

        #endregion IPropertyBarControlBase Members
        }
    }
