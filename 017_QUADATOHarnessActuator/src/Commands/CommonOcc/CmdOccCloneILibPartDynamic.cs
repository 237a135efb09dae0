/*
 * Clones a library-part occurrence. It looks the original up by ID and runs a place command for
 * the same library entity and version at the original's position and rotation. It then deletes the
 * new occurrence's attached parts and replaces them with copies of the original's. Graphical
 * accessories slaved to the original are cloned through a derived command that also re-creates
 * their relation. For assemblies, the same accessory replacement is repeated for each sub-part,
 * paired by index. Every sub-command runs immediately and joins one batch, so Undo and Redo replay
 * the whole clone as a unit after the base-class step.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class CmdOccCloneILibPartDynamic : CmdD3DBaseDynamic
    {
        #region Fields 
        /// <summary>
        /// Only the ID is kept, not the occurrence itself. Execute resolves it again, so a null
        /// argument, or one that is not a BaseOccurrence, leaves this null.
        /// </summary>
        private readonly string _origId;
        
        /// <summary>
        /// Holds every sub-command that Execute runs, in the order they ran. Undo and Redo delegate
        /// to it, and Dispose releases it.
        /// </summary>
        protected Core.Commands.Recordable.CommandBatchMulticommand MultiCommand;
        #endregion // Fields

        #region Constructor

        public CmdOccCloneILibPartDynamic(FlexDesigner designer, ILibraryPart occ)
            : base(designer, null)
        {
            _origId = (occ as BaseOccurrence)?.ID;           
            // A workdesk designer gets graphic creation and any other designer gets object
            // creation.
            _runEnv = designer is FlexWorkdesk ? CmdRunEnv.CreateGraphic : CmdRunEnv.CreateObjects ;
            MultiCommand = new Core.Commands.Recordable.CommandBatchMulticommand(Designer.CommandInvoker.InputProvider);

            HandleTreeviewUpdate = false;
        }

        #endregion // Constructor 
        #region Methods (Overridden)

        public override void Execute()
        {
            base.Execute();

            var position = new Vector3();
            var rotation = new Vector3();

            var origOccurrence = Designer.GetOccurrenceByID(_origId);

            RedPillMod.Assert(origOccurrence != null, "dev.owner", "Cloning null occurrence", true, false, false);

            BaseAssemblyOcc origAssemblyOccurrence = null; 

            switch (origOccurrence)
            {  
                // If the ID no longer resolves, the command breaks after the assert without
                // creating anything.
                case null:
                    Break();
                    return;

                // Graph occurrences expose translation and rotation as properties, while
                // assemblies expose them as methods.
                case BaseGraphOccWsp bgo:
                    position = bgo.Translation;
                    rotation = bgo.Rotation;
                    break;

                case BaseAssemblyOcc bao:
                    position = bao.Translation();
                    rotation = bao.Rotation();
                    // Remembered so that the assembly structure and its sub-part accessories are
                    // copied later.
                    origAssemblyOccurrence = bao;
                    break;

                default:
                    // Any other occurrence type is placed at a zero position and rotation.
                    break;
            }

            var guidVer = new GUIDVer(origOccurrence.LibID, origOccurrence.LibVersion);

            var occType = origOccurrence.Type;

            // A connector occurrence whose connectable type is Connector is placed as wCONNECTOR
            // rather than under its own type.
            if (origOccurrence is OccConnector occ &&
                occ.ConnectableObjectType == Core.LibEntities.Enums.ConnectableObjectType.Connector)
            {
                occType = OCC_TYPE.wCONNECTOR;
            }

            // The place command is built for the original's library ID and version, so the clone
            // is a new instance of the same library entity.
            var newOccToCloneTo = StudioCMDFactory.GetPlaceCommandByType(occType, Designer, null, null, guidVer, RuntimeEnvironment, false, true);

            if (newOccToCloneTo is IPositionPlace p)
            {
                p.SetPosRot(position, rotation, Core.LibEntities.Enums.LinkType.None, false);
            }

            if (newOccToCloneTo is Core.Commands.Interfaces.IRenderSuppressible sup)
            {
                // Rendering of the new occurrence is suppressed for the duration of the clone.
                sup.AllowRender = false;
            }

            newOccToCloneTo.HandleTreeviewUpdate = HandleTreeviewUpdate;

            if (newOccToCloneTo is ICreateAssemblyCommand cac && origAssemblyOccurrence != null)
            {
                cac.LinkedGuidVers = new List<GUIDVerLinkEntry>();
            }

            newOccToCloneTo.Execute();

            // The command is added before its status is checked, so a failed placement is still
            // part of the batch.
            MultiCommand.AddCommand(newOccToCloneTo);
            
            if (newOccToCloneTo.Status == Core.Commands.CommandStatus.FINISHED_UNSUCCESSFUL)
            {
                Break();
                return;
            }

            if (newOccToCloneTo is ICreateOccCommand command)
            {
                // Occurrence is only set when the place command reports a created occurrence.
                // Otherwise it keeps its previous value, and RemoveAccessories and CopyAccessories
                // return early if that value is null.
                Occurrence = command.CreatedOccurrence;
            }

            // delete current accessories specific to master occurrence
            RemoveAccessories(Occurrence);

            // copy accessories (attached parts) first
            CopyAccessories(origOccurrence, Occurrence);

            // copy graphical accessories (we assume that graphical accessories are not attached)
            foreach (var slave in Designer.GetSlavedOccs(origOccurrence, RelationType.GraphicalAccessory))
            {
                // Each slaved accessory is cloned with this new occurrence as its master, which
                // also re-creates the graphical-accessory relation.
                var cloneCmd = new CmdOccCloneILibPartWithGraphicalAccessoryRelationDynamic(Designer, Occurrence, slave as ILibraryPart);
                cloneCmd.Execute();
                MultiCommand.AddCommand(cloneCmd);
            }
            
            // only for assemblies we copy the assembly structure
            // and also the accessories for all sub-part
            if (origAssemblyOccurrence != null)
            {
                BaseAssemblyOcc clonedAssembly;
                if ((clonedAssembly = Occurrence as BaseAssemblyOcc) != null)
                {
                    // => compare assemblies structure
                    List<BaseOccurrence> clonedAssemblySubparts = clonedAssembly.GroupedOccurrences().ToList();
                    List<BaseOccurrence> origAssemblySubparts = origAssemblyOccurrence.GroupedOccurrences().ToList();

                    // When the counts differ, the failure is reported and the sub-parts keep the
                    // accessories that placement gave them. Only the top-level accessories are
                    // replaced.
                    if (clonedAssemblySubparts.Count != origAssemblySubparts.Count)
                    {
                        RedPillMod.Fail("dev.owner", "Assembly has different count of sub-part occurrences", false);
                    }
                    else
                    {
                        // Sub-parts are matched by position in the two lists. For example, the
                        // original's third sub-part hands its accessories to the clone's third
                        // sub-part, so both lists must come back in the same order.
                        for (int i = 0; i < origAssemblySubparts.Count; i++)
                        {
                            RemoveAccessories(clonedAssemblySubparts[i]);
                            CopyAccessories(origAssemblySubparts[i], clonedAssemblySubparts[i]);

                            foreach (var slave in Designer.GetSlavedOccs(origAssemblySubparts[i], RelationType.GraphicalAccessory))
                            {
                                var cloneCmd = new CmdOccCloneILibPartWithGraphicalAccessoryRelationDynamic(Designer, clonedAssemblySubparts[i], slave as ILibraryPart);
                                cloneCmd.Execute();
                                MultiCommand.AddCommand(cloneCmd);
                            }
                        }
                    }
                }
            }

            Finish();
        }

        public override void Undo()
        {
            base.Undo();
            // The base step is undone first, then the batch reverses the placement, deletions and
            // copies.
            MultiCommand.Undo();
        }

        public override void Redo()
        {
            base.Redo();
            MultiCommand.Redo();
        }

        public override void Dispose()
        {
            if (MultiCommand != null)
            {
                MultiCommand.Dispose();
                // Set to null so that a second Dispose skips the batch.
                MultiCommand = null;
            }

            base.Dispose();
        }

        #endregion // Methods (Overridden) 

        #region Methods (Custom) 
        public override BaseOccurrence Occurrence { get; set; }

        private void RemoveAccessories(BaseOccurrence fromOcc)
        {
            if (fromOcc == null)
            {
                return;
            }

            // All attached parts are deleted in one command, which is recorded even when the list
            // is empty.
            var removeCmd = new CmdDeleteOcc(Designer, fromOcc.GetAttachedParts(), false);
            removeCmd.Execute();
            MultiCommand.AddCommand(removeCmd);
        }

        private void CopyAccessories(BaseOccurrence fromOcc, BaseOccurrence newMasterOcc)
        {
            if (fromOcc == null || newMasterOcc == null)
            {
                return;
            }

            foreach (var attachedPartToCopy in fromOcc.GetAttachedParts())
            {
                // Attached parts without a library entity produce no command and are skipped after
                // a message.
                var cmdPlaceNonGraphParts = CreateAttachedPartCommand(attachedPartToCopy, newMasterOcc);
                if (cmdPlaceNonGraphParts != null)
                {
                    cmdPlaceNonGraphParts.Execute();
                    MultiCommand.AddCommand(cmdPlaceNonGraphParts);
                }
            }
        }

        private CmdD3DPlaceNonGraphPartR CreateAttachedPartCommand(BaseOccurrence attachedPartToCopy, BaseOccurrence newMaster)
        {
            var le = attachedPartToCopy?.GetLibEntity();
            if (le is null)
            {
                RedPillMod.ShowMessage("dev.owner", "Lib-entity for copying not found! Is it properly stored in project cache?");
                return null;
            }

            // The place command receives two inputs: the library part, identified by its GUID and
            // version, and the new master occurrence under the name "OccurrenceMaster".
            return new CmdD3DPlaceNonGraphPartR(Designer, null, false)
                .WithInput(new Core.Commands.Recordable.Recorder.Serializer.LibraryPartInput(le.GuidVer))
                .WithInput(newMaster.GetOccInput("OccurrenceMaster"));
        }
        #endregion // Methods (Custom) 
    }
}
