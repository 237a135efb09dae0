/*
 * Adds undoable command building to n1LabCtrlDat for support-pattern properties. It uses the _data
 * items and _value array held by that base. PrepareCommand gathers one property change and one
 * dynamic 3D pattern update per selected pattern into a single composite command, all of them
 * setting the same new value.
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
    using System.Collections.Generic;
    using System.Linq;

    public class PatternLengthEditor : n1LabCtrlDat, IPropertyBarControlCMD
        {
        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
            {
            // Objects that are not support patterns are ignored, and with no patterns there is
            // nothing to do, so null is returned.
            OccSupportPattern[] occPatterns = changedobj.OfType<OccSupportPattern>().ToArray();

            if (occPatterns.Length == 0)
                {
                return null;
                }
            // The composite handler is created on the first pattern's designer and receives every
            // per-pattern command.
            CmdOccMultiCmdHandler cmd = new CmdOccMultiCmdHandler(occPatterns.First().Designer, true, false, false);

            for (int i=0; i< occPatterns.Length; i++)
                {
                var patt = occPatterns[i];
                // This alias is the same object as cmd, so both AddCommand calls append to one
                // handler.
                CmdOccMultiCmdHandler multiCommand = cmd;
                CmdPropertyChange changeCommand = new CmdPropertyChange(patt.Designer.CurrentView);
                // _data[i] must belong to the i-th pattern. The new value is always _value[0], so
                // every pattern receives the same value.
                changeCommand.ChangedItems.Add(new ChangedItem(patt, _data[i].PropertyName
                    , _data[i].GetValue(patt)
                    , _value[0]));
                multiCommand.AddCommand(changeCommand);
                // The lambda captures the loop-local patt, so each refresh targets its own
                // pattern.
                cmd.AddCommand(new CmdD3DPatternUpdateDynamic(patt.Designer, () => patt));

                }

            return cmd;
            }

        }
    }
