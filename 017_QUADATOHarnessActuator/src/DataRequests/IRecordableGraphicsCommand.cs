using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.DataRequests
{
    /// <summary>
    /// A recordable command that works in a graphics view; the requests it makes show their
    /// operators in that view.
    /// </summary>
    public interface IRecordableGraphicsCommand : IRecordableCommand
    {
        IGraphicsControl View { get; }

        void SetGraphicsControl(IGraphicsControl ctrl);
    }
}
