/*
 * Adds designer selection on top of the generic 3D selection operator, routing through an
 * organizer that subclasses must assign. Hidden renderables are mapped to occurrences and offered
 * in a selection dialog, and mouse points are computed against that organizer and the view.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public abstract class OpD3DSelectBase : Op3DSelectBase
    {
        public OpD3DSelectBase(IGraphicsControl ctr) : base(ctr)
        {
        }

        protected FlexBaseOrganizer _organizer;

        protected override void SelectHidden(IEnumerable<IRenderable> rndList, bool append)
        {
            var occList = _organizer.GetOccurrencesByRndrs(rndList);
            // The dialog gets the organizer, the candidate occurrences and the select set's
            // CanSelect check; if the factory returns null, the selection stays as it was.
            var k = _View.UserControlFactory_Create<IfrmSelectEntity<BaseOccurrence>>(UIObject.frm_Studio_SelectOccurrence,
                new object[]
                {
                    _organizer,
                    occList, new Func<BaseOccurrence, bool>(_organizer.SelectSet.CanSelect)
                });
            if (k != null)
            {
                // Without append the dialog's choice replaces the current selection; with append
                // it is added to it.
                if (!append)
                    _organizer.SelectSet.Clear();
                _organizer.SelectSet.Add(k.Run());
            }
        }

        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            return ComputeMousePosition(E, _organizer, View);
        }
    }
}
