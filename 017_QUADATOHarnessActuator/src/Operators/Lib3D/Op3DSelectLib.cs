/*
 * Lets the user choose among hidden renderables through a list dialog made by the view's factory
 * and adds the chosen items to the view's selection.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Operators.Lib3D {
    /// <summary>
    /// 3d Objekte selektieren
    /// </summary>
    public class Op3DSelectLib : Op3DSelectBase {

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="ctr">Graphics Control</param>
        public Op3DSelectLib(IGraphicsControl ctr) : base(ctr) { }

        /// <summary>
        ///  verborgene Renderables selektieren
        /// </summary>
        /// <param name="rndList">Renderable-Liste</param>
        /// <param name="append">Selektion anhaengen ?</param>
        protected override void SelectHidden(IEnumerable<IRenderable> rndList, bool append) {
            // The dialog receives the candidate renderables together with the selection set's
            // CanSelect as a filter.
            IfrmSelectEntity<IRenderable> listUI = _View.UserControlFactory_Create<IfrmSelectEntity<IRenderable>>(
                   QUADATO.Harness.Core.UIFactory.UIObject.frm_Library_SelectRenderable, _View, rndList, new Func<IRenderable, bool>(_View.SelectSet.CanSelect));

            // If the factory returns no dialog, the current selection is left unchanged.
            if (listUI == null)
                return;

            // The selection is cleared only when not appending, and before the dialog's result is
            // added.
            if (!append)
                _View.SelectSet.Clear();

            _View.SelectSet.Add(listUI.Run());
        }
    }
}
