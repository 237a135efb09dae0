/*
 * Removes surface protection from bundles. Bundles come from the preselection (AfterSSTest) or
 * from an OpD3DSelect operator filtered by TestOcc. Each bundle's protection is captured in _surf
 * at the same index the bundle has in _occurrences, before anything is removed. Redo detaches each
 * pair, refreshes the tree and routing, and then removes from the organizer any protection left
 * with no parent bundle. Dispose frees such orphaned protections unless the command was undone,
 * and Break undoes the command.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib.Styling;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Designer {
	/// <summary>
	/// Removes the surface protection from the selected bundles.
	/// </summary>
	public class CmdD3DRemoveSurfaceProt : CmdD3DPlaceBase_Deprecated<OccBundle> {

        #region ATTRIBUTES
        /// <summary>
        /// Entry i is the protection of bundle i in _occurrences, because Redo pairs them by index.
        /// The same protection appears more than once when several selected bundles share it.
        /// </summary>
        List<OccSurfaceProtectionBase> _surf;
        List<FlexColor> _colors;
        #endregion
        public CmdD3DRemoveSurfaceProt(FlexBaseOrganizer org)
            : base(org) {
            _colors = new List<FlexColor>();
            _surf = new List<OccSurfaceProtectionBase>();
        }


        /// <summary>
        /// Captures the protections of the preselected bundles in bundle order.
        /// </summary>
        protected override void AfterSSTest() {
            foreach (OccBundle b in _occurrences) {
                _surf.Add(b.SurfaceProtection);
            }
        }
        /// <summary>
        /// Accepts only bundles that currently carry a protection; the selection operator uses this
        /// as its filter.
        /// </summary>
        protected override bool TestOcc(BaseOccurrence occ) {
            return (occ as OccBundle != null && (occ as OccBundle).SurfaceProtection != null);
        }

        protected override void CreateOperator() {
            _oper = new OpD3DSelect<OccBundle>(_organizer, TestOcc, true);
        }

        /// <summary>
        /// Picked bundles are appended and their protections captured in the same order. The
        /// selection is then cleared before the base finishes the operator.
        /// </summary>
        protected override void OnOperatorFinish() {
            _occurrences.AddRange(_oper.Items);

            foreach (OccBundle b in _occurrences) {
                _surf.Add(b.SurfaceProtection);
            }
            _organizer.SelectSet.Clear();

            _graphicsControl.Render();

            base.OnOperatorFinish();
        }
        

        /// <summary>
        /// The index i walks _occurrences and _surf together, so bundle i is detached from the
        /// protection recorded for it.
        /// </summary>
        public override void Redo() {
            base.Redo();
            _organizer.SelectSet.Clear();
            int i = 0;
            foreach (OccBundle b in _occurrences) {
                _organizer.RemoveOccRelations(b, _surf[i]);
                _organizer.ReloadOccInTreeview(b, HandleTreeviewUpdate);
                CmdD3DRouteBase.UpdateBundle(b);
                i++;
            }
            // A protection is removed from the organizer only when it has no parent bundle left.
            // For example, if a protection covers bundles A and B and only A was selected, it
            // stays.
            _surf.Where(sp => sp.GetParentBundles().IsEmpty()).ForEach(sp => _organizer.RemoveOccurrence(sp));
            _graphicsControl.Render();
        }

        public override object Clone() {
			return new CmdD3DRemoveSurfaceProt(_organizer);
		}
        /// <summary>
        /// If the removal still stands, protections with no parent bundle are disposed; after an
        /// undo they are kept because bundles own them again.
        /// </summary>
        public override void Dispose() {
            if (!_unDone) {
                foreach (var s in _surf) {
                    if (s.GetParentBundles().IsEmpty()) {
                        s.Dispose();
                    }
                }
            }
            base.Dispose();
        }

        /// <summary>
        /// Break reverts any removal before the base ends the command.
        /// </summary>
        public override void Break() {
			Undo();
			base.Break();
		}

		/// <summary>
		/// The prompt joins the localized selection text and the right-mouse-button hint with a
		/// space.
		/// </summary>
		protected override void UpdateDescription() {
      SetDescription(LRS["Commands", "csdSurface_to_replace", "csdSurface_to_replace"]+" "+LRS["Commands", "RMB_accepts", "RMB_accepts"]);
        }

    }
}
