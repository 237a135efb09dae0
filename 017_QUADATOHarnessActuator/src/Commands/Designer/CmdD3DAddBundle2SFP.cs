/*
 * Attaches further bundles to an existing surface protection through an OpD3DSurface operator
 * whose events drive the whole command. Execute looks in the current selection for a bundle that
 * already carries a protection and, if it finds one, starts at stage 1. The operator then reports
 * which protection was chosen (SfpSelected) and each bundle picked (BundleSelected). Every pick is
 * attached at once and recorded in _bundles. When the operator finishes, the command breaks if
 * nothing was picked; otherwise it runs Redo and Finish. Undo and Redo both walk _bundles against
 * the single shared _surf.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Graphics.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer {
    /// <summary>
    /// Command for Attaching other bundles to a sPF
    /// </summary>
    public class CmdD3DAddBundle2SFP : BaseActionCmd {

        #region ATTRIBUTES
        private FlexBaseOrganizer _org;
        private OccSurfaceProtectionBase _surf;
        /// <summary>
        /// Bundles attached during this run, in pick order; Undo and Redo replay exactly this list.
        /// </summary>
        private List<OccBundle> _bundles;
        /// <summary>
        /// Holds one entry per picked bundle, in the same order as _bundles: the bundle's major
        /// color at the moment it was picked.
        /// </summary>
        private List<FlexColor> _colors;
        private OpD3DSurface _op;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor for Designer and wire processing
        /// </summary>
        /// <param name="org"></param>
        public CmdD3DAddBundle2SFP(FlexBaseOrganizer org)
            : base(org.CurrentView, org.CurrentView.Scene) {
            _org = org;
            _bundles = new List<OccBundle>();
            _colors = new List<FlexColor>();
        }
        #endregion

        public override void Execute() {
            base.Execute();
            _op = new OpD3DSurface(_org);

            // bnd ends the loop null unless a selected bundle with a surface protection was found;
            // a bundle without one is reset to null so it is not handed to the operator.
            OccBundle bnd = null;
            foreach (BaseOccurrence o in _org.SelectSet) {
                bnd = o as OccBundle;
                if (bnd != null) {
                    _surf = bnd.SurfaceProtection;
                    if (_surf != null) {
                        break;
                    } else {
                        bnd = null;
                        continue;
                    }
                }
            }
            // With a preselected protection, the command jumps to stage 1 (picking bundles) and
            // refreshes its prompt; otherwise the stage is left as it was.
            if (_surf != null) {
                _stage = 1;
                UpdateDescription();
            }
            // The bundle and protection are passed to the operator even when null; the four
            // handlers are hooked up only after this call.
            _op.SetStep(bnd, _surf);
            _op.OperatorFinished += _op_OperatorFinished;
            _op.BundleSelected += _op_BundleSelected;
            _op.SfpSelected += _op_SfpSelected;
            _op.StageFinished += _op_StageFinished;
        }

        public override void Undo() {
            // If no protection was ever chosen, nothing was attached, so Undo and Redo do nothing.
            if (_surf == null) return;
            base.Undo();
            foreach (OccBundle b in _bundles) {
                // For each recorded bundle, the relation is removed, the tree entry reloaded, the
                // surface rebuilt and the routing refreshed, so the bundle returns to its
                // unprotected state.
                _org.RemoveOccRelations(b, _surf);
                _org.ReloadOccInTreeview(b, HandleTreeviewUpdate);
                b.UpdateSurface(true);
                CmdD3DRouteBase.UpdateBundle(b);
            }
            _graphicsControl.Render();
        }

        public override void Redo() {
            if (_surf == null) return;
            base.Redo();

            // Re-attaches the protection to every recorded bundle and renders once at the end
            // rather than once per bundle.
            foreach (OccBundle b in _bundles) {

                AddSfp(b);
            }
            _graphicsControl.Render();
        }

        /// <summary>
        /// The routing is refreshed after attaching so that the bundle's geometry reflects the new
        /// protection.
        /// </summary>
        private void AddSfp(OccBundle b) {
            b.AddSurfaceProt(_surf);
            CmdD3DRouteBase.UpdateBundle(b);
        }

        /// <summary>
        /// Remembers the protection chosen in the operator; every later bundle pick attaches to
        /// this one.
        /// </summary>
        private void _op_SfpSelected(object sender, EventArgs e) {
            _surf = _op.Surf;
        }

        /// <summary>
        /// Each pick takes effect immediately, so the user sees it. The selection is then cleared
        /// so that the next pick starts from an empty set.
        /// </summary>
        private void _op_BundleSelected(object sender, EventArgs e) {
            _bundles.Add(_op.SelectedBndl);
            _colors.Add(_op.SelectedBndl.Color.Major);
            AddSfp(_op.SelectedBndl);
            _org.SelectSet.Clear();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Detaches three of the handlers and disposes the operator before deciding how to end.
        /// With zero picked bundles the command breaks; otherwise Redo runs before Finish.
        /// </summary>
        private void _op_OperatorFinished(object sender, EventArgs e) {
            _op.OperatorFinished -= _op_OperatorFinished;
            _op.BundleSelected -= _op_BundleSelected;
            _op.SfpSelected -= _op_SfpSelected;
            _op.Dispose();
            _org.SelectSet.Clear();
            _graphicsControl.Render();
            if (_bundles.Count == 0) {
                //nothing edited, revert
                Break();
                return;
            }
            Redo();
            Finish();
        }
        /// <summary>
        /// Keeps the command's stage in step with the operator, which raises StageFinished with the
        /// new stage id.
        /// </summary>
        private void _op_StageFinished(object sender, OpStageEventArgs e) {
            Stage = e.StageID;
        }

        /// <summary>
        /// Key prefix that the base command uses for its localized prompts.
        /// </summary>
        protected override string LrsKeyBase => "csdSurPro";

        /// <summary>
        /// The operator is disposed only while the command itself is not yet disposed.
        /// </summary>
        public override void Dispose() {
            if (!_disposed) {
                _op.Dispose();
                _op = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// This command exposes no extra action controls.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList() {
            return new List<ActionControlBase>();
        }

        /// <summary>
        /// Both undo texts are always empty, and their setters ignore any value.
        /// </summary>
        public override string UndoName {
            get {
                return "";
            }
            set {
            }
        }
        public override string UndoDescription {
            get {
                return "";
            }
            set {
            }
        }

        /// <summary>
        /// Break first reverts the bundles attached so far, then disposes the operator.
        /// </summary>
        public override void Break() {
            if (!_disposed) {
                Undo();
                _op.Dispose();
            }
            base.Break();
        }

        /// <summary>
        /// Suspend and Awake detach and reattach the operator's input, provided one still exists.
        /// </summary>
        public override void Suspend() {
            if (!_disposed) {
                if (_op != null) {
                    _op.Detach();
                }
            }
        }

        public override void Awake() {
            if (!_disposed) {
                if (_op != null) {
                    _op.Attach();
                }
            }
        }
        /// <summary>
        /// The clone shares only the organizer; no picked bundles or chosen protection are carried
        /// over.
        /// </summary>
        public override object Clone() {
            return new CmdD3DAddBundle2SFP(_org);
        }
    }
}
