/*
 * Specialises the selection input for occurrences and records them through the occurrence input
 * converter. The diagnostic variant expands each picked occurrence into related occurrences using
 * a type-keyed function table from ArgsDiag. When an occurrence yields more than one related
 * candidate, a selection dialog resolved per organizer lets the user pick among them before the
 * result is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Selection
{
    public class OpInputSelectOcc : OpInputSelectBase<BaseOccurrence>
    {
        protected FlexBaseOrganizer _org;
        public OpInputSelectOcc(ICommand requestor, FlexBaseOrganizer org, BaseSelectWithPredicateRequest<BaseOccurrence>.Args args)
            : base(requestor, org.CurrentView, args)
        {
            _org = org;
        }
        protected override Input ToInput(IEnumerable<BaseOccurrence> selected)
        {
            return RecordableCommandsUtil.GetOccsInput(selected);   
        }


    }

    public class OpInputSelectOccWithDiag : OpInputSelectOcc
    {
        public OpInputSelectOccWithDiag(ICommand requestor, FlexBaseOrganizer org, BaseSelectWithPredicateRequest<BaseOccurrence>.Args args)
            : base(requestor, org, args)
        {
        }

        private BaseSelectWithPredicateRequest<BaseOccurrence>.ArgsDiag Args
        {
            // Null when the request was not built with ArgsDiag, which turns the expansion off and
            // emits each item unchanged.
            get { return _args as BaseSelectWithPredicateRequest<BaseOccurrence>.ArgsDiag; }
        }

        private Func<BaseOccurrence, IEnumerable<BaseOccurrence>> GetRelatedOccFunc(BaseOccurrence bo)
        {
            if (Args == null)
                return null;
            // Takes the first key type that bo is an instance of. When both a base and a derived
            // type are listed, the dictionary's enumeration order decides which function is used.
            return
                Args.RelatedObject.Keys
                    .Where(t => t.IsInstanceOfType(bo))
                    .Select(t => Args.RelatedObject[t])
                    .FirstOrDefault();
        }

        protected override void OnObjectsSelected(BaseOccurrence[] items)
        {
            List<BaseOccurrence> toEmit = new List<BaseOccurrence>();
            var frm = SimpleIoCContainer.GetInstance<IfrmSelectEntity<BaseOccurrence>>(_org.ID);
            if (frm == null)
            {
                // Without a registered dialog the items are confirmed unchanged, with no expansion
                // at all.
                base.OnObjectsSelected(items);
                return;
            }
            foreach (BaseOccurrence bo in items)
            {
                var func = GetRelatedOccFunc(bo);
                if (func == null)
                {
                    toEmit.Add(bo);
                    continue;
                }
                var toSelect = func(bo).ToList();
                if (toSelect.Count > 1)
                {
                    frm.Entities = toSelect;
                    toEmit.AddRange(frm.Run());
                    continue;
                }
                // Zero or one related occurrence is taken without asking; with zero, the picked
                // occurrence itself is dropped from the result.
                toEmit.AddRange(toSelect);
            }
            base.OnObjectsSelected(toEmit.ToArray());
        }
    } 

}
