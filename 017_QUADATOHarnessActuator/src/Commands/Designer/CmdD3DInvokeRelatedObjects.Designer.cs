using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DInvokeRelatedObjects : BasePointCommand
    {
        protected FlexBaseOrganizer _wsp;
        protected object _data;
        protected string _sourceID;
        protected RelationAction _act;
        protected CmdOccMultiCmdHandler _multi;
        private bool _reverseUndo;
        public CmdD3DInvokeRelatedObjects(FlexBaseOrganizer wsp, string sourceID, RelationAction act, object data)
            : this(wsp, sourceID, act, data, false)
        { }

        public CmdD3DInvokeRelatedObjects(FlexBaseOrganizer wsp, string sourceID, RelationAction act, object data, bool reverseUndo)
            : base(wsp.CurrentView, null)
        {
            _wsp = wsp;
            _sourceID = sourceID;
            _data = data;
            _act = act;
            _reverseUndo = reverseUndo;
            _multi = new CmdOccMultiCmdHandler(_wsp, false, reverseUndo, false);
        }

        public override void Dispose()
        {
            _wsp = null;
            _act = RelationAction.RA_Destroy;
            _data = null;

            base.Dispose();
        }

        public override void Execute()
        {
            base.Execute();
            _multi.CreateCommandsFromRelActionItem(_wsp.InvokeRelatedObjectsOcc(SelfControler<BaseOccurrence>.FindInstance(_sourceID), _sourceID, _act, _data, false));
            _multi.Execute();
            base.Finish();
        }

        public override object Clone()
        {
            return new CmdD3DInvokeRelatedObjects(_wsp, _sourceID, _act, _data, _reverseUndo);
        }

        public override void Undo()
        {
            base.Undo();
            _multi.Undo();
        }

        public override void Redo()
        {
            base.Redo();
            _multi.Redo();
        }
    }
}
