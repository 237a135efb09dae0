/*
 * Abstract base for point commands that act on an organizer's occurrences. It takes its view from
 * the organizer, exposes typed casts of it, lets subclasses suppress and restore its data-modified
 * notification, and looks occurrences up by ID.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public abstract class CmdBasePointOcc : BasePointCommand
    {
        private readonly FlexBaseOrganizer _designer;

        protected CmdBasePointOcc(FlexBaseOrganizer designer, IRenderable parent = null)
            : base(designer.CurrentView, parent)
        {
            _designer = designer;
        }

        /// <summary>
        /// Each cast yields null unless the organizer is of that concrete type.
        /// </summary>
        protected FlexNailboard Nailboard => _designer as FlexNailboard;
        protected FlexDesigner Designer => _designer as FlexDesigner;
        protected FlexWorkdesk Wdsk => _designer as FlexWorkdesk;
        protected FlexWorkspace Wsp => _designer as FlexWorkspace;
        
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Holds the flag saved by BlockDocDirtyChange, so calls must be paired block then unblock.
        /// A second block before unblocking overwrites the saved value with false.
        /// </summary>
        private bool __prevRaiseDirtyFlag;
        protected void BlockDocDirtyChange()
        {
            __prevRaiseDirtyFlag = _designer.RaiseOnDataModified;
            _designer.RaiseOnDataModified = false;
        }

        protected void UnblockDocDirtyChange()
        {
            _designer.RaiseOnDataModified = __prevRaiseDirtyFlag;
        }

        protected static T GetOcc<T>(string occId) where T : BaseOccurrence
        {
            return SelfControler<BaseOccurrence>.FindInstance(occId) as T;
        }
    }
}
