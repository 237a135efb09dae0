/*
 * Brings a support pattern's grouped occurrences into line with the pattern's current grid counts,
 * spacing and settings, as one multi-command. CreateOccurrences queues every step before the base
 * class executes the batch. It trims surplus children or clones the first child to fill the grid,
 * then queues renames. Next it detaches and re-attaches every child with a pattern index, moves
 * and optionally rotates each one, and links new children to complex entities. If the pattern sits
 * in a terminal strip, it also steps terminal properties. All helpers walk the grid in the same x,
 * then y, then z order, so list position, name, placement and index line up.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Import;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Designer
{ 
    public class CmdD3DPatternUpdateDynamic : CmdOccMultiCmdHandler
    {
        /// <summary>
        /// Clones that CreateOccurrences has already executed; later steps need their occurrences
        /// to exist before the batch runs.
        /// </summary>
        private readonly List<BaseOccurrence> _createdChildren = new List<BaseOccurrence>();
        /// <summary>
        /// The pattern is re-read through this delegate in each helper rather than cached.
        /// </summary>
        private Func<OccSupportPattern> _getPatternFunc;

        public CmdD3DPatternUpdateDynamic(FlexBaseOrganizer org, Func<OccSupportPattern> getPatternFunc) : 
            base(org, false, true, false)
        {
            _getPatternFunc = getPatternFunc;
            // Tree view refreshes are toggled manually around the queued work.
            HandleTreeviewUpdate = true;
        }
        
        public override void Execute()
        {
            // The command list has to be filled before base execution, otherwise the base has
            // nothing to run.
            CreateOccurrences();
            base.Execute();
        }

        protected override bool ExecuteCommand(IUndoable cmd)
        {
            // Commands that already finished successfully, such as the clones run eagerly in
            // CreateOccurrences, are not executed a second time and count as successes.
            if(cmd.Status != CommandStatus.FINISHED_SUCCESSFUL)
            {
                return base.ExecuteCommand(cmd);
            }
            return cmd.Status != CommandStatus.FINISHED_UNSUCCESSFUL;
        }

        public void CreateOccurrences()
        {
            var designer = _organizer as FlexDesigner;
            var pattern = _getPatternFunc();

            List<BaseOccurrence> children = pattern.GroupedOccurrences().ToList();
            // The first grouped occurrence is the template for any clones; a pattern with no
            // children produces no commands.
            BaseOccurrence patternedOcc = children.FirstOrDefault();

            if (patternedOcc == null)
                return;

            DisableTreeViewUpdate();

            // This is the product of the signed counts, while the traversal uses absolute counts.
            // For example, 3 x 2 x 1 gives 6.
            int cntNew = pattern.CountX * pattern.CountY * pattern.CountZ;

            if (children.Count != cntNew)
            {
                if (cntNew < children.Count) // delete some
                {
                    // With 8 children and a target of 6, children[6] and children[7] are first
                    // detached from the pattern and then deleted.
                    for (int i = cntNew; i < children.Count; i++)
                    {
                        AddCommand(new CmdOccRelDelDynamic(designer, pattern, children[i], RelationType.SLAVE), true);
                        AddCommand(new CmdDeleteOcc(_organizer, children[i]), true);
                    }
                    // Trimming the list keeps the later steps from touching deleted occurrences.
                    children.RemoveRange(cntNew, children.Count - cntNew);
                }
                else // create new
                {
                    PatternTraversal((x, y, z, idx) =>
                    {
                        // Grid positions beyond the existing children get clones. For example, 4
                        // children and a 2 x 3 x 1 grid clone at idx 4 and 5.
                        if (idx >= children.Count)
                        {
                            var cmdCreate = new CmdOccCloneILibPartDynamic(designer, patternedOcc as ILibraryPart);
                            // The clone runs immediately so that its Occurrence can be named,
                            // placed and related by the steps that follow.
                            cmdCreate.Execute();
                            _createdChildren.Add(cmdCreate.Occurrence);
                            AddCommand(cmdCreate, true);
                        }
                        else
                        {
                            EnableTreeViewUpdate(); // to update treeview after execution
                        }
                    });
                }
            }
            // Naming relies on the children and clones together covering every grid position.
            GenerateNames();

            // unrelate strs from pattern occ
            foreach (var child in children)
                AddCommand(new CmdOccRelDelDynamic(designer, pattern, child, RelationType.SLAVE), true);

            // Transformations are queued after every child has been detached, and before any child
            // is re-attached.
            SetTransformations();

            // connect new strs to pattern occ and set the right Pattern index
            int idx = 1;
            // Existing children come first, then clones, so indexes run 1..n in grid order. For
            // example, six occurrences get indexes 1 to 6.
            foreach (var child in children.Union(_createdChildren))
            {
                var cmdRelAdd = new CmdOccRelAddDynamic(designer, pattern, child, RelationType.SLAVE, RelationActionDefaults.PatternedOcc, index: idx++);
                AddCommand(cmdRelAdd, true);
            }

            // Each complex entity of the pattern gets a HaveNets relation to each new child, so 2
            // entities and 3 clones produce 6 commands.
            pattern.GetComplexEntities().SelectMany(ce =>
            {
                return _createdChildren.Select(ch =>
                {
                    return new CmdOccRelAddDynamic(designer, ce, RelationFactory.CreateRelation(RelationType.HaveNets, ch));
                });
            }).ForEach(c =>
            {
                AddCommand(c, true);
            });

            var strip = pattern.GetParentTerminalStrip();
            if (strip != null)
            {
                var increment = 0;
                var levelIncrement = 0;
                // Terminal properties are stepped per new connector by an increment that counts 0,
                // 1, 2 and so on; level designations step by the levels of the connectors before.
                _createdChildren.Cast<OccConnector>().EmptyIfNull().ForEach(occ =>
                {
                    // Each connector's terminal property changes are wrapped in a separate
                    // multi-command handler.
                    var cmd = new CmdOccMultiCmdHandler(_organizer, false, false, false);
                    cmd.CreateCommandsFromRelActionItem(strip.CreateChangeTerminalPropertiesCmds(occ, increment++, levelIncrement));
                    // The count of distinct pin levels is added after this connector's commands
                    // are built. For example, pins on levels A and B make the next connector start
                    // at a level increment of 2.
                    levelIncrement += occ.Pins.GroupBy(p => p.PinInfo.Level).Count();
                    AddCommand(cmd, true);
                });
            }

            // The tree view is re-enabled once all commands are queued.
            EnableTreeViewUpdate();
        }

        protected override void OnAfterExecute(CommandBaseEventArgs e)
        {
            // Selection listeners are notified with a null argument after execution.
            _organizer.SelectSet.OnSelectionChanged(null);
            base.OnAfterExecute(e);
        }

        private IEnumerable<BaseGraphOccWsp> GetMovableOcc(BaseOccurrence occ)
        {
            // For an assembly, its graphical sub-objects are candidates for movement; otherwise
            // the occurrence is wrapped as a single-item sequence. SetTransformations moves only
            // the first candidate.
            if (occ is BaseAssemblyOcc asmOcc)
                return asmOcc.GetAllGraphicalSuborderedObjects().OfType<BaseGraphOccWsp>();
            else
                return (occ as BaseGraphOccWsp).Enumerate();
        }

        private void GetTranslation(BaseOccurrence occ, out Vector3 transl, out Vector3 diff)
        {
            // The diff output is zero on every path.
            diff = Vector3.Zero;

            if (occ is BaseAssemblyOcc asmOcc)
            {
                // Assemblies report their translation through a method; other graphical
                // occurrences use a property, and anything else yields zero.
                transl = asmOcc.Translation();
                return;
            }
            else
            {
                var bgOcc = occ as BaseGraphOccWsp;

                transl = bgOcc != null ? bgOcc.Translation : Vector3.Zero;
            }
        }

        private Vector3 GetRotation(BaseOccurrence occ)
        {
            if (occ is BaseAssemblyOcc asmOcc)
            {
                // As with translation, assemblies use a method, graphical occurrences a property,
                // and anything else falls back to zero rotation.
                return asmOcc.Rotation();
            }
            else
            {
                var bgOcc = occ as BaseGraphOccWsp;
                if (bgOcc != null)
                    return bgOcc.Rotation;

                return Vector3.Zero;
            }
        }

        private void SetTransformations()
        {
            var pattern = _getPatternFunc();
            var children = pattern.GroupedOccurrences().Union(_createdChildren.OfType<BaseOccurrence>()).ToList();

            // This is the pattern's own rotation, applied to each child's absolute rotation below.
            var patternOccBaseMatrix = Matrix4.FromRotation(pattern.Rotation);

            Vector3 patternOccScale = pattern.Scale;

            // Rotation commands are queued only when the pattern settings carry a non-zero
            // rotation; translation commands are always queued.
            bool applyPatternedRotation = pattern.PatternSettings.Rotation != Vector3.Zero; // in this case we need to recompute patterned rotation


            bool applyPatternedScale = false; // pattern scaling is currently not working, so we keep track of this to not do any redundant transformations...
            // This index walks the children list in the same x, y, z order as PatternTraversal, so
            // children[idx] matches the grid cell it was named for.
            int handledChildren = 0;
            for (int x = 0; x < Math.Abs(pattern.CountX); x++)
            {
                for (int y = 0; y < Math.Abs(pattern.CountY); y++)
                {
                    for (int z = 0; z < Math.Abs(pattern.CountZ); z++)
                    {
                        var tmp = GetMovableOcc(children[handledChildren]).FirstOrDefault();
                        if (tmp == null)
                        {
                            RedPillMod.ShowMessage("alex.tester", "Non-moveable occurrence while patterning detected!");
                            continue;
                        }
                        var occRotMat = Matrix4.FromRotation(GetRotation(children[handledChildren]));

                        // The sign of each count sets the direction. For example, CountX = -3 with
                        // DistanceX 10 gives x offsets 0, -10 and -20. Odd y rows are shifted in x
                        // by OddRowOffset.
                        var patternedOccMatrix = occRotMat * Matrix4.FromTranslation(new Vector3(
                                x * pattern.DistanceX.SIValue * Math.Sign(pattern.CountX) + (y % 2 == 1 ? pattern.OddRowOffset.SIValue : 0), 
                                y * pattern.DistanceY.SIValue * Math.Sign(pattern.CountY), 
                                z * pattern.DistanceZ.SIValue * Math.Sign(pattern.CountZ)));

                        // The pattern rotation is applied about the pattern's own translation:
                        // move to the origin, rotate, and move back.
                        var patternMatrix = Matrix4.FromTranslation(pattern.Translation) *
                                                Matrix4.FromRotation(pattern.PatternSettings.Rotation) * 
                                                Matrix4.FromTranslation(-pattern.Translation);

                        // The absolute position is the grid offset, rotated by the pattern
                        // setting, added to the pattern's translation.
                        Vector3 absTransl = (pattern.Translation + Matrix4.FromRotation(pattern.PatternSettings.Rotation) * patternedOccMatrix.Translation);

                        // The absolute rotation is taken from the rotation part of the combined
                        // pattern, offset and base-rotation matrices.
                        Vector3 absRot = (patternMatrix * (Matrix4.FromTranslation(tmp.Translation + patternedOccMatrix.Translation) * patternOccBaseMatrix)).Rotation;

                        AddCommand(new CmdD3DTransform(_organizer, tmp, absTransl, TransformTypeDesigner.Translation), true);

                        if (applyPatternedRotation)
                            AddCommand(new CmdD3DTransform(_organizer, tmp, absRot, TransformTypeDesigner.Rotation), true);

                        if (applyPatternedScale)
                            AddCommand(new CmdD3DTransform(_organizer, tmp, patternOccScale, TransformTypeDesigner.Scale), true);

                        handledChildren++;
                    }
                }
            }
        }

        private void GenerateNames()
        {
            var pattern = _getPatternFunc();
            var children = pattern.GroupedOccurrences().Union(_createdChildren.OfType<BaseOccurrence>()).ToList();

            PatternTraversal((x, y, z, idx) =>
            {
                var bo = children[idx];
                // The name is built from the grid cell, the pattern's start index, its prefix and
                // its settings, and is applied through a property change.
                var name = Cmd3DPattern.GenerateName(x, y, z, pattern.StartIndex, pattern.Prefix, pattern.PatternSettings);
                AddCommand(new CmdPropertyChange(pattern.Designer.CurrentView)
                {
                    ChangedItems = { new ChangedItem(bo, nameof(bo.Name), bo.Name, name)}
                }, true);
            });
        }

        /// <summary>
        /// The callback receives x, y, z and a running index from 0 to |CountX|·|CountY|·|CountZ| -
        /// 1. A zero count on any axis means no calls at all.
        /// </summary>
        private void PatternTraversal(Action<int, int, int, int> action)
        {
            var pattern = _getPatternFunc();
            int idx = 0;
            for (int x = 0; x < Math.Abs(pattern.CountX); x++)
            {
                for (int y = 0; y < Math.Abs(pattern.CountY); y++)
                {
                    for (int z = 0; z < Math.Abs(pattern.CountZ); z++)
                    {
                        action(x, y, z, idx);
                        idx++;
                    }
                }
            }
        }

        public override void Dispose()
        {
            // The delegate reference is released before the base class is disposed.
            _getPatternFunc = null;
            base.Dispose();
        }
    }
}
