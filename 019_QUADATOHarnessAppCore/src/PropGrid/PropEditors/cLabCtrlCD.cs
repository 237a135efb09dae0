/*
 * Property-bar base for editing a 2D drawing element's translation as a command. PrepareCommand
 * finds the drawing that owns the changed objects and turns the edited value into a new X/Y
 * translation for each graphic. It gathers that property change, plus the updates of related
 * objects reached through the subclass's relation action, into one undoable command named
 * "Translate".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CableDrawing;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    public abstract class cLabCtrlCD : nLabCtrl, IPropertyBarControlCMDPrepareName
    {
        protected String _propName;

        /// <summary>
        /// Stores the edited property name in _propName before a command is prepared.
        /// </summary>
        public void PreInitalizeCommand(string PropertyName)
        {
            this._propName = PropertyName;
        }

        protected abstract bool TransformMode { get; }
        /// <summary>
        /// Relation action passed to the drawing when it snapshots and invokes the objects related
        /// to each moved graphic.
        /// </summary>
        protected abstract RelationAction RelAction { get; }

        public IUndoable PrepareCommand(IEnumerable<Object> changedobj, IGraphicsControl ctrl)
        {
            CmdOccMultiCmdHandler cmd = null;
            Flex2DDrawing drawing = null;
            // The drawing is taken from the first BaseOccurrence whose parent organizer is a
            // Flex2DDrawing; if none is found, the method returns null.
            foreach (var bOcc in changedobj)
            {
                if (bOcc is BaseOccurrence)
                    drawing = (((BaseOccurrence)bOcc).ParentOrganizer as Flex2DDrawing);
                if (drawing != null)
                    break;
            }
            if (drawing != null)
            {
                List<DynamicCommandItem> dynCmdItms = new List<DynamicCommandItem>();
                foreach (var bOcc in changedobj)
                {
                    OccCGraphBase graph = bOcc as OccCGraphBase;
                    if (graph != null)
                    {
                        Dictionary<string, ChangedItem> ch = new Dictionary<string, ChangedItem>();
                        // The editor's value is converted against the graphic's translation
                        // holder; entries 0 and 1 become the new X and Y, and Z is fixed at 0, so
                        // 10 and 5 give (10, 5, 0).
                        ValueHolderList prevValueHolderList = (ValueHolderList)base.PrepareValueForSetToObj(graph.Translation_VH);
                        // The old value is the current Translation; the placeholder new value is
                        // replaced on the next line.
                        ch.Add(graph.ID + "T", new ChangedItem(graph, "Translation", graph.Translation, new Vector3()));
                        ch[graph.ID + "T"].NewValue = new Vector3((float)prevValueHolderList[0].NumVal, (float)prevValueHolderList[1].NumVal, 0);

                        // The snapshot is forced before related objects are invoked with the same
                        // change list.
                        drawing.ForceInternalSnapshotBuilding(graph, graph.ID, RelAction, ch.Values.ToList());
                        dynCmdItms.Add(new DynamicCommandItem(graph, DynamicCommands.CmdPropertyChange, ch.Values.ToList()));
                        dynCmdItms.AddRange(CmdC2DBaseTransform.FilterDynamicCmdList(drawing,
                            drawing.InvokeRelatedObjectsOcc(graph, graph.ID, RelAction, ch.Values.ToList(), true),
                            new List<Graphics.Renderables.Common.IRenderable>() { graph.GetRenderable() }));
                    }

                }
                // All collected items, after final filtering, become the sub-commands of one
                // handler on the drawing.
                cmd = new CmdOccMultiCmdHandler(drawing);
                cmd.CreateCommandsFromRelActionItem(CmdC2DBaseTransform.FilterFinalCommandList(dynCmdItms));
                cmd.UndoName = "Translate";
                cmd.UndoDescription = "Translate";
            }
            return cmd;
        }
    }

    /// <summary>
    /// Concrete editor that moves graphics with the Translation relation action.
    /// </summary>
    public class cLabCtrlCDTranslate : cLabCtrlCD
    {
        protected override bool TransformMode { get { return true; } }
        /// <summary>
        /// Dependents react through the Translation relation action, as to a move in the drawing.
        /// </summary>
        protected override RelationAction RelAction { get { return RelationAction.Translation; } }
    }
}
