using System.Collections.Generic;
using System.Reflection;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core;
using System;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Base abstract class for ListItem editors for undo/redo support
    /// </summary>
    public abstract class nLabCtrlNB : nLabCtrl, IPropertyBarControlCMDPrepareName
    {
        /// <summary>
        /// Property Name
        /// </summary>
        protected string _propName;

        /// <summary>
        /// Abstract property to depict whether transformation used or not
        /// </summary>
        protected abstract bool TransformMode
        { get; }

        /// <summary>
        /// Abstract property for the relation action
        /// </summary>
        protected abstract Core.RelationAction RelAction
        { get; }

        /// <summary>
        /// Method to preinitialize the command with the property name
        /// </summary>
        /// <param name="PropertyName">The property name to set value later which supports 
        /// undo/redo</param>
        public void PreInitalizeCommand(string PropertyName)
        {
            _propName = PropertyName;
        }
        
        /// <summary>
        /// This method will be called after all property values set to object.
        /// this will prepare the Undoable command with the changed objects to do undo/redo
        /// </summary>
        /// <param name="changedobj">all changed objects</param>
        /// <param name="ctrl">graphics control on which the object is shown</param>
        /// <returns>returns the undoable command</returns>
        public Core.Commands.Interfaces.IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
        {
            //  undoable proparty storage command will be stored here
            Actuator.Commands.Common.CmdPropertyStorage cmd = null;

            // get the parent organizer for the changed objects
            Flex2DDrawing flex = null;
            foreach (object obj in changedobj)
            {
                if (obj is BaseOccurrence)
                {
                    // Only occurrences on a Flex2DDrawing count; the first one found sets the
                    // drawing for the whole command.
                    flex = ((BaseOccurrence)obj).ParentOrganizer as Flex2DDrawing;
                }
                if (flex != null)
                    break;
            }
            // A null return means nothing is recorded as undoable when no changed object belongs
            // to a drawing.
            if (flex != null)
            {
                // create the undoable command
                cmd = new Actuator.Commands.Common.CmdPropertyStorage(flex.CurrentView, true);

                Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem> moddic = new Dictionary<string, ChangedItem>();
                var dynCmds = new List<DynamicCommandItem>();
                
                // do this for every changed object
                foreach (object obj in changedobj)
                {
                    var occ = obj as IDrawingGraphicalOccurrence;
                    if (occ != null)
                    {
                        // and add it to modification command log
                        BaseTransform2DVHSyncRenderable rend = occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (rend != null)
                        {
                            // Transform mode records transform state instead of modify state; the
                            // Fill call below must use the same mode.
                            if (this.TransformMode)
                                rend.AddToTransformUndoList(moddic);
                            else
                                rend.AddToModifyUndoList(moddic);
                            // The snapshot is taken before the property is set, so undo can bring
                            // back the old state.
                            flex.ForceInternalSnapshotBuilding(occ, occ.ID, this.RelAction, null);
                            // First set property to the object
                            PropertyInfo pinfo = occ.GetType().GetProperty(_propName);
                            if (pinfo != null)
                            {
                                // The property has to hold a ValueHolderList; the base list editor
                                // builds the new list from the current one.
                                ValueHolderList oldValue = (ValueHolderList)pinfo.GetValue(occ, null);
                                ValueHolderList newValue = (ValueHolderList)base.PrepareValueForSetToObj(oldValue);
                                pinfo.SetValue(occ, Convert.ChangeType(newValue, pinfo.PropertyType), null);
                            }

                            // Set other related objects to change their graphical representation
                            dynCmds.AddRange(flex.InvokeRelatedObjectsOcc(occ, occ.ID, this.RelAction, null, true));

                            // The same mode as the Add call above must be used, or the before and
                            // after values would be stored in different lists.
                            if (this.TransformMode)
                                rend.FillTransformUndoList(moddic);
                            else
                                rend.FillModifyUndoList(moddic);
                        }
                    }
                }

                // And add all modifications done by graphical representation to command
                // Create the multi command handler
                CmdOccMultiCmdHandler basecmd = new Actuator.Commands.CommonOcc.CmdOccMultiCmdHandler(flex, false, false, false);

                // Add Relation command items
                basecmd.CreateCommandsFromRelActionItem(dynCmds);
                // Relation commands are attached to the storage command so undo and redo also
                // cover the related objects.
                cmd.SetMultiCommand(basecmd);
                {
                    string str = "";
                    foreach (ChangedItem item in moddic.Values)
                    {
                        str += ((QUADATO.Harness.Graphics.Renderables.Lib2D.BaseTransform2DVHSyncRenderable)item.ParentObject).Name + "(" + item.PropertyName + "): ";
                    }

                    cmd.UndoName = this.Name;
                    cmd.UndoDescription = str;
                    cmd.AddChangedItems(moddic.Values);
                }
            }
            return cmd;
        }
    }

    /// <summary>
    /// Applies the change as a transform and updates related objects with ResizeTransform.
    /// </summary>
    public class nLabCtrlNBTranslate : nLabCtrlNB
    {
        protected override bool TransformMode
        {
            get { return true; }
        }

        protected override Core.RelationAction RelAction
        {
            get { return Core.RelationAction.ResizeTransform ; }
        }
    }

    /// <summary>
    /// Applies the change as a plain modify and updates related objects with Modify.
    /// </summary>
    public class nLabCtrlNBModify : nLabCtrlNB
    {
        protected override bool TransformMode
        {
            get { return false; }
        }

        protected override Core.RelationAction RelAction
        {
            get { return Core.RelationAction.Modify; }
        }
    }
}
