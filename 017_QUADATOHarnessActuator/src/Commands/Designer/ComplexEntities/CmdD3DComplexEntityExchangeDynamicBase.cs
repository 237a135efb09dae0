/*
 * CmdD3DComplexEntityDynamicBase is a dynamic command that holds one complex entity. It exposes
 * that entity through Occurrence and adds or removes occurrences on it one at a time.
 * CmdD3DComplexEntityExchangeDynamicBase adds an already open stream and an entity list. Its
 * Execute wraps the stream in a FlexContainer and lets the subclass's DoExchange fill or read it
 * while the wait cursor is shown and tree view updates are off. It then flushes the container and
 * finishes on true or breaks on false.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Core.Serialization.FlexStream;
using System.Windows.Forms;
using QUADATO.Harness.IO;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Primitives.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
    #region CmdD3DComplexEntityDynamicBase

    public class CmdD3DComplexEntityDynamicBase : BaseCommands.CmdD3DBaseDynamic
    {
        protected OccComplexEntity _complexEnt;

        public CmdD3DComplexEntityDynamicBase(FlexDesigner designer, OccComplexEntity cpxEnt)
            : base(designer)
        {
            this._complexEnt = cpxEnt;
        }

        public override BaseOccurrence Occurrence
        {
            get
            {
                return _complexEnt;
            }
            set
            {
                // The as-cast stores null when the value is not a complex entity.
                _complexEnt = value as OccComplexEntity;
            }
        }

        protected RelationSolver Solver
        {
            get { return Singleton<RelationSolver>.Instance; }
        }

        /// <summary>
        /// Occurrences are added in enumeration order; _complexEnt must already be set.
        /// </summary>
        protected void AddOccs(IEnumerable<BaseOccurrence> occs)
        {
            foreach (var occ in occs)
            {
                _complexEnt.AddOccurrence(occ);
            }
        }

        protected void RemoveOccs(IEnumerable<BaseOccurrence> occs)
        {
            foreach (var occ in occs)
            {
                _complexEnt.RemoveOccurrence(occ);
            }
        }
    }

    #endregion CmdD3DComplexEntityDynamicBase

    #region CmdD3DComplexEntityExchangeDynamicBase

    public abstract class CmdD3DComplexEntityExchangeDynamicBase : CmdD3DComplexEntityDynamicBase
    {
        protected IFlexReader _file;
        protected List<OccComplexEntity> _entities;

        public CmdD3DComplexEntityExchangeDynamicBase(FlexDesigner organizer, IEnumerable<OccComplexEntity> entities, IFlexReader file)
            : base(organizer, entities.FirstOrDefault())
        {
            this._file = file;
            this._entities = entities.ToList();
        }

        #region Command members

        public override void Execute()
        {
            base.Execute();
            DisableTreeViewUpdate();
            bool exchanged;
            using (WaitCursor.Using)
            {
                FlexContainer cont = new FlexContainer(_file);
                exchanged = DoExchange(cont);
                // Flush also runs when DoExchange returns false. An exception leaves the using
                // block, restoring the cursor, but skips Flush and the re-enable below.
                cont.Flush();
            }
            this.EnableTreeViewUpdate();
            if (exchanged)
                Finish();
            else
                Break();
        }

        /// <summary>
        /// Return true to finish the command, false to break it.
        /// </summary>
        protected abstract bool DoExchange(FlexContainer cont);

        #endregion Command members
    }

    #endregion CmdD3DComplexEntityExchangeDynamicBase
}
