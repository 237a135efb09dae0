/*
 * Turns a property-bar edit of constraint offsets into one undoable multi-command. A single
 * property-change command records every old/new value pair. For each edited constraint, a
 * translation command then moves the object returned by ComputeNewSlavePosition. Rendering is
 * allowed once the commands run.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Designer.Controls.PropEditors
{
    public class ConstraintOffset : n1LabCtrlDat, IPropertyBarControlCMD
    {
        public ConstraintOffset()
        {
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            var cmd = new CmdMultiCmdHandler(ctrl);
            cmd.AllowRender = true;
            // Only the first entry of the edited value list is read, so every selected constraint
            // receives this same offset.
            var value = (float)((List<ValueHolder>)_value)[0].NumVal;
            var cpedit = new CmdPropertyChange(ctrl, false, false);
            cmd.AddCommand(cpedit);
            var changedobjects = changedobj.OfType<OccConstraintOffset>().ToList();
            for (int i = 0; i < changedobjects.Count; i++)
            {
                Vector3 relativeDif = Point3.Zero;
                // _data is indexed with the same i as the filtered constraint list, so the ith
                // data entry has to belong to the ith offset constraint.
                var oldValue = _data[i].GetValue(changedobjects[i]);
                // The new value keeps the old value's unit, so only the number changes.
                var newValue = new ValueHolderLight(value, oldValue.Unit);
                cpedit.AddChangedItem(new ChangedItem(changedobjects[i], _data[i].PropertyName, oldValue, newValue));
                BaseGraphOccWsp refVector = default;
                // refVector comes out as the object to move, and relativeDif as the translation
                // that realizes the new offset.
                relativeDif = changedobjects[i].ComputeNewSlavePosition(out refVector, value);
                cmd.AddCommand(new CmdD3DTransform(changedobjects[i].ParentOrganizer,refVector, relativeDif, Core.Commands.Interfaces.TransformTypeDesigner.Translation));
            }
            return cmd;
        }
    }
}
