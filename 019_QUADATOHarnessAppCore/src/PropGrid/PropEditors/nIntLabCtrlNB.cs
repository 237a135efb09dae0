using System.Collections.Generic;
using System.Reflection;
using System;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
    /// <summary>
    /// Undoable version of Integer label editor control
    /// </summary>
    public class nIntLabCtrlNB : PITextBox, IPropertyBarControlCMDPrepareName
    {
        private string _propName;

        /// <summary>
        /// Constructor
        /// </summary>
        public nIntLabCtrlNB():base(typeof(int))
        { 
        }

        /// <summary>
        /// Prepares value to be saved.
        /// </summary>
        /// <param name="valueinObj">current value of the object</param>
        /// <returns>null as value will be saved in command</returns>
        public override object PrepareValueForSetToObj(object valueinObj)
        {
            // Returns null because the value is written inside PrepareCommand, where the change
            // can be recorded for undo.
            return null;
        }

        /// <summary>
        /// Method to preinitialize the command with the property name which will be used for 
        /// value set later.
        /// </summary>
        /// <param name="PropertyName">The property name to which value will be set later</param>
        public void PreInitalizeCommand(string PropertyName)
        {
            // Must be called before PrepareCommand; with no name set, GetProperty finds nothing
            // and no value is written.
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
            ProjectCore.FlexNailboard flex = null;
            // The first changed occurrence that belongs to a FlexNailboard decides the nailboard;
            // the other objects are assumed to share it.
            foreach (object obj in changedobj)
            {
                if (obj is ProjectCore.Occurrences.BaseOccurrence)
                {
                    flex = ((ProjectCore.Occurrences.BaseOccurrence)obj).ParentOrganizer as ProjectCore.FlexNailboard;
                }
                if (flex != null)
                    break;
            }
            // When no changed object belongs to a nailboard, the method returns null and no undo
            // step is recorded.
            if (flex != null)
            {
                // create the undoable command
                cmd = new Actuator.Commands.Common.CmdPropertyStorage(flex.CurrentView, true);

                Dictionary<string, QUADATO.Harness.Core.Common.ChangedItem> moddic = new Dictionary<string, ChangedItem>();
                var dynCmds = new List<DynamicCommandItem>();

                // do this for every changed object
                foreach (object obj in changedobj)
                {
                    var occ = obj as ProjectCore.Occurrences.Nailboard.OccBaseNailboard;
                    if (occ != null)
                    {
                        // and add it to modification command log
                        BaseTransform2DVHSyncRenderable rend = occ.GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (rend != null)
                        {
                            // Values are captured before the change so the command can restore
                            // them on undo.
                            rend.AddToModifyUndoList(moddic);
                            // The snapshot is taken before the property is set, so it holds the
                            // old state.
                            flex.ForceInternalSnapshotBuilding(occ, occ.ID, RelationAction.Modify, null);
                            // First set property to the object
                            PropertyInfo pinfo = occ.GetType().GetProperty(_propName);
                            if (pinfo != null)
                            {
                                // The property must be an int; the cast throws for any other type.
                                int oldValue = ((int)pinfo.GetValue(occ, null));
                                // The base text box turns the typed text into the new int; the old
                                // value is passed in.
                                int newValue = (int)base.PrepareValueForSetToObj(oldValue);
                                pinfo.SetValue(occ, Convert.ChangeType(newValue, pinfo.PropertyType), null);
                            }

                            // Set other related objects to change their graphical representation
                            dynCmds.AddRange(flex.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.Modify, null, true));
                            // Run after the change so the undo list also holds the new values for
                            // redo.
                            rend.FillModifyUndoList(moddic);
                        }
                    }
                }

                // And add all modifications done by graphical representation to command
                // Create the multi command handler
                CmdOccMultiCmdHandler basecmd = new Actuator.Commands.CommonOcc.CmdOccMultiCmdHandler(flex, false, false, false);

                // Add Relation command items
                basecmd.CreateCommandsFromRelActionItem(dynCmds);
                cmd.SetMultiCommand(basecmd);
                {
                    string str = "";
                    foreach (ChangedItem item in moddic.Values)
                    {
                        // Every changed item's ParentObject is expected to be a
                        // BaseTransform2DVHSyncRenderable; any other type throws here.
                        str += ((QUADATO.Harness.Graphics.Renderables.Lib2D.BaseTransform2DVHSyncRenderable)item.ParentObject).Name + "(" + item.PropertyName + "): ";
                    }

                    cmd.UndoName = base.Name;
                    // The description joins "Name(Property): " for each item, for example
                    // "Nail1(Size): Nail2(Size): ".
                    cmd.UndoDescription = str;
                    cmd.AddChangedItems(moddic.Values);
                }
            }
            return cmd;
        }
    }
}
