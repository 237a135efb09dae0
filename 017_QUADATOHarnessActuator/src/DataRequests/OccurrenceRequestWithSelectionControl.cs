/*
 * Asks for occurrences through two operators at once: a selection user control loaded from a
 * definition, and rectangle selection in the organizer's view. While the request runs, a selection
 * predicate is installed on the organizer's selection and highlight sets in OnRequestBegin and
 * removed in OnRequestEnd, so the two calls must stay paired. Both recorded-input conversions
 * reuse OccurrenceRequest's logic. The user control is given ConvertToInput to turn its chosen
 * occurrences into input.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Operators.InputOperators.Selection;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Graphics.Selection;


#endregion Using directives

namespace QUADATO.Harness.Actuator.DataRequests
{
    internal class OccurrenceRequestWithSelectionControl : BaseWithCameraRequest<BaseOccurrence[]>, IDataRequestConvertor
    {
        private readonly FlexBaseOrganizer _org;
        private readonly Func<SelectionDefinition> _getDefinition;
        private readonly Predicate<BaseOccurrence> _canSelect;

        public OccurrenceRequestWithSelectionControl(IRecordableCommand requestor, string name, DataRequest<BaseOccurrence[]>.InputHandler callback,
            FlexBaseOrganizer org, Func<SelectionDefinition> defFunction, DataRequest<BaseOccurrence[]>.InputHandler immediateCallback = null, 
            Predicate<BaseOccurrence> canSelect = null) :
                base(requestor, name, callback, immediateCallback)
        {
            _org = org;
            _getDefinition = defFunction;
            // An accept-all default keeps the predicate non-null, so it is installed whenever an
            // organizer exists.
            _canSelect = canSelect ?? (occ => true);
        }

        public override void OnRequestBegin()
        {
            if (_canSelect != null && _org != null)
            {
                // These calls are matched by the PopSettings calls in OnRequestEnd, and the base
                // begin runs only after the predicate is in place.
                _org.SelectSet.UseCustomMethod(_canSelect);
                _org.HighlightSet.UseCustomMethod(_canSelect);
            }

            base.OnRequestBegin();
        }


        public override void OnRequestEnd()
        {
            // The sets are popped only when OnRequestBegin pushed, which needs an organizer.
            if (_canSelect != null && _org != null)
            {
                _org.SelectSet.PopSettings();
                _org.HighlightSet.PopSettings();
            }

            base.OnRequestEnd();
        }
        
        
        /// <summary>
        /// Because this is an iterator, none of the setup below runs until the caller starts
        /// enumerating the operators.
        /// </summary>
        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // The selector control and its icon provider come from the IoC container, with the
            // icon provider keyed by the organizer.
            var ctrl = SimpleIoCContainer.GetInstance<ICableUnitSelector>();
            ctrl.SetupIcons(SimpleIoCContainer.GetInstance<IconProvider>(FlexBaseOrganizer.GetTreeviewIoCKey(_org)));
            // The definition is fetched each time the operators are enumerated, so it reflects the
            // state at that moment.
            var def = _getDefinition();

            // The previous selection is cleared and the view redrawn so the request starts empty;
            // without an organizer this step is skipped.
            if (_org != null)
            {
                _org.SelectSet.Clear();
                _org.CurrentView.Render();
            }

            ctrl.LoadControl(def);

            // The selector is cast to a WinForms Control, so the registered implementation must
            // derive from Control or this cast throws.
            yield return new OpInputUserControl(Requestor, (Control)ctrl, true, ConvertToInput);

            yield return new OpInputSelectRectOcc(Requestor, _org, true)
                                             { HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift, IsOrbitEnabled = IsOrbitEnabled};
        }


        public object ConvertToObject(Input input)
        {
            return OccurrenceRequest.ConvertToObject(input, _org);
        }


        /// <summary>
        /// Data that is not a sequence of occurrences yields null input.
        /// </summary>
        public Input ConvertToInput(object data)
        {
            var occ = data as IEnumerable<BaseOccurrence>;
            if (occ == null)
                return null;

            return RecordableCommandsUtil.GetOccsInput(occ);
        }
    };
}
