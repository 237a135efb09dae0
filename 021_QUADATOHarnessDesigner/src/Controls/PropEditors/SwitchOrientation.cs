/*
 * A property-bar button that builds a command to reverse a designer constraint. CreateCommand
 * wraps the organizer held by the base class in a CmdD3DReverseConstraint. It attaches one
 * prepared recorder input built from the current occurrence. The button caption comes from the
 * localized string table.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.Actuator.Commands.Designer.Constraints;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Designer.Properties;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Summary description for SwitchOrientation.
    /// </summary>
    public class SwitchOrientation : StudioButtonEditorCMD
        {
        public SwitchOrientation()
            : base()
            {
            }

        protected override Command CreateCommand()
            {
            var resultCmd = new CmdD3DReverseConstraint(_org);
            // The single prepared input identifies the occurrence through RecordableCommandsUtil,
            // so the recorded command refers to that occurrence.
            resultCmd.PreparedInputs = new System.Collections.Generic.List<Core.Commands.Recordable.Recorder.Serializer.Input>()
                {   Actuator.Commands.Designer.RecordableCommandsUtil.GetOccInput(_occ)
                };

            return resultCmd;
            }

        protected override string GetButtonText()
            {
            return Singleton<LRS>.Instance["Designer", "btnSwitchOrientation", "Switch Orientation"];
            }
        }
    }
