/*
 * Reports a library part whose occurrences in one organizer carry more than one library version,
 * and lets the user bring them to a single version. The task keeps occurrence IDs and the
 * organizer ID rather than objects, so each method looks them up again through SelfControler.
 * IsActual checks whether registered occurrences still differ in version. Execute builds one
 * resolving item for each occurrence below the highest version found, runs
 * CmdD3DDifferentVersionResolving and blocks until the invoker reports a finished command.
 * OnDoubleClick and SelectOccsInTreeView both rebuild the organizer's selection set from the
 * stored IDs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Tasks;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer;

using QUADATO.Harness.AppCore.ActuatorControls;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class DifferentVersionTask : TaskInfo
    {
        /// <summary>
        /// IDs of the occurrences with differing versions; the first one supplies the part number
        /// and the library ID used by the other members.
        /// </summary>
        private List<string> _occurrences;
        /// <summary>
        /// Library ID given at construction; it is read only by GetHashString.
        /// </summary>
        private string _libID;
        /// <summary>
        /// The organizer is kept by ID and resolved through SelfControler on each use.
        /// </summary>
        private string _orgID;

        public DifferentVersionTask(IEnumerable<string> occurrences, FlexBaseOrganizer org, string libID)
            : base(TASK_TYPE.CHECK_LIBRARY_DIFFERENT_VERSIONS,
                   LRS.Instance["Project", "task_DifferentVersionTask", "task_DifferentVersionTask"])
        {
            _orgID = org.ID;
            _libID = libID;
            // The IDs are copied into a new list, so later changes to the passed sequence do not
            // reach the task.
            _occurrences = new List<string>(occurrences);

            // The part number of the first occurrence's library entity becomes the displayed
            // Entity; an empty list or an unresolved first ID leaves Entity unset.
            if (_occurrences.Count > 0)
            {
                BaseOccurrence bo = SelfControler<BaseOccurrence>.FindInstance(_occurrences[0]);
                if (bo != null)
                {
                    Entity = bo.GetLibEntity().PartNumber;                    
                }
            }
            // The task becomes resolvable once any occurrence after the first gets a non-null
            // replace command from the factory; the loop starts at index 1.
            IsResolvable = false;
            for (int i = 1; i < _occurrences.Count; i++)
            {
                var repCmd = StudioCMDFactory.GetRePlaceCommand(SelfControler<BaseOccurrence>.FindInstance(_occurrences[i]), SelfControler<FlexBaseOrganizer>.FindInstance(_orgID), null, new GUIDVer());
                if (repCmd != null)
                    IsResolvable = true;
            }

            // Every occurrence in the organizer that shares the first occurrence's library ID is
            // added to IDForSelectSet, not only the stored ones.
            BaseOccurrence firstOcc = _occurrences.Count > 0 ? SelfControler<BaseOccurrence>.FindInstance(_occurrences[0]) : null;
            if (firstOcc != null)
            foreach (BaseOccurrence bsocc in SelfControler<FlexBaseOrganizer>.FindInstance(_orgID).GetOccurrencesByLibID(firstOcc.LibID))
            {
                string occID = bsocc.ID;
                IDForSelectSet.Add(occID);
            }
        }

        public override string GetHashString()
        {
            // Keyed by task type plus library ID, so the hash does not depend on which occurrences
            // were listed.
            return Type + _libID;
        }

        public override void OnDoubleClick(CommandInvoker ci)
        {
            base.OnDoubleClick(ci);

            FlexBaseOrganizer org = GetOrganizer();
            org.SelectSet.Clear();
            
            foreach (var occ in _occurrences)
            {
                var bo = org.GetOccurrenceByID(occ);
                
                // Climbs through master occurrences until it reaches an assembly, whose graphical
                // sub-objects are all selected, or a registered graphical occurrence with a
                // renderable; when no master remains, nothing is added for that ID.
                while (bo != null)
                {
                    if (bo is BaseAssemblyOcc asmocc)
                    {
                        asmocc.GetAllGraphicalSuborderedObjects().ForEach(o => org.SelectSet.Add(o));
                        break;
                    };
                    if ((bo as BaseGraphOcc)?.GetRenderable() != null && org.IsOccRegistered(bo))
                    {
                        org.SelectSet.Add(bo);
                        break;
                    }
                    bo = org.GetMasterOccsFirst(bo);
                }
            }

            // Fitting only when something was selected avoids fitting the view to an empty set.
            if (org.SelectSet.Any())
                org.FitToSelectSet();

            // This clears the selection again, fills it with the stored occurrences themselves and
            // raises the change notification; the fit above has already used the graphical
            // selection.
            SelectOccsInTreeView();
        }

        protected FlexBaseOrganizer GetOrganizer()
        {
            return SelfControler<FlexBaseOrganizer>.FindInstance(_orgID);
        }

        public override bool Execute(CommandInvoker ci)
        {
            CmdD3DDifferentVersionResolving.IActionControl ctrl = new ctrlDiffVersionsUpdate();

            List<CmdD3DDifferentVersionResolving.DifferentVersionItem> diffVerOccs = new List<CmdD3DDifferentVersionResolving.DifferentVersionItem>();

            FlexBaseOrganizer org = SelfControler<FlexBaseOrganizer>.FindInstance(_orgID);
            int maxLibVer = 0;
            // Needs at least one stored occurrence; its library ID picks out all occurrences of
            // that library in the organizer.
            BaseOccurrence bo = SelfControler<BaseOccurrence>.FindInstance(_occurrences[0]);
            IEnumerable<BaseOccurrence> occs = org.GetOccurrencesByLibID(bo.LibID);
            // The highest LibVersion is the target: versions 2, 3 and 5 give 5, and items are made
            // for the occurrences at 2 and 3.
            foreach (BaseOccurrence o in occs)
            {
                if (maxLibVer < o.LibVersion)
                    maxLibVer = o.LibVersion;
            }

            // One replace command is built for the first occurrence toward the target version and
            // then asked for each occurrence whether it can replace it; with no command every item
            // is marked not replaceable.
            ILibraryRePlaceCommand rplcmd = StudioCMDFactory.GetRePlaceCommand(bo, SelfControler<FlexBaseOrganizer>.FindInstance(_orgID), null, new GUIDVer(bo.LibID, maxLibVer));

            foreach (BaseOccurrence o in occs)
            {
                if (maxLibVer != o.LibVersion)
                {
                    bool isReplaceble = rplcmd != null && rplcmd.IsReplaceble(o, new GUIDVer(bo.LibID, maxLibVer));
                    diffVerOccs.Add(new CmdD3DDifferentVersionResolving.DifferentVersionItem(o.ID, o.LibVersion, maxLibVer, isReplaceble, isReplaceble));
                }
            }


            CmdD3DDifferentVersionResolving cmd2 = new CmdD3DDifferentVersionResolving(SelfControler<FlexBaseOrganizer>.FindInstance(_orgID), diffVerOccs, ctrl);
            bool __finished = false;
            // The flag is set by any command that finishes on this invoker; the loop below sleeps
            // in 50 ms steps and pumps Windows messages so the command's control can run while
            // Execute waits.
            ci.CommandFinished += (object a, CommandFinishedEventArgs b) =>
            {
                __finished = true;
            };
            ci.ExecuteCommand(cmd2);

            while (!__finished)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }

            // Success only when the resolving command ended as FINISHED_SUCCESSFUL.
            return cmd2.Status == CommandStatus.FINISHED_SUCCESSFUL;
        }

        public override bool IsActual()
        {
            // The version of the first registered occurrence is the reference; 0, which is also
            // the result when none is registered, makes the task not actual.
            int libVer = 0;

            foreach (var occ in _occurrences)
            {
                BaseOccurrence bo = SelfControler<BaseOccurrence>.FindInstance(occ);
                if((bo != null) && (GetOrganizer().IsOccRegistered(bo)))
                {
                    libVer = bo.LibVersion;
                    break;
                }
            }

            if (libVer == 0)
                return false;

            // The task is actual as soon as another registered occurrence has a different version.
            foreach (var occ in _occurrences)
            {
                BaseOccurrence boTest = SelfControler<BaseOccurrence>.FindInstance(occ);
                if(boTest == null || (GetOrganizer().IsOccRegistered(boTest)))
                {
                    if(boTest != null)
                    {
                        if (boTest.LibVersion != libVer)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike OnDoubleClick, this selects the stored occurrences directly, without climbing to
        /// their masters.
        /// </summary>
        protected void SelectOccsInTreeView()
        {
            FlexBaseOrganizer org = GetOrganizer();
            org.SelectSet.Clear();
            foreach (var occ in _occurrences)
            {
                BaseOccurrence bo = org.GetOccurrenceByID(occ);
                org.SelectSet.Add(bo);
            }
            org.SelectSet.OnSelectionChanged();
        }
    }
}
