/*
 * A property-grid button that, when clicked, builds a regenerate-active-dimensions command for the
 * edited occurrence and its designer organizer. It stores that command in the inherited cmd field
 * and raises a value change. InitValue must supply the occurrence first; the button text comes
 * from the LRS table.
 */
using System;

using Cmd = QUADATO.Harness.Actuator.Commands.Workdesk;
using QUADATO.Harness.AppCore.PropGrid.PropEditors;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common;
using PCore = QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Workdesk.Controls.PropEditors
{
    public class ctrlRegenerateADimensions : QUADATO.Harness.AppCore.PropGrid.PropEditors.ButtonEditorCMD
    {
        PCore.FlexDesigner _org;
        PCore.IActiveDimensionable _occ;

        public ctrlRegenerateADimensions():base()
        {
            __blockCmdPanelSwitch = true;
        }

        protected override void button_Click(object sender, EventArgs e)
        {
            // Uses the fields set by InitValue; both are null if no IActiveDimensionable value
            // arrived.
            cmd = new Cmd.CmdD3DRenegerateActDimensions(_org, _occ);
            RaiseValueChanged();
        }

        protected override string GetButtonText()
        {
            return Singleton<LRS>.Instance["Designer", "Regen_ActDims", "Regen_ActDims"];
        }

        /// <summary>
        /// Only the first value is read; if it isn't IActiveDimensionable, _occ becomes null and
        /// _org keeps its previous value.
        /// </summary>
        protected override void InitValue(object[] val)
        {
            if (val.Length > 0)
            {
                _occ = val[0] as PCore.IActiveDimensionable;
                if (null != _occ)
                    _org = _occ.ParentOrganizer as PCore.FlexDesigner;
            }
        }
    }
}
