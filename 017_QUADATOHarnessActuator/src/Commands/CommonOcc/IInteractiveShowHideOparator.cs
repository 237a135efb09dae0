using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Organization.Support;


namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    /// <summary>
    /// Operator that can be attached to and detached from a command and reports when it finishes.
    /// </summary>
    public interface IInteractiveShowHideOparator : IDisposable
    {
        /// <summary>
        /// Tells whether an object with this ID belongs to the operator.
        /// </summary>
        bool ContainsId(string id);
        event EventHandler OperatorFinished;
        void RaiseObjectCreated(IRenderable createdObject);
        void Attach();

        /// <summary>
        /// Called by command using this operator when command removes this operator from execution.
        /// </summary>
        void Detach();
    }
}
