/*
 * Requests one occurrence paired with a dimension point type in a cable drawing. A selection
 * operator in the drawing's current view does the picking, using arguments built by CreateArgs.
 * Recorded input is resolved against the drawing through OccurrenceRequest's occurrence lookup,
 * then paired with a point type when the input carries one.
 */
#region Using directives

using System;
using System.Collections.Generic;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Operators.InputOperators.Selection;

using QUADATO.Harness.Graphics.Interfaces;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{

    public class OccurrenceWithDimensionPointTypeRequest : BaseSelectRequest<OccurrenceWithDimensionPointType>
    {
        private readonly FlexCableDrawing _cDrawing;

        public OccurrenceWithDimensionPointTypeRequest(IRecordableCommand requestor, string name, DataRequest<OccurrenceWithDimensionPointType[]>.InputHandler callback,
                    ArgsOccurrenceWithDimensionPoint selectArgs, FlexCableDrawing cDrawing, DataRequest<OccurrenceWithDimensionPointType[]>.InputHandler immediateCallback = null)
            : base(requestor, name, callback, selectArgs, immediateCallback)
        {
            _cDrawing = cDrawing;
        }

        /// <summary>
        /// Selection arguments holding the view plus the select and highlight predicates;
        /// CreateArgs defaults the highlight predicate to the select predicate.
        /// </summary>
        public class ArgsOccurrenceWithDimensionPoint : ArgsBase
        {
            public IGraphicsControl GraphicControl { get; set; }

            public Predicate<BaseOccurrence> CanSelect;
            public Predicate<BaseOccurrence> CanHighlight;
        }



        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // If the stored arguments are of another type, the operator receives null arguments.
            yield return new OpSelectOccurrenceWithDimensioningType(_cDrawing, Requestor, _cDrawing.CurrentView, _selArgs as ArgsOccurrenceWithDimensionPoint);
        }


        /// <summary>
        /// Only one value is recorded: data is wrapped in a one-element array, and the element is
        /// null if data is not an OccurrenceWithDimensionPointType.
        /// </summary>
        public override Input ConvertToInput(object data)
        {
            return RecordableCommandsUtil.GetOccsWithDimensioningPointTypeInput(new[] { data as OccurrenceWithDimensionPointType });
        }


        public override object ConvertToObject(Input input)
        {
            var occs = OccurrenceRequest.ConvertToObject(input, _cDrawing);
            // Failed resolution still returns a one-element array holding a null occurrence with
            // point type 0, so the result is never empty.
            if (occs == null || occs.Length == 0)
                return new[] { new OccurrenceWithDimensionPointType(null, 0) };

            // Only the first resolved occurrence is used; for example, input resolving to three
            // occurrences gives one pair built from the first.
            var occDpt = input as OccurrenceWithDimensionPointTypeInput;
            if (occDpt != null)
                return new[] { new OccurrenceWithDimensionPointType(occs[0], (DimensionPointType)occDpt.DimensionPointType) };

            // Plain occurrence input without a point type falls back to point type 0.
            return new[] { new OccurrenceWithDimensionPointType(occs[0], 0) };
        }


        /// <summary>
        /// Unlike OccurrenceRequest.CreateArgs, these arguments get no selection or highlight sets,
        /// and AllowPreselectEmpty is always set.
        /// </summary>
        public static ArgsOccurrenceWithDimensionPoint CreateArgs(FlexBaseOrganizer organizer, bool multiSelect = true, bool empty = false,
                                           Predicate<BaseOccurrence> canSelect = null, Predicate<BaseOccurrence> canHighlight = null)
        {
            return new ArgsOccurrenceWithDimensionPoint { GraphicControl = organizer.CurrentView, AllowEmpty = empty, AllowMultiselect = multiSelect, AllowPreselectEmpty = true, CanSelect = canSelect,
                                             CanHighlight = canHighlight ?? canSelect
            };
        }
    };
}
