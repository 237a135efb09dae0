/*
 * Removes objects from a cable drawing by reusing the harness removal command unchanged, and
 * overrides only the undo name, the description key and the type that Clone creates.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DRemoveFromCableUnit : CmdN2DRemoveHarness
    {
        ///	<summary>
        ///	UndoName and description for undo/redo operation.
        ///	</summary>
        public override string UndoName { get => "RemoveObjectCableUnit"; set{} }

        public CmdC2DRemoveFromCableUnit(FlexCableDrawing drawing) : base(drawing)
        {
            
        }
        public CmdC2DRemoveFromCableUnit(FlexCableDrawing cableDrawing, System.Collections.Generic.List<IDrawingFreeObject> freeObjectsToRemove) : base(cableDrawing, freeObjectsToRemove)
        {
        }

        /// <summary>
        /// The clone gets only the drawing; the list of free objects to remove is not passed on.
        /// </summary>
        public override object Clone()
        {
            return new CmdC2DRemoveFromCableUnit(_drawing as FlexCableDrawing);
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdRemoveCableUnit";
        }
    }
}
