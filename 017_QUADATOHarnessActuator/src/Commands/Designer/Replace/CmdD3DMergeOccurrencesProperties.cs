using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary> Command for merging properties between two occurrences. Command is successful only when both occurrences are non-null.
    /// This is useful in master parts replacement scenario because there used to be only one occurrence and hence the one merge needed. Masters however allows for dual master setup.
    /// </summary>
    public class CmdD3DMergeOccurrencesProperties : CmdBasePointOcc, ICommandChainDataInput, ICommandChainDataOutput
    {
        /// <summary>
        /// Fixed at construction; only NewOcc can be replaced, either directly or by the previous
        /// command in a chain.
        /// </summary>
        public BaseOccurrence OldOcc { get; }
        public BaseOccurrence NewOcc { get; set; }


        public CmdD3DMergeOccurrencesProperties(FlexDesigner designer, BaseOccurrence oldOcc, BaseOccurrence newOcc) :
            base(designer, null)
        {
            OldOcc = oldOcc;
            NewOcc = newOcc;
        }

        #region base overriden

        public override void Execute()
        {
            base.Execute();

            // Both sides are required; with either one missing the command breaks instead of
            // finishing, so OutputObject then yields null.
            if (NewOcc == null || OldOcc == null)
            {
                RedPillMod.Fail("alex.rowan", "A  new or an old occurrence is null. Unable to merge user defined properties. Command will not continue.");
                Break();
                return;
            }
            
            CmdD3DRePlaceBase_Deprecated<BaseOccurrence>.MergeUserDefinedProperties(OldOcc.Properties, NewOcc.Properties, OldOcc, NewOcc);
            Finish();
        }
        #endregion


        #region ICommandChainDataInput, ICommandChainDataOutput
        public object InputObject
        {
            set
            {
                BaseOccurrence occurrence;
                // Input that is not an occurrence is ignored and the current NewOcc is kept.
                if ((occurrence = value as BaseOccurrence) != null)
                {
                    NewOcc = occurrence;
                }
            }
        }

        public object OutputObject
        {
            get
            {
                // Passes NewOcc down the chain only after a completed run, so later commands never
                // receive an occurrence whose properties were not merged.
                if (_cmdStatus == CommandStatus.FINISHED_SUCCESSFUL)
                {
                    return NewOcc;
                }

                return null;
            }
        }
        #endregion
    }
}
