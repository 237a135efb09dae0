/*
 * Records a disable or enable of one nailboard occurrence for undo and redo. Execute does no
 * toggling itself. Redo sets Disable to the opposite of the stored flag, Undo sets it back to that
 * flag, and each re-renders the view only when asked. A null occurrence makes both steps no-ops,
 * and Clone returns null.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
  public class CmdN2DEnableDisableOccs : Actuator.Commands.BaseCommands.BasePointCommand
  {
    protected FlexNailboard _nailboard;
    protected bool _enable;
    protected bool _forceRender;
    protected OccBaseNailboard _occN;
    public CmdN2DEnableDisableOccs(FlexNailboard nailboard, OccBaseNailboard occN, bool enable, bool forceRender)
    {
      _nailboard = nailboard;
      _occN = occN;
      _enable = enable;
      _forceRender = forceRender;
    }
    public override void Execute()
    {
      base.Execute();
      base.Finish();
    }
    public override void Undo()
    {
      if (_occN != null)
      {
        _occN.Disable = _enable;
        if (_forceRender)
        {
          _nailboard.CurrentView.Render();
        }
      }
    }
    public override void Redo()
    {
      if (_occN != null)
      {
        _occN.Disable = !_enable;
        if (_forceRender)
        {
          _nailboard.CurrentView.Render();
        }
      }
    }
    public override object Clone()
    {
      return null;
    }
  }
}
