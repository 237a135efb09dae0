/*
 * Imports a panel by queuing all its work into one multi-command and running it as a single
 * undoable step. Parts are first deleted wherever their names match an incoming part file name,
 * then re-imported as 3D geometry. Each connector item is then placed, replaced or re-placed,
 * depending on how many connectors already carry its Id. While the batch runs, a sub-command
 * handler looks up each finished create command in a dictionary, then names and anchors the
 * occurrence it made. Replaced parts are also moved and rotated there, and every part from the
 * geometry import is anchored.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import.P8Import
{
    public class CmdD3DProPanelImport : BasePointCmdOcc
    {
        private FilePathsInput _partsDef;
        /// <summary>
        /// Connector rows to place or replace; null rows and rows failing IsValid are skipped
        /// during import.
        /// </summary>
        IEnumerable<ConnectorImportItem> _connectorsDef;

        private CmdOccMultiCmdHandler _multiCmd;
        /// <summary>
        /// Filled only while commands are queued, before the batch runs, so the sub-command handler
        /// can tell which finished commands need naming and positioning.
        /// </summary>
        private Dictionary<ICreateOccCommand, ConnectorImportItem> _createCommands; // _createCommands[<ICreateOccCommand>] = <connector to be created or to which part added to create a connector>

        public CmdD3DProPanelImport(FlexBaseOrganizer org, FilePathsInput partsDef, IEnumerable<ConnectorImportItem> connectorsDef)
            : base(org)
        {
            _partsDef = partsDef;
            _connectorsDef = connectorsDef;
            _createCommands = new Dictionary<ICreateOccCommand, ConnectorImportItem>();
        }

        public override void Execute()
        {
            // The batch is rebuilt on every Execute, and Undo, Redo and Dispose all go through it.
            _multiCmd = new CmdOccMultiCmdHandler(_organizer, true, false, false);

            // Geometry deletions and import are queued before the connector commands, so they also
            // run first inside the batch.
            Import3DGeometry();

            // actual creating connectors ...
            ImportConnectors();

            // The handler is attached only for this run, so only sub-commands of this batch are
            // post-processed, and it is detached once the batch ends.
            _multiCmd.AfterExecuteSubCommand += MultiCmd_AfterExecuteSubCommand;
            _multiCmd.Execute();
            _multiCmd.AfterExecuteSubCommand -= MultiCmd_AfterExecuteSubCommand;

            base.Execute();
        }

        public override void Dispose()
        {
            _multiCmd.Dispose();

            _createCommands = null;
            _connectorsDef = null;
            _partsDef = null;

            base.Dispose();
        }

        public override void Undo()
        {
            _multiCmd.Undo();

            base.Undo();
        }

        public override void Redo()
        {
            _multiCmd.Redo();

            base.Redo();
        }

        public override object Clone()
        {
            // The clone gets the same inputs but none of the queued commands, so it must be
            // executed on its own.
            return new CmdD3DProPanelImport(_organizer, _partsDef, _connectorsDef);
        }

        /// <summary>
        /// Parses three strings as values of the given unit class through one reused Property. A
        /// component whose string fails to parse stays 0, so "12", "bad", "3" gives (12, 0, 3).
        /// Values are read as doubles and narrowed to float.
        /// </summary>
        private Vector3 ParseVector(string xString, string yString, string zString, UNIT_CLASS uc)
        {
            double x = 0.0;
            double y = 0.0;
            double z = 0.0;

            var prop = new Property(uc, new ValueHolder());

            if (prop.Parse(xString))
            {
                x = prop.ValueHolder.NumVal;
            }
            if(prop.Parse(yString))
            {
                y = prop.ValueHolder.NumVal;
            }
            if(prop.Parse(zString))
            {
                z = prop.ValueHolder.NumVal;
            }

            return new Vector3((float)x, (float)y, (float)z);
        }

        // ---------------------------------------------------------------------
        #region Auxiliary voids

        private void MultiCmd_AfterExecuteSubCommand(object sender, CommandBaseEventArgs e)
        {
            // Only commands registered in _createCommands are named and anchored here; other
            // sub-commands fall through to the import check below.
            ICreateOccCommand cmd = sender as ICreateOccCommand;
            if (cmd != null && _createCommands.ContainsKey(cmd) == true)
            {
                // A replace command does not receive the row's position, unlike a place command,
                // which gets it as a prepared input. So the translation and then the rotation from
                // the row are applied here, after the part exists.
                if (cmd is ILibraryRePlaceCommand)
                {
                    if (cmd.CreatedOccurrence is BaseGraphOccWsp createdPlacedPart)
                    {
                        // Set position...
                        Vector3 position = ParseVector(_createCommands[cmd].X, _createCommands[cmd].Y, _createCommands[cmd].Z, UNIT_CLASS.LENGTH);

                        new CmdD3DTransform(_organizer, createdPlacedPart, position, TransformTypeDesigner.Translation).Execute();

                        Vector3 rotation = ParseVector(_createCommands[cmd].Xrot, _createCommands[cmd].Yrot, _createCommands[cmd].Zrot, UNIT_CLASS.ANGLE);

                        new CmdD3DTransform(_organizer, createdPlacedPart, rotation, TransformTypeDesigner.Rotation).Execute();
                    }
                }

                // The occurrence takes the row Id as its name, which is the name ImportConnectors
                // looks up the next time the same panel is imported.
                cmd.CreatedOccurrence.Name = _createCommands[cmd].Id;
                cmd.CreatedOccurrence.Anchored = true;
            }

            // Every occurrence created by the geometry import is anchored, just like the
            // connectors.
            CmdD3DImportMultiGraphicsR multiCmd = sender as CmdD3DImportMultiGraphicsR;
            if (multiCmd != null)
            {
                foreach (Command command in multiCmd.FinishedCmds)
                {
                    if (command is ICreateOccCommand createOccCommand)
                    {
                        createOccCommand.CreatedOccurrence.Anchored = true;
                    }
                }
            }
        }

        private void Import3DGeometry()
        {
            // With no part files, nothing for geometry is queued, and not even the deletions run.
            if (_partsDef == null || !_partsDef.Inputs.Any())
            {
                return;
            }

            // delete all parts that will be placed again - both coresponding geometry or placed part will be deleted...
            foreach (var fileToImp in _partsDef.Inputs)
            {
                // The file name without extension is matched against occurrence names, so
                // "Panel1.stp" removes every occurrence named "Panel1" before it is imported
                // again.
                string partFileNameWithoutExt = FlexIOBase.GetFileNameWithoutExt(fileToImp.FullPath);

                var occsToDelete = _organizer.GetOccurrencesByName(partFileNameWithoutExt);

                foreach (var occToDelete in occsToDelete)
                {
                    _multiCmd.AddCommand(new CmdDeleteOcc(_organizer, occToDelete));
                }
            }

            // One import command handles every file in _partsDef, with its license check turned
            // off.
            CmdD3DImportMultiGraphicsR cmdImport = new CmdD3DImportMultiGraphicsR(_organizer, _organizer.GetRuntimeEnvironment(), true, onlyGraphics: false)
            { 
                CheckLicense = false,
                PreparedInputs = new List<Input> { _partsDef },
            };

            _multiCmd.AddCommand(cmdImport);
        }

        private void ImportConnectors()
        {
            if (_connectorsDef == null || !_connectorsDef.Any())
            {
                return;
            }

            foreach (var conImpItem in _connectorsDef)
            {
                if (conImpItem == null || !conImpItem.IsValid())
                {
                    continue;
                }

                var sameIdParts = _organizer.GetOccurrencesByName(conImpItem.Id).Where(
                    nm => nm is OccConnector);

                // The count of connectors already named with the row Id decides the action. None
                // means a new placement, one means replacing it in place, and two or more means
                // all of them are deleted and one new connector is placed.
                switch (sameIdParts.Count())
                {
                    case 0:
                        AddPlaceConnectorCommand(conImpItem);
                        break;
                    case 1:
                        AddReplaceConnectorCommand(conImpItem, sameIdParts.First());
                        break;
                    default:
                        _multiCmd.AddCommand(new CmdDeleteOcc(_organizer, sameIdParts, false));
                        AddPlaceConnectorCommand(conImpItem);
                        break;
                }
            }
        }

        private void AddReplaceConnectorCommand(ConnectorImportItem conImpItem, BaseOccurrence alreadyPlacedPart)
        {
            // The library part is looked up by LibId and VariantId among connector-group
            // categories only.
            GUIDVer partGv = ProjectLibPool.GetGVByPartNumberCat(conImpItem.LibId, conImpItem.VariantId, false, true,
                CategoryTypeExtension.GetTypes(
                    cat => cat.IsInConnectorGroup()
                    ).ToArray());

            // If the part is not in the library, nothing is queued and the existing connector
            // stays as it is.
            if (partGv.GUID == null)
            {
                return;
            }

            ILibraryRePlaceCommand cmd = StudioCMDFactory.GetRePlaceCommand(alreadyPlacedPart, _organizer, null, partGv);

            // If no replace command exists or the part cannot be replaced, the old connector is
            // deleted and a new one is placed instead.
            if (cmd != null && cmd.IsReplaceble(alreadyPlacedPart, partGv))
            {
                _multiCmd.AddCommand(cmd);
                _createCommands[cmd] = conImpItem;
                return;
            }

            _multiCmd.AddCommand(new CmdDeleteOcc(_organizer, alreadyPlacedPart));
            AddPlaceConnectorCommand(conImpItem);
        }

        private void AddPlaceConnectorCommand(ConnectorImportItem conImpItem)
        {
            // Same connector-group library lookup as for a replace; a part not found means this
            // row places nothing.
            GUIDVer partGv = ProjectLibPool.GetGVByPartNumberCat(conImpItem.LibId, conImpItem.VariantId, false, true, 
                CategoryTypeExtension.GetTypes(
                    cat => cat.IsInConnectorGroup()
                    ).ToArray());

            if (partGv.GUID == null)
            {
                return;
            }

            Vector3 pos = ParseVector(conImpItem.X, conImpItem.Y, conImpItem.Z, UNIT_CLASS.LENGTH);
            Vector3 rot = ParseVector(conImpItem.Xrot, conImpItem.Yrot, conImpItem.Zrot, UNIT_CLASS.ANGLE);

            // part placement...
            var cmdPP = new CmdD3DPlaceConnectorR(_organizer, null)
            {
                // this is important to allow all prepared inputs to be injected but the first one (base/target plane)...
                PreparedInputs = new List<Input>()
                {
                    new LibraryPartInput(partGv.GUID, partGv.Version),
                    new SnappedPositionInput(Matrix4.FromTransform(pos, rot, new Vector3(1, 1, 1))),
                }
            };

            _multiCmd.AddCommand(cmdPP);
            // Registering the command lets the sub-command handler name the new connector after
            // the row Id and anchor it.
            _createCommands[cmdPP] = conImpItem;
        }
        #endregion
    }
}
