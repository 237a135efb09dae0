/*
 * Holds state shared by dynamic designer commands: the list of occurrences they work on, an
 * abstract Occurrence accessor, and an ActiveDimensionHolder built on first use. Commands derived
 * from it are marked non-repeatable at construction.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    public abstract class CmdD3DBaseDynamic : CmdBasePointOcc { 
        protected List<BaseOccurrence> _occurrences;
        ActiveDimensionHolder _aDims;

        protected CmdD3DBaseDynamic(FlexDesigner designer, IRenderable parent = null) :
           base(designer, parent) { _occurrences = new List<BaseOccurrence>(); _repeatable = false; }

        public abstract BaseOccurrence Occurrence { get; set; }
        protected ActiveDimensionHolder ADimHolder {
            get {
                // Built on first access, so a command that never reads ADimHolder never creates
                // one.
                if (_aDims == null) _aDims = new ActiveDimensionHolder(Designer);
                return _aDims;
            }
        }
        public override void Dispose() {
            // Subclasses that use _occurrences in Dispose must do so before calling base.Dispose,
            // because the list is cleared and nulled here.
            if (_occurrences != null) { _occurrences.Clear(); _occurrences = null; }
            base.Dispose();
        }
    } //class CmdD3DBaseDynamic
} //namespace
