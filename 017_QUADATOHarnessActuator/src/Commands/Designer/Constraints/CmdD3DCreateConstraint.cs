/*
 * Creates constraints between a master occurrence and one or more slave occurrences, either from
 * prepared inputs or interactively. With at least two prepared inputs, CreateDataRequests resolves
 * master and slaves directly and establishes the occurrence. Otherwise the data requests rely on
 * _ctrl and _slavesImm, which CreateInfoPanel sets up: the master and slave requests fill them,
 * and proceeding passes the slave list to HandleOccsSelected. CreateOccurrences then validates the
 * pair, and SetupOccurrences builds one sub-entry per constraint the relation constructor returns.
 * No graphics are loaded or attached, and placing only raises the placed notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Constraints
{
    [CommandRecord("constraint")]
    public class CmdD3DCreateConstraint : CmdD3DCreatePlaceOccRecordable
    {
        #region Constructors

        public CmdD3DCreateConstraint()
        {
        }

        public CmdD3DCreateConstraint(FlexBaseOrganizer org)
            : base(org)
        {
        }

        public CmdD3DCreateConstraint(FlexBaseOrganizer org, BaseOccurrence master, IEnumerable<BaseOccurrence> slaves)
            : this(org)
        {
            // Avoids copying when the caller already passed a List.
            List<BaseOccurrence> slaveList = slaves as List<BaseOccurrence> ?? slaves.ToList();
            // Produces exactly two inputs, the master and then all slaves as one multi-occurrence
            // input, which is the shape CreateDataRequests reads back.
            PreparedInputs = new List<Input> { RecordableCommandsUtil.GetOccInput(master), RecordableCommandsUtil.GetOccsInput(slaveList) };
        }

        #endregion //Constructors

        protected override IEnumerable<DataRequest> CreateParallelRequests()
        {
            // The proceed request is only offered in the interactive mode; it hands over whatever
            // slave list is current when the user proceeds.
            if (PreparedInputs == null || PreparedInputs.Count() < 2)
            {
                yield return CreateProceedRequest(() => HandleOccsSelected(_slavesImm.ToArray()));
            }
        }

        protected override IEnumerable<DataRequest> CreateInfoPanel()
        {
            if (PreparedInputs == null || PreparedInputs.Count() < 2)
            {
                _ctrl = SimpleIoCContainer.GetInstance<IConstrainInfo>();
                _ctrl.SetupIconProvider(SimpleIoCContainer.GetInstance<IconProvider>(FlexBaseOrganizer.GetTreeviewIoCKey(_org)));
                _ctrl.SlaveOccurrences = _slavesImm = new ObservableCollection<BaseOccurrence>();
                yield return new DataInfo(this, _ctrl as System.Windows.Forms.Control);
            }
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            if (PreparedInputs != null && PreparedInputs.Count() >= 2)
            {
                // Each resolved occurrence is mapped through GetConstrainableOccurrence, the same
                // mapping the interactive path applies to picked occurrences.
                _master = GetConstrainableOccurrence(SelfControler<BaseOccurrence>.FindInstance(((OccurrenceInput)PreparedInputs[0]).ID));

                var l = new List<BaseOccurrence>();
                // Inputs after the first may be single or multiple occurrence inputs. For example,
                // [master, three-occurrence input] has Count 2, so the loop runs once for oi = 1
                // and adds three slaves. Other input kinds are skipped.
                for (var oi = 1; oi <= PreparedInputs.Count() - 1; oi++)
                {
                    if (PreparedInputs[oi] is OccurrenceInput)
                    {
                        l.Add(GetConstrainableOccurrence(SelfControler<BaseOccurrence>.FindInstance(((OccurrenceInput)PreparedInputs[oi]).ID)));
                    }
                    else if (PreparedInputs[oi] is OccurrencesInput)
                    {
                        foreach (var item in ((OccurrencesInput)PreparedInputs[oi]).Occurrences)
                        {
                            l.Add(GetConstrainableOccurrence(SelfControler<BaseOccurrence>.FindInstance(item.ID)));
                        }
                    }
                }
                _slaves = l.ToArray();

                EstablishOccurrence();
                yield break;
            }
            // Proceed stays disabled until the slave request's preview reports at least one slave.
            ProceedEnabled = false;
            yield return new OccurrenceRequest(this, "OccurrenceMaster", ss =>
                                                                     {
                                                                         _master = GetConstrainableOccurrence(ss.FirstOrDefault());
                                                                         // The chosen master is taken out of the selection
                                                                         // set, so the following slave selection does not
                                                                         // start with it selected.
                                                                         _org.SelectSet.Remove(_master);
                                                                         _ctrl.MasterOccurrence = _master;
                                                                     }, _org,
                                               OccurrenceRequest.CreateArgs(_org, false, false, CanSelect)){DescriptionLRSKey = "csdConstraintMaster"};
            yield return new OccurrenceRequest(this, "OccurrenceSlave", HandleOccsSelected, _org,
                                               OccurrenceRequest.CreateArgs(_org, true, false, CanSelect), ss =>
                                                                                                   {
                                                                                                       // Preview callback: rebuilds the shown slave list
                                                                                                       // from the current selection, mapped and
                                                                                                       // deduplicated, and enables Proceed only when that
                                                                                                       // list is non-empty.
                                                                                                       _slavesImm.Clear();
                                                                                                       _slavesImm.AddRange(ss.Select(GetConstrainableOccurrence).Distinct());
                                                                                                       ProceedEnabled = _slavesImm.Any();
                                                                                                   }){DescriptionLRSKey = "csdConstraintSlaves"};
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DCreateConstraint(_org);
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            // Returns an empty container as a success marker when a master exists, at least one
            // slave remains after removing the master, and the constraint check passes; otherwise
            // it returns null.
            var slaves = _slaves.Except(_master).ToList();
            if (_master != null && slaves.Count > 0 && BaseOccConstraint.CanCreateConstraint(_master, slaves))
            {
                return new SortedOccurrences();
            }
            return null;
        }

        protected override void SetupOccurrences()
        {
            // One SortedOccurrences entry is created per constraint returned, each wrapping that
            // constraint.
            _occs.Subordered = RelationsContructor.SetupConstraintSimple(_org, _master, _slaves)
                .Select(cstr => new SortedOccurrences {Occurrence = cstr})
                .ToList();
        }

        protected override void LoadGraphics()
        {}

        protected override void AttachGraphics()
        {}

        protected override void PlaceOccurrence()
        {
            OnOccPlaced();
        }

        protected override string CsdOccSel
        {
            get { return null; }
        }

        #region Implementation

        /// <summary>
        /// Selection filter: while no master is chosen it accepts candidate masters, and afterwards
        /// only occurrences that can be constrained to that master.
        /// </summary>
        private bool CanSelect(BaseOccurrence occ)
        {
            return _master == null
                   ? BaseOccConstraint.CanBeMaster(occ)
                   : BaseOccConstraint.CanCreateConstraint(_master, occ);
        }

        BaseOccurrence GetConstrainableOccurrence(BaseOccurrence occ)
        {
            return FlexBaseDesigner.GetParentConstraintRepresentativeOcc(occ);
        }

        private void HandleOccsSelected(BaseOccurrence[] occs)
        {
            // Maps to constrainable occurrences, drops the master and then removes duplicates
            // before establishing the occurrence.
            _slaves =
                occs.Select(GetConstrainableOccurrence).Except(_master).Distinct().ToArray();
            
            EstablishOccurrence();
        }

        #endregion

        /// <summary>
        /// Contract for the info panel control: it shows the master and an observable slave list,
        /// and it receives the icon provider registered under the organizer's tree view key.
        /// </summary>
        public interface IConstrainInfo
        {
            #region Properties

            BaseOccurrence MasterOccurrence { get; set; }

            ObservableCollection<BaseOccurrence> SlaveOccurrences { get; set; }

            #endregion

            #region Methods

            void SetupIconProvider(IconProvider prov);

            #endregion
        }

        #region Private fields
        private BaseOccurrence _master;
        private BaseOccurrence[] _slaves;

        private IConstrainInfo _ctrl;
        private ObservableCollection<BaseOccurrence> _slavesImm;
        #endregion
    }
}
