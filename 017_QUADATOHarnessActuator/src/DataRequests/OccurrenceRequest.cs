/*
 * Asks the user to select occurrences in an organizer's view and converts between selected
 * occurrences and recorded input. CreateArgs builds selection arguments from the organizer's
 * current view and its selection and highlight sets. CreateOperators then picks a dialog-backed or
 * a plain selection operator from those arguments. On replay, ConvertToObject resolves each
 * recorded occurrence description to a live occurrence through FindOccurrence and drops any that
 * cannot be found.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Actuator.Operators.InputOperators.Selection;

using QUADATO.Harness.Graphics.Interfaces;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Selection;
#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class OccurrenceRequest : BaseSelectWithPredicateRequest<BaseOccurrence>
    {
        private readonly FlexBaseOrganizer _org;

        public OccurrenceRequest(IRecordableCommand requestor, string name, DataRequest<BaseOccurrence[]>.InputHandler callback, 
                    FlexBaseOrganizer org, Args selectArgs, DataRequest<BaseOccurrence[]>.InputHandler immediateCallback = null) :
            base(requestor, name, callback, selectArgs, immediateCallback)
        {
            _org = org;
        }


        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // If the stored selection arguments are not of type Args, the request yields no
            // operators at all.
            var args = _selArgs as Args;
            if (args == null)
                yield break;

            if (args.ShowDialog)
                yield return new OpInputSelectOccWithDiag(Requestor, _org, args) { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift };
            else
                yield return new OpInputSelectOcc(Requestor, _org, args) { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift };
        }


        public static Args CreateArgs(FlexBaseOrganizer fbo, bool multiselect = true, bool empty = false,
            Predicate<BaseOccurrence> canSelect = null, Predicate<BaseOccurrence> canHighlight = null,
            ArgsDiag.RelatedSelector fineSelection = null)
        {
            Args args;
            // A fine-selection selector switches the arguments to the dialog type, carrying the
            // selector as the related object.
            if (fineSelection != null)
                args = new ArgsDiag { RelatedObject = fineSelection };
            else
                args = new Args();

            args.GrControl       = fbo.CurrentView;
            args.SelectionSet    = fbo.SelectSet;
            args.HighlightSet    = fbo.HighlightSet;
            args.AllowEmpty      = empty;
            args.AllowMultiselect= multiselect;
            args.CanSelect       = canSelect;
            // Without a separate highlight predicate, highlighting follows the selection
            // predicate; if both are null, both stay null.
            args.CanHighlight    = canHighlight ?? canSelect;

            return args;
        }


        public override object ConvertToObject(Input input)
        {
            return ConvertToObject(input, _org);
        }


        /// <summary>
        /// Data that is not a sequence of occurrences gives null input rather than an empty one.
        /// </summary>
        public override Input ConvertToInput(object data)
        {
            var occ = data as IEnumerable<BaseOccurrence>;
            if (occ == null)
                return null;

            return RecordableCommandsUtil.GetOccsInput(occ);
        }


        public static BaseOccurrence[] ConvertToObject(Input input, FlexBaseOrganizer org)
        {
            OccurrencesInput occInput;
            // A single-occurrence input is wrapped as a multi-occurrence input so both shapes
            // share one resolve path.
            if (input is OccurrenceInput)
                occInput = new OccurrencesInput(((OccurrenceInput)input).Enumerate());
            else
                occInput = input as OccurrencesInput;

            // Any other input type gives an empty array, so callers never receive null from this
            // method.
            if (occInput == null)
                return new BaseOccurrence[0];

            //Find occurrences in project
            return occInput.Occurrences.Select(occInfo => FindOccurrence(occInfo, org)).WhereNotNull().ToArray();
        }


        /// <summary>
        /// Resolves one recorded occurrence in two stages. First it tries the live instance
        /// registry by ID. Failing that, it matches by name among candidates: the children of the
        /// recursively resolved parent, filtered to the exact type, or else the organizer's
        /// occurrences of that type.
        /// </summary>
        internal static BaseOccurrence FindOccurrence(OccurrenceInput oi, FlexBaseOrganizer org)
        {            
            // Invalid or missing descriptions resolve to null, and the caller's WhereNotNull
            // removes them.
            if (oi == null || !oi.IsValid)
                return null;

            var t = BaseOccurrence.GetTypeByName(oi.Type);

            var existing = SelfControler<BaseOccurrence>.FindInstance(oi.ID);
            // An ID hit counts only when the registered instance is of the recorded type;
            // otherwise the lookup falls through to the name search.
            if (existing != null && t.IsInstanceOfType(existing))
                return existing;

            List<BaseOccurrence> occs;
            if (oi.Parent != null)
            {
                // Parent resolution recurses up the parent chain; an unresolved parent leaves no
                // candidates, so the result is null.
                var parent = FindOccurrence(oi.Parent as OccurrenceInput, org);
                occs = parent != null ?
                                  org.GetSlavedOccs(parent).Where(o => t == null || o.GetType() == t).ToList() :
                                  new List<BaseOccurrence>(0);
            }
            else
                occs = org.GetOrganizerOccurrences(t).ToList();
            
            var found = occs.Where(occ => occ.Name.Match(oi.Name)).ToArray();

            if (found.Length == 0)
                return null;

            // A single name match is returned without checking its ID.
            if (found.Length == 1)
                return found[0];

            // With several name matches, the one whose ID equals the recorded ID wins; for
            // example, if two candidates match and neither has that ID, the first in candidate
            // order is returned.
            return found.FirstOrDefault(occ => occ.ID == oi.ID) ?? found[0];
        }
    };
}
