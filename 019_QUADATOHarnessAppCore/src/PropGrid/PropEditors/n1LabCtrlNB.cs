/*
 * Turns a property-bar edit on 2D drawing occurrences into one undoable command. A control first
 * receives the property name through PreInitalizeCommand. PrepareCommand then finds the
 * Flex2DDrawing that owns the first occurrence and records undo state around a reflection-based
 * write of the new value into each selected object. It also gathers the commands of related
 * objects and packs everything into a CmdPropertyStorage. n1LabCtrlNB does this for ValueHolder
 * properties, letting subclasses choose transform or modify undo data and the RelationAction
 * passed on, while piCheckboxNB repeats the steps for a bool property.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Subclasses only answer TransformMode and RelAction; all command building lives in
    /// PrepareCommand.
    /// </summary>
    public abstract class n1LabCtrlNB : n1LabCtrl, IPropertyBarControlCMDPrepareName
    {
        #region Implementation of IPropertyBarControlCMD
        /// <summary>
        /// Name of the property written by reflection; PreInitalizeCommand must set it before
        /// PrepareCommand runs, because Type.GetProperty throws on a null name.
        /// </summary>
        protected string _propName;

        /// <summary>
        /// True selects the renderable's transform undo lists, false its modify lists.
        /// </summary>
        protected abstract bool TransformMode { get; }
        protected abstract RelationAction RelAction { get; }

        public void PreInitalizeCommand(string PropertyName)
        {
            _propName = PropertyName;
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            // Stays null, and is returned as null, when no BaseOccurrence in the set has a
            // Flex2DDrawing organizer.
            CmdPropertyStorage cmdPropStorage = null;
            Flex2DDrawing curOrg = null;
            // Only the first occurrence that has a Flex2DDrawing organizer is used; every object
            // in the set is then handled against that organizer.
            foreach (object o in changedobj)
            {
                if (o is BaseOccurrence)
                {
                    curOrg = ((BaseOccurrence)o).ParentOrganizer as Flex2DDrawing;
                }
                if (curOrg != null)
                {
                    break;
                }
            }
            if (curOrg != null)
            {
                cmdPropStorage = new CmdPropertyStorage(curOrg.CurrentView, true);
                Dictionary<string, ChangedItem> undoDict = new Dictionary<string, ChangedItem>();
                List<DynamicCommandItem> depCmds = new List<DynamicCommandItem>();
                // Objects that are not IDrawingGraphicalOccurrence, or whose renderable is not a
                // BaseTransform2DVHSyncRenderable, are skipped without any change.
                foreach (object o in changedobj)
                {
                    IDrawingGraphicalOccurrence id = o as IDrawingGraphicalOccurrence;
                    if (id != null)
                    {
                        BaseTransform2DVHSyncRenderable b = id.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (b != null)
                        {
                            // The AddTo call runs before the property is written and the matching
                            // Fill call runs after it, so the undoDict entries are taken on both
                            // sides of the write.
                            if (TransformMode)
                            {
                                b.AddToTransformUndoList(undoDict);
                            }
                            else
                            {                                
                                b.AddToModifyUndoList(undoDict);
                            }
                            // The snapshot is forced before the write, with the same
                            // RelationAction that is later passed to InvokeRelatedObjectsOcc.
                            curOrg.ForceInternalSnapshotBuilding(id, id.ID, RelAction);

                            PropertyInfo pi = o.GetType().GetProperty(_propName);
                            if (pi != null)
                            {
                                // The property must return a ValueHolder, or the cast throws;
                                // PrepareValueForSetToObj gives the value to store, and
                                // Convert.ChangeType fits it to the property type.
                                ValueHolder vh = (ValueHolder)pi.GetValue(o, null);
                                var sets = PrepareValueForSetToObj(vh);
                                pi.SetValue(o, Convert.ChangeType(sets, pi.PropertyType), null);
                            }

                            // Collects the commands for objects related to this one; after the
                            // loop they are all turned into one multi-command.
                            depCmds.AddRange(
                            curOrg.InvokeRelatedObjectsOcc(
                                id,
                                id.ID,
                                RelAction,
                                null));

                            if (TransformMode)
                            {
                                b.FillTransformUndoList(undoDict);
                            }
                            else
                            {
                                b.FillModifyUndoList(undoDict);
                            }
                        }
                    }
                }
                // The dependent commands from every object are attached to the same storage as the
                // property change.
                CmdOccMultiCmdHandler cmdHandler = new CmdOccMultiCmdHandler(curOrg,false,false,false);
                cmdHandler.CreateCommandsFromRelActionItem(depCmds);
                cmdPropStorage.SetMultiCommand(cmdHandler);

                string name = "";
                // undoDict is keyed by string, so each key appears once in the description; items
                // for renderables A and B with properties X and Y give "A(X): B(Y): ".
                foreach (ChangedItem ch in undoDict.Values)
                {
                    name += ((((BaseTransform2DVHSyncRenderable)ch.ParentObject).Name + "(" + ch.PropertyName + "): "));
                }
                // UndoName takes the control's Name, and the per-item text goes to
                // UndoDescription.
                cmdPropStorage.UndoName = this.Name;
                cmdPropStorage.UndoDescription = name;
                cmdPropStorage.AddChangedItems(undoDict.Values);
            }
            return cmdPropStorage;
        }
        #endregion
    }

    /// <summary>
    /// Subclasses differ only in the pair they return: rotation and scale use transform undo data
    /// with RelationAction.Scale, and modify uses modify data with RelationAction.Update.
    /// </summary>
    public class n1LabCtrlNBRotation : n1LabCtrlNB
    {
        protected override bool TransformMode
        {
            get { return true; }
        }

        protected override RelationAction RelAction
        {
            get { return RelationAction.Scale; }
        }
    }

    public class n1LabCtrlNBScale : n1LabCtrlNB
    {
        protected override bool TransformMode
        {
            get { return true; }
        }

        protected override RelationAction RelAction
        {
            get { return RelationAction.Scale; }
        }
    }

    public class n1LabCtrlNBModify : n1LabCtrlNB
    {
        protected override bool TransformMode
        {
            get { return false; }
        }

        protected override RelationAction RelAction
        {
            get { return RelationAction.Update; }
        }
    }

    /// <summary>
    /// Same command building as n1LabCtrlNB, for a bool property, always with modify undo data and
    /// RelationAction.Update.
    /// </summary>
    public class piCheckboxNB : PICheckBox, IPropertyBarControlCMDPrepareName
    {
        #region Implementation of IPropertyBarControlCMD
        private string _propName;
        
        public void PreInitalizeCommand(string PropertyName)
        {
            _propName = PropertyName;
        }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            CmdPropertyStorage cmdPropStorage = null;
            Flex2DDrawing curOrg = null;
            foreach (object o in changedobj)
            {
                if (o is BaseOccurrence)
                {
                    curOrg = ((BaseOccurrence)o).ParentOrganizer as Flex2DDrawing;
                }
                if (curOrg != null)
                {
                    break;
                }
            }
            if (curOrg != null)
            {
                cmdPropStorage = new CmdPropertyStorage(curOrg.CurrentView, true);
                Dictionary<string, ChangedItem> undoDict = new Dictionary<string, ChangedItem>();
                List<DynamicCommandItem> depCmds = new List<DynamicCommandItem>();
                foreach (object o in changedobj)
                {
                    IDrawingGraphicalOccurrence id = o as IDrawingGraphicalOccurrence;
                    if (id != null)
                    {
                        BaseTransform2DVHSyncRenderable b = id.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (b != null)
                        {
                            b.AddToModifyUndoList(undoDict);
                            curOrg.ForceInternalSnapshotBuilding(id, id.ID, RelationAction.Update);

                            PropertyInfo pi = o.GetType().GetProperty(_propName);
                            if (pi != null)
                            {
                                // The property must be bool, because the unboxing cast throws for
                                // any other type.
                                bool vh = (bool)pi.GetValue(o, null);
                                var sets = PrepareValueForSetToObj(vh);
                                pi.SetValue(o, Convert.ChangeType(sets, pi.PropertyType), null);
                            }

                            depCmds.AddRange(
                            curOrg.InvokeRelatedObjectsOcc(
                                id,
                                id.ID,
                                RelationAction.Update,
                                null));

                            // This Fill call pairs with AddToModifyUndoList before the write, so
                            // the undo data covers the change.
                            b.FillModifyUndoList(undoDict);
                        }
                    }
                }
                CmdOccMultiCmdHandler cmdHandler = new CmdOccMultiCmdHandler(curOrg, false, false, false);
                cmdHandler.CreateCommandsFromRelActionItem(depCmds);
                cmdPropStorage.SetMultiCommand(cmdHandler);

                string name = "";
                foreach (ChangedItem ch in undoDict.Values)
                {
                    name += ((((BaseTransform2DVHSyncRenderable)ch.ParentObject).Name + "(" + ch.PropertyName + "): "));
                }
                cmdPropStorage.UndoName = this.Name;
                cmdPropStorage.UndoDescription = name;
                cmdPropStorage.AddChangedItems(undoDict.Values);
            }
            return cmdPropStorage;
        }
        #endregion
    }
}
