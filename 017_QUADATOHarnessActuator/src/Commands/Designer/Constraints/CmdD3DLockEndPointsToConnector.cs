/*
 * Builds one undoable compound command that, for each given end point, finds the connector
 * carrying the most wires at it and makes that connector its only constraint master. The
 * constructor queues all subcommands through InitializeCommand. Old constraints get delete
 * subcommands and a create-constraint subcommand is added, so execution and undo run through the
 * inherited multi-command handler. While subcommands run, each one's created occurrence is
 * collected for CreatedOccurrences, and EndPointLocked is raised after each ExecuteCommand call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using QUADATO.Harness.Core.Commands.Interfaces;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.PlatformCore.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Constraints
{
    /// <summary>
    /// Locks each given end point to the connector that carries the most wires at it, replacing its
    /// existing constraints by means of delete and create-constraint subcommands.
    /// </summary>
    public class CmdD3DLockEndPointsToConnector : CmdOccMultiCmdHandler
    {
        private string _undoName;
        private string _undoDescription;
        private List<OccEndPoint> _endPoints;
        /// <summary>
        /// Filled only while subcommands execute; a subcommand that is not an ICreateOccCommand, or
        /// that reports nothing, adds a null entry.
        /// </summary>
        private LinkedList<BaseOccurrence> _createdOccurrences = new LinkedList<BaseOccurrence>();

        /// <summary>
        /// Raised when the new connection is created.
        /// </summary>
        public event EventHandler EndPointLocked;

        /// <summary>
        /// Gets the created occurrence.
        /// </summary>
        public IEnumerable<BaseOccurrence> CreatedOccurrences
        {
            // Returns a snapshot array, so callers do not see entries added by later subcommand
            // runs.
            get { return _createdOccurrences.ToArray(); }
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="org">Active document.</param>
        /// <param name="endPoints">End points to lock to.</param>
        public CmdD3DLockEndPointsToConnector(FlexBaseOrganizer org, IEnumerable<OccEndPoint> endPoints)
            : base(org, true, false, false)
        {
            // A null organizer, or an end point from another organizer, is only logged;
            // construction still goes on and queues subcommands.
            if (_organizer == null)
            {
                QUADATO.Harness.Common.Log.Error(
                    "When creating command CmdD3DLockEndPointsToConnector, passed organizer is null.",
                    QUADATO.Harness.Common.Log.VerbosityLevel.Error);
            }

            _undoName = Singleton<LRS>.Instance["PropGrid", "pgnLocked", "Locked to connector"];
            _undoDescription = Singleton<LRS>.Instance["PropGrid", "pgdLocked", "Control point locked to connector"];
            // A List argument is used as is rather than copied; any other sequence is enumerated
            // once here.
            _endPoints = endPoints as List<OccEndPoint> ?? endPoints.ToList();
            _repeatable = false;

            if (_endPoints.Any(ep => !(ep.ParentOrganizer == org)))
            {
                QUADATO.Harness.Common.Log.Error(
                    "When creating command CmdD3DLockEndPointsToConnector, some of the passed end points are not in the passed organizer.",
                    QUADATO.Harness.Common.Log.VerbosityLevel.Error);
            }

            // Subcommands are built now, from the constraints present at construction time, not
            // when the command executes.
            InitializeCommand();
        }

        /// <summary>
        /// Initializes all subcommands.
        /// </summary>
        public void InitializeCommand()
        {
            foreach (var endpoint in _endPoints)
            {
                var connector = endpoint.GetConnectorWithMostWires();
                if (connector != null)
                {
                    // Only constraints in which the end point is the slave count; relations that
                    // resolve to other object types are dropped by OfType.
                    var constraints = endpoint.ConstraintsAsSlave.Select(rel=> rel.GetObject()).OfType<BaseOccConstraint>().ToList();
                    // Nothing is queued when the end point already has exactly one constraint and
                    // it points to the chosen connector. Otherwise every constraint goes: with two
                    // constraints, one of them to the chosen connector A, both are deleted and a
                    // fresh one to A is created.
                    if (constraints.Count != 1  || constraints.First().ConstraintMaster != connector)
                    {
                        foreach (var item in constraints)
                        {
                            // The removal is a subcommand too, so it happens when the command runs
                            // and Undo brings the constraint back.
                            if (item.ParentOrganizer != null)
                                AddCommand(new CmdDeleteOcc(item.ParentOrganizer, item), true);
                        }

                        var cmdCreateConstraint = new CmdD3DCreateConstraint(
                             endpoint.ParentOrganizer, connector, new List<BaseOccurrence> { endpoint })
                        {
                            // Panel flags are copied from this command's values as they are at
                            // construction time.
                            SelectCommandPanelOnStart = SelectCommandPanelOnStart,
                            SelectLastPanelOnFinish = SelectLastPanelOnFinish,
                            IsSlaveCommand = true
                        };

                        AddCommand(cmdCreateConstraint, true);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override bool ExecuteCommand(IUndoable cmd)
        {
            var executed = base.ExecuteCommand(cmd);
            // The event is raised whether or not the base call reported success.
            OnEndPointLocked();
            return executed;
        }

        /// <summary>
        /// Raises the EndPointLocked event.
        /// </summary>
        protected void OnEndPointLocked()
        {
            // The handler is copied to a local so the null check and the call see the same
            // delegate; with no subscriber nothing is logged.
            var handler = EndPointLocked;
            if (handler != null)
            {
                QUADATO.Harness.Common.Log.Write("End point connected.", QUADATO.Harness.Common.Log.VerbosityLevel.Normal);
                var e = new EventArgs();
                handler(this, e);
            }
        }


        /// <inheritdoc />
        [Localizable(false)]
        public override string UndoName
        {
            get { return _undoName; }
            set { _undoName = value ?? string.Empty; }
        }

        /// <inheritdoc />
        [Localizable(false)]
        public override string UndoDescription
        {
            get { return _undoDescription; }
            set { _undoDescription = value ?? string.Empty; }
        }

        protected override void OnAfterExecuteSubCommand(Core.Commands.CommandBase cmd)
        {
            base.OnAfterExecuteSubCommand(cmd);
            // Records the first sorted created occurrence of each executed subcommand, in
            // execution order.
            var createdOccurence = (cmd as ICreateOccCommand)?.CreatedOccurrenceSorted.FirstOrDefault();
            _createdOccurrences.AddLast(createdOccurence);
        }
    }
}
