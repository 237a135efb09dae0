using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Defines the <see cref="CmdD3DPropagateHarnessID" />
    /// </summary>
    public class CmdD3DPropagateHarnessID : Commands.BaseCommands.BasePointCmdOcc
    {
        /// <summary>
        /// Defines the _harness
        /// </summary>
        private OccHarness _harness;

        /// <summary>
        /// Defines the _occurrences
        /// </summary>
        private List<BaseOccurrence> _occurrences;

        /// <summary>
        /// Defines the _undoList
        /// </summary>
        private List<HarnessUndo> _undoList;

        /// <summary>
        /// Defines the _propagate
        /// </summary>
        private readonly bool _propagate;


        /// <summary>
        /// Defines the <see cref="HarnessUndo" />
        /// </summary>
        private struct HarnessUndo
        {
            /// <summary>
            /// Defines the Occurrence
            /// </summary>
            public readonly BaseOccurrence Occurrence;

            /// <summary>
            /// Defines the OldHarness
            /// </summary>
            public readonly OccHarness OldHarness;

            /// <summary>
            /// Defines the NewHarness
            /// </summary>
            public readonly OccHarness NewHarness;

            /// <summary>
            /// The HarnessUndo
            /// </summary>
            /// <param name="occ">The occ<see cref="BaseOccurrence"/></param>
            /// <param name="oldHarness">The oldHarness<see cref="OccHarness"/></param>
            /// <param name="newHarness">The newHarness<see cref="OccHarness"/></param>
            public HarnessUndo(BaseOccurrence occ, OccHarness oldHarness, OccHarness newHarness)
            {
                Occurrence = occ;
                OldHarness = oldHarness;
                NewHarness = newHarness;
            }
        }

        /// <summary>
        /// The CmdD3DPropagateHarnessID
        /// </summary>
        /// <param name="organizer">The organizer<see cref="FlexBaseOrganizer"/></param>
        /// <param name="occurrences">The occurrences<see cref="IEnumerable{BaseOccurrence}"/></param>
        /// <param name="harness">The harness<see cref="OccHarness"/></param>
        /// <param name="propagate">The propagate<see cref="bool"/></param>
        public CmdD3DPropagateHarnessID(FlexBaseOrganizer organizer, IEnumerable<BaseOccurrence> occurrences, OccHarness harness, bool propagate) : base(organizer)
        {
            _occurrences = new List<BaseOccurrence>();
            _occurrences.AddRange(occurrences);

            this._harness = harness;

            _undoList = new List<HarnessUndo>();

            _propagate = propagate;
        }

        /// <summary>
        /// The Execute
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Keyed by ID, so a part reached both as a chosen item and through propagation is
            // assigned and recorded for undo only once.
            var occDict = new Dictionary<string, BaseOccurrence>();
            foreach (BaseOccurrence item in _occurrences)
            {
                // When propagating, the connected parts go into the dictionary before the chosen
                // item itself, so the chosen item is added only if the walk did not already reach
                // it.
                if (_propagate)
                    occDict = GetRelatedOccurrencess(item, occDict, _propagate);

                if (!occDict.ContainsKey(item.ID))
                    occDict.Add(item.ID, item);
            }

            // The undo records are built from the full set here, so Undo and Redo later replay
            // exactly this set without walking the connections again.
            CreateHarnessRelation(occDict.Values, _harness);

            Finish();
        }

        /// <summary>
        /// The Undo
        /// </summary>
        public override void Undo()
        {
            // Undo swaps back before the base undo runs, mirroring Redo, which swaps forward
            // before the base redo.
            SwapHarnessOnOccurrences(true);

            base.Undo();
        }

        /// <summary>
        /// The Redo
        /// </summary>
        public override void Redo()
        {
            SwapHarnessOnOccurrences(false);

            base.Redo();
        }

        /// <summary>
        /// The Clone
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        public override object Clone()
        {
            // Cloning is not supported; callers get null rather than a copy of the undo records.
            return null;
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        public override void Dispose()
        {
            _occurrences = null;
            _harness = null;
            _undoList = null;

            base.Dispose();
        }

        /// <summary>
        /// The SwapHarnessOnOccurrences
        /// </summary>
        /// <param name="reverse">The reverse<see cref="bool"/></param>
        private void SwapHarnessOnOccurrences(bool reverse = false)
        {
            foreach (var undo in _undoList)
            {
                // With reverse set, the roles flip: the harness assigned by Execute is removed and
                // the previous one is restored.
                var o = reverse ? undo.NewHarness : undo.OldHarness;
                var n = reverse ? undo.OldHarness : undo.NewHarness;

                if (o != null)
                {
                    _organizer.RemoveOccRelations(o, undo.Occurrence, RelationType.Harness);

                    // PG_Harness is written only in the non-propagating mode; with propagation
                    // only the organizer relations change.
                    if (!_propagate)
                    {
                        undo.Occurrence.PG_Harness = null;
                    }
                }

                if (n != null)
                {
                    // A null target harness leaves the part with no harness relation, which is how
                    // an unassigned part is restored on undo.
                    RelationsContructor.CreateHarnessRelation(undo.Occurrence, n);

                    if (!_propagate)
                    {
                        undo.Occurrence.PG_Harness = n;
                    }
                }
            }
        }

        /// <summary>
        /// The CreateHarnessRelation
        /// </summary>
        /// <param name="occurrences">The occurrences<see cref="IEnumerable{BaseOccurrence}"/></param>
        /// <param name="harness">The harness<see cref="OccHarness"/></param>
        private void CreateHarnessRelation(IEnumerable<BaseOccurrence> occurrences, OccHarness harness)
        {
            foreach (var occ in occurrences)
            {
                // The current parent harness is captured before any change, so it must be read
                // here and not after SwapHarnessOnOccurrences runs.
                var oldHarness = occ.GetParentHarness();
                var undo = new HarnessUndo(occ, oldHarness, harness);
                _undoList.Add(undo);
            }

            // Called with no argument, so reverse is false and each part moves from its old
            // harness to the new one.
            SwapHarnessOnOccurrences();
        }

        /// <summary>
        /// The GetRelatedOccurrencess
        /// </summary>
        /// <param name="occurrence">The occurrence<see cref="BaseOccurrence"/></param>
        /// <param name="listOccs">The listOccs<see cref="Dictionary{string, BaseOccurrence}"/></param>
        /// <param name="recurse">The recurse<see cref="bool"/></param>
        /// <returns>The <see cref="Dictionary{string, BaseOccurrence}"/></returns>
        private Dictionary<string, BaseOccurrence> GetRelatedOccurrencess(BaseOccurrence occurrence, Dictionary<string, BaseOccurrence> listOccs, bool recurse)
        {
            // Walks masters and then slaves depth first; the dictionary doubles as the visited
            // set, so cycles in the relation graph end the recursion.
            var masters = occurrence.ParentOrganizer.GetMasterOccs(occurrence);
            foreach (var master in masters)
            {
                if (listOccs.ContainsKey(master.ID)) continue;
                // Harness parts are never collected, so the walk never treats a harness as a part
                // to reassign or passes through it.
                if (master is OccHarness) continue;

                // A separator with HarnessIDSeparation set stops the spread: it is neither
                // reassigned nor walked past, so parts beyond it keep their harness.
                if ((master is IHarnessSeparator) && (master as IHarnessSeparator).HarnessIDSeparation) continue;   //不应用于勾选的 线束分隔点

                // Added before recursing, so a later path back to this part is skipped by the
                // ContainsKey check.
                listOccs.Add(master.ID, master);

                if (recurse)
                    GetRelatedOccurrencess(master, listOccs, recurse);
            }

            var slaves = occurrence.ParentOrganizer.GetSlavedOccs(occurrence);
            foreach (var slave in slaves)
            {
                if (listOccs.ContainsKey(slave.ID)) continue;
                if (slave is OccHarness) continue;

                if ((slave is IHarnessSeparator) && (slave as IHarnessSeparator).HarnessIDSeparation) continue;   //不应用于勾选的 线束分隔点

                listOccs.Add(slave.ID, slave);

                if (recurse)
                    GetRelatedOccurrencess(slave, listOccs, recurse);
            }

            return listOccs;
        }


    }
}
