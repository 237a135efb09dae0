/*
 * Moves a composed unit's pivot to the centre of its contents by gathering the bounding boxes of
 * its graphical suboccurrences and accessories and setting the unit's translation to the centre of
 * their combined box. The translation in force before the move is kept for Undo, and Redo
 * recomputes the box from scratch.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Linq;
using static QUADATO.Harness.Common.Extensions.EnumerableExtension;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DCenterPivot : BasePointCmdOcc
    {
        private OccComposedUnit _masterOcc;
        /// <summary>
        /// Holds the translation read at the start of each MovePivotToCenter run, Redo included;
        /// Undo writes it back.
        /// </summary>
        private Point3 _origCenter;

        public CmdD3DCenterPivot(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            _repeatable = false;
        }

        public CmdD3DCenterPivot(FlexBaseOrganizer organizer, OccComposedUnit masterOcc) : this(organizer)
        {
            _masterOcc = masterOcc;
        }

        public override void Execute()
        {
            // A command built through the single-argument constructor has no unit to act on, so it
            // breaks instead of running.
            if (_masterOcc == null)
            {
                Break();
                return;
            }
            base.Execute();
            MovePivotToCenter();
            Finish();
        }

        private void MovePivotToCenter()
        {
            Box bb = Box.Invalid;
            _origCenter = (Point3)_masterOcc.Translation;
            // Distinct stops an occurrence that is both a suboccurrence and an accessory from
            // being counted twice; Cast expects every item to be a BaseGraphOccWsp.
            foreach (var occ in _masterOcc.GetAllGraphicalSuborderedObjects().Concat(_masterOcc.GetGraphicalAccessories()).Distinct().Cast<BaseGraphOccWsp>())
            {
                IRenderable renderable = occ.GetRenderable();
                if (renderable != null)
                {
                    if (renderable.BoundingBox.IsValid())
                    {
                        bb.Add(renderable.BoundingBox);
                    }
                    else if (occ is IOccGroupMaster grMaster)
                    {
                        grMaster.GetAllGraphicalSuborderedObjects()
                            .OfType<BaseGraphOccWsp>()
                            .ForEach(subOcc =>
                        {
                            IRenderable subRenderable = subOcc.GetRenderable();
                            if (subRenderable != null)
                            {
                                bb.Add(subRenderable.BoundingBox);
                            }
                        });
                    }
                }
            }

            if (bb.Center.IsValid())
            {
                // The unit is already centred, so nothing changes and the command finishes without
                // a history entry.
                if (bb.Center.Equals((Point3)_masterOcc.Translation))
                {
                    AddToHistoryList = false;
                    Finish();
                    return;
                }
                _masterOcc.Translation = (Vector3)bb.Center;
            }
        }

        public override object Clone()
        {
            return new CmdD3DCenterPivot(_organizer);
        }

        public override void Redo()
        {
            base.Redo();
            MovePivotToCenter();
        }

        public override void Undo()
        {
            base.Undo();
            _masterOcc.Translation = (Vector3)_origCenter;
        }
    }
}
