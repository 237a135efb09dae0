/*
 * Imports a part's geometry into a 3D window as one undoable command. P8GeometryImporter exports
 * the part to a STEP file, and an inner Cmd3DImportQuadatoGeometry loads that file. Older geometry
 * is then removed, and handles and mounting points are placed using the part's macro. Execution is
 * a single EmptyRequest that calls ImportGeometry, which ends in Finish on success or Break on
 * failure. The inner import command, the optional delete command, the export path and the list of
 * added renderables are kept as fields, so Undo and Redo can reverse and replay the same steps in
 * mirrored order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Platform;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Holds the constructor inputs plus the state filled in during ImportGeometry. _importCommand
    /// is null until an import finishes, and Undo and Redo treat that null as nothing to replay.
    /// </summary>
    public class Cmd3DImportGeometryFromP8R : BaseRecordableCommand
    {
        /// <summary>
        /// Created lazily by CreateAbortRequest and handed to clones by FillClone.
        /// </summary>
        private AbortRequestImpl _reqAbort;

        private IGraphicsControl _window3D;

        private string _partNumber;

        private string _partVariant;

        private GUIDVer _partGuidVer;

        private bool _clearScene;

        /// <summary>
        /// Inner command that loads the STEP file. It is kept for Undo and Redo and set back to
        /// null when its import does not finish.
        /// </summary>
        private Cmd3DImportQuadatoGeometry _importCommand;

        /// <summary>
        /// Set only in the non-clearing branch, and only when there is something to delete. On the
        /// clearing path the deletion goes through the invoker and this field stays null.
        /// </summary>
        private CmdDeleteGraph _deleteCommand;

        /// <summary>
        /// Path of the STEP file written by the export. Redo exports again when this file no longer
        /// exists.
        /// </summary>
        private string _exportPath;

        /// <summary>
        /// Every main handle, grid handle, wire handle and mounting point this command added, so
        /// Undo removes and Redo re-adds exactly these renderables.
        /// </summary>
        private readonly List<IRenderable> _importedHandles;

        /// <summary>
        /// Localized text looked up by section and key, with a default. The three properties below
        /// return this same string, so every progress step shows one message.
        /// </summary>
        public string ExportingFromQuadatoText => Singleton<LRS>.Instance["Designer", "ImportingDataForP8Panel", "Importing from QUADATO"];

        public string ImportingGeometryText => ExportingFromQuadatoText;

        public string RemovingOldGeometryText => ExportingFromQuadatoText;

        public string ImportingHandlesText => ExportingFromQuadatoText;

        /// <summary>
        /// Only stores the inputs. Nothing is exported or imported until the command's data request
        /// runs.
        /// </summary>
        public Cmd3DImportGeometryFromP8R(IGraphicsControl window3D, string partNumber, string partVariant, GUIDVer partGuidVer, bool clearScene)
        {
            _window3D = window3D;
            _partNumber = partNumber;
            _partVariant = partVariant;
            _partGuidVer = partGuidVer;
            _clearScene = clearScene;
            _importedHandles = new List<IRenderable>();
        }

        /// <summary>
        /// A single request with no user input. Processing it runs the whole import.
        /// </summary>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new EmptyRequest(this, delegate
            {
                ImportGeometry();
            });
        }

        protected override DataRequest<AbortData> CreateAbortRequest()
        {
            // One abort request per command; answering it breaks the command.
            return _reqAbort ?? (_reqAbort = new AbortRequestImpl(this, Break));
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // A clone gets the same window, part and scene option but none of the run state, such
            // as the inner commands, export path or added handles.
            var brc = new Cmd3DImportGeometryFromP8R(_window3D, _partNumber, _partVariant, _partGuidVer, _clearScene);

            return brc;
        }

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // Any command of another type is returned unchanged.
            if (!(brc is Cmd3DImportGeometryFromP8R cmd))
            {
                return brc;
            }

            // The clone receives the same abort request instance rather than a new one.
            cmd._reqAbort = _reqAbort;
            cmd._window3D = _window3D;
            cmd._partNumber = _partNumber;
            cmd._partVariant = _partVariant;
            cmd._partGuidVer = _partGuidVer;
            cmd._clearScene = _clearScene;
            return brc;
        }

        /// <summary>
        /// Reverses in the opposite order of execution. The deletion of old items is undone first
        /// so they come back, then the import is undone, then the added handles are taken out of
        /// the scene. One forced render then shows the result.
        /// </summary>
        public override void Undo()
        {
            base.Undo();

            // Null when no import finished, so there is nothing to reverse beyond the base class.
            if (_importCommand == null) return;

            _deleteCommand?.Undo();
            _importCommand.Undo();

            foreach (var x in _importedHandles)
            {
                _window3D.Scene.Remove(x);
            }

            _window3D.Render(true);
        }

        /// <summary>
        /// Replays the import against the STEP file, which may have been deleted since the first
        /// run. The inner import is pointed at the current path before it redoes. Handles are then
        /// re-added, and the deletion of old items is repeated last, mirroring the first run.
        /// </summary>
        public override void Redo()
        {
            base.Redo();

            if (_importCommand == null) return;

            // Try to obtain file again
            if (!FlexIOBase.FileExists(_exportPath))
            {
                Log.Write($"Redo of {nameof(Cmd3DImportGeometryFromP8R)} for part '{GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}'. STEP file '{_exportPath}' does not exist any more, reexporting it.", Log.VerbosityLevel.Normal);

                // Exports again with the same part number and variant. The new path replaces the
                // stored one.
                _exportPath = P8GeometryImporter.ExportStep(_partNumber, _partVariant);
            }

            if (_exportPath.IsNullOrEmpty() || !FlexIOBase.FileExists(_exportPath))
            {
                Log.Error($"When redoing command {nameof(Cmd3DImportGeometryFromP8R)}, reexport of STEP from '{GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}' failed.", Log.VerbosityLevel.Normal);
            }

            // Set before Redo so the inner import reads the file found or re-exported above.
            _importCommand.ImportFilePath = _exportPath;

            _importCommand.Redo();

            foreach (var x in _importedHandles)
            {
                _window3D.Scene.Add(x);
            }

            _deleteCommand?.Redo();

            _window3D.Render(true);
        }

        /// <summary>
        /// A snapshot of the scene taken before the import lets the new top-level file groups be
        /// found afterwards by set difference. An empty export path or an unfinished import calls
        /// Break. Otherwise the command finishes, and the finally block closes the progress display
        /// in every case.
        /// </summary>
        private void ImportGeometry()
        {
            var progress = SimpleIoCContainer.GetInstance<IProgressWithMessage>(null);
            try
            {
                // Flattened scene without R3DPin objects. This list is both the baseline for
                // finding new geometry and the pool from which old items are deleted, so pins are
                // never deleted here.
                var oldGeometries = _window3D.Scene.ChildrenFlat()
                                              .WhereNotIsType<IRenderable>(typeof(R3DPin))
                                              .ToList();

                // Notify user that we may take some time
                progress.ShowInTaskbar = false;
                progress.BeginProgress(string.Empty, false);

                // Export step file from P8
                progress.DoProgress(0.0f, ExportingFromQuadatoText);

                // Writes the STEP file for the part. A null or empty result means the export
                // failed, and the command breaks before any import.
                _exportPath = P8GeometryImporter.ExportStep(_partNumber, _partVariant);
                if (string.IsNullOrEmpty(_exportPath))
                {
                    progress?.EndProgress();
                    Break();
                    return;
                }

                // Import exported geometry
                _importCommand = new Cmd3DImportQuadatoGeometry(_window3D, _exportPath)
                {
                    SuppressErrorDialogs = true,
                    ShowProgressBar      = false,
                    AllowRender          = false
                };

                progress.DoProgress(0.25f, ImportingGeometryText);

                // The inner import was created with error dialogs, its own progress bar and
                // rendering turned off, so only this command's progress and renders are shown.
                // IsFinished tells whether the file was loaded.
                _importCommand.Execute();
                if (_importCommand.IsFinished)
                {
                    progress.DoProgress(0.50f, RemovingOldGeometryText);

                    // New items are top-level children that were absent before, filtered to
                    // R3DFileGroup. For example, if the scene had groups A and B and the import
                    // adds C, the list is [C].
                    var importedGeometries = _window3D.Scene.Children.Except(oldGeometries).OfType<R3DFileGroup>().ToList();

                    // Only the new groups are flagged. The deletion below filters oldGeometries,
                    // so groups added in this run are never removed by it, but they will count as
                    // earlier P8 imports in a later run.
                    importedGeometries.ForEach(rend => rend.ImportedFromP8 = true);

                    // With clearing, every item in the snapshot is deleted through the invoker. A
                    // failure is only logged, and the import still finishes.
                    if (_clearScene)
                    {
                        // Every handle will be removed since they are "newly created" handles (default handles)
                        if (!_invoker.ExecuteCommand(new CmdDeleteGraph(_window3D, oldGeometries)
                        {
                            AllowRender = false
                        }))
                        {
                            Logger.WriteError($"Failed to clear scene (part {GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}).");
                        }
                    }
                    else // Clear Old geometries that were imported from P8 earlier + default handles will be removed
                    {
                        // Candidates are file groups flagged ImportedFromP8 by an earlier run,
                        // plus handles not created by the user. Union also drops duplicates.
                        IEnumerable<IRenderable> oldImportedGeometries = oldGeometries.OfType<R3DFileGroup>()
                                                                                      .Where(rend => rend.ImportedFromP8);

                        // Remove old geometries
                        oldImportedGeometries = oldImportedGeometries.Union(oldGeometries.OfType<R3DHandleBase>()
                                                                                         .Where(handle => !handle.CreatedByUser));
                        // When the scene had no such items, nothing is deleted and _deleteCommand
                        // stays null.
                        if (oldImportedGeometries != null && oldImportedGeometries.Any())
                        {
                            _deleteCommand = new CmdDeleteGraph(_window3D, oldImportedGeometries)
                            {
                                AllowRender         = false
                            };
                            _deleteCommand.Execute();

                            // A failed deletion is only logged; handles are still imported and the
                            // command still finishes.
                            if (_deleteCommand.Status != CommandStatus.FINISHED_SUCCESSFUL)
                            {
                                Logger.WriteError($"Failed to clear previous geometries (part {GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}).");
                            }
                        }
                    }

                    // Import handles
                    progress?.DoProgress(0.75f, ImportingHandlesText);

                    // Handles are built from the newly imported groups. Old default handles were
                    // already removed above, so the new ones take their place.
                    ImportHandles(importedGeometries);

                    progress?.DoProgress(1.0f, string.Empty);
                }
                else
                {
                    Logger.WriteError($"Failed to import P8 step geometries (part {GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}).");
                    // The null inner command tells Undo and Redo there is nothing to replay.
                    _importCommand = null;

                    progress?.DoProgress(0.0f, string.Empty);
                    Break();
                    return;
                }

                // Reached only after a finished import. Errors while removing old items do not
                // prevent it.
                Finish();
            }
            finally
            {
                progress?.EndProgress();
            }
        }

        /// <summary>
        /// Import handles from imported geometry -> calculate position of handles and create/move existing ones.
        /// </summary>
        /// <param name="importedGeometries"></param>
        private void ImportHandles(List<R3DFileGroup> importedGeometries)
        {
            // The macro path is read inside a serializable transaction that is disposed right
            // after. The macro is then loaded over the same connection using that path. A null
            // macro leaves the scene unchanged.
            Log.StartTaskGroup($"Obtaining positions of handles for '{GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}'.");

            String      exportPath  = null;
            Connection  connection  = Connection.LoadFromFile(Settings.GetActualLibrary());
            using (IDbTransaction transaction = SqlHelper.BeginTransaction(connection, IsolationLevel.Serializable, ""))
            {
                exportPath = P8MacroFinder.GetMacroPath(_partNumber, _partVariant, transaction);
            }
            Quadato3DMacro quadatoMacro = P8MacroFinder.GetEmaMacro(_partNumber, _partVariant, exportPath, connection);

            // Let's create some handles
            if (quadatoMacro != null)
            {
                Log.Write("Handles obtained correctly.", Log.VerbosityLevel.Normal);

                // With several groups, only the first group's bounding box is used below; the
                // assertion flags the case.
                if (importedGeometries.Count > 1) // More Objects imported from quadato. What to do with handles?
                {
                    RedPillMod.Assert(false, "jane.doe", "There are several imported geometries from QUADATO. Which one should be used for calculation of handle positions?");
                }

                importedGeometries.ForEach(g => g.Visible = false);
                // Rerender window without displaying importedGeometries -> so that we dont see the handles
                _window3D.Render();

                // Every handle position is converted by CalculateHpDPosition relative to this
                // box's minimum corner. With no imported group the box is invalid, so no handles
                // are made.
                Box boundingBox = importedGeometries.FirstOrDefault()?.BoundingBox ?? Box.Invalid;
                if (boundingBox.IsValid())
                {
                    IRenderableParams par = _window3D;
                    // Draw handles
                    // MainHandle
                    if (quadatoMacro.IsMainHandleSet)
                    {
                        if (quadatoMacro.MainHandleTransformation.Translation.IsValid())
                        {
                            Point3 mainHandlePos = quadatoMacro.CalculateHpDPosition(quadatoMacro.MainHandleTransformation.Translation, boundingBox.min);
                            if (mainHandlePos.IsValid()) // Dont show handle when position is not valid (not in specification)
                            {
                                // Existing main handles
                                var existingMainHandles = _window3D.Scene.Children.Where(sc => sc is R3DMainHandle).ToList();
                                // An existing top-level main handle is deleted only when there is
                                // exactly one, so the new handle replaces it. With none, nothing
                                // is deleted.
                                if (existingMainHandles.Count() == 1)
                                {
                                    _invoker.ExecuteCommand(new CmdDeleteGraph(_window3D, existingMainHandles) { AllowRender = false });
                                }

                                // Created with the macro's MatchingMountingPoints and recorded in
                                // _importedHandles so Undo removes it.
                                var mainHandle = new R3DMainHandle(mainHandlePos, par, true, false, quadatoMacro.MatchingMountingPoints);
                                _window3D.Scene.Add(mainHandle);

                                _importedHandles.Add(mainHandle);
                            }
                        }
                    }

                    // Other handles
                    foreach (KeyValuePair<HandleGridPosition, Point3> pos in quadatoMacro.Handles)
                    {
                        // Each grid position in the macro's dictionary yields at most one handle.
                        // A position is skipped if it is invalid either before or after
                        // conversion.
                        if (pos.Value.IsValid()) // Valid positions only
                        {
                            // Calculate PosHpD
                            Point3 posHpD = quadatoMacro.CalculateHpDPosition(pos.Value, boundingBox.min);
                            if (posHpD.IsValid()) // Dont show handle when position is not valid (not in specification)
                            {
                                R3DHandle handle = new R3DHandle(posHpD, par, pos.Key);
                                _window3D.Scene.Add(handle);

                                _importedHandles.Add(handle);
                            }
                        }
                    }

                    // Wire handle - create if there are dimensions specified for this part in library
                    if (LibrarySystem.LibraryProviderExists && LibrarySystem.Provider is ITransactionProvider provider)
                    {
                        // Dimensions are read from the library provider in a short transaction,
                        // keyed by the part's GUIDVer. Without a transaction provider, no wire
                        // handle is made.
                        IDbTransaction transaction = provider.BeginTransaction();
                        Vector3? dimensions = StorageLogicBase.GetDimensions(_partGuidVer, transaction);
                        transaction.Dispose();

                        if (dimensions.HasValue)
                        {
                            // Requires both middle handles. dimensions.x is squared and compared
                            // with the squared distance between them, which avoids a square root,
                            // and the small tolerance stops a length equal to that distance from
                            // passing. Example: middle handles 10 apart (distSquared 100) with x =
                            // 3 gives 9 < 100, so the wire handle sits 3 units from MiddleLeft
                            // along the direction built from the two points. With x = 12, 144 is
                            // not below 100, so no handle is made.
                            if (quadatoMacro.Handles.TryGetValue(HandleGridPosition.MiddleLeft, out var middleP) &&
                                quadatoMacro.Handles.TryGetValue(HandleGridPosition.MiddleRight, out var middleM))
                            {
                                float distSquared = Math3D.DistanceSquared(middleP, middleM);
                                if (dimensions.Value.x * dimensions.Value.x < distSquared - 1E-5f)
                                {
                                    Vector3 direction = new Vector3(middleP, middleM);
                                    Point3 wirePos = middleP + (direction.ToNormalized() * dimensions.Value.x);

                                    // The offset is applied in macro coordinates first, and only
                                    // then converted like the other handles.
                                    wirePos = quadatoMacro.CalculateHpDPosition(wirePos, boundingBox.min);

                                    R3DHandle handle = new R3DHandle(wirePos, par, HandleGridPosition.Wire);
                                    _window3D.Scene.Add(handle);

                                    _importedHandles.Add(handle);
                                }
                            }
                        }
                    }

                    // Create mounting points
                    CreateMountingPoints(quadatoMacro, _window3D.SceneManager.RootRenderable, par, boundingBox);

                    // Geometry is shown again only now, after all handles and mounting points
                    // exist, and the window renders once.
                    importedGeometries.ForEach(g => g.Visible = true);
                    _window3D.Render();
                }
                else
                {
                    Log.Error($"When reimporting QUADATO geometry to {GenericPart.FormatPartNumberWithVariant(_partNumber, _partVariant)}, bounding box of imported geometry has not be obtained.", Log.VerbosityLevel.Normal);
                }

                Log.EndTaskGroup();
            }
        }

        /// <summary>
        /// Mounting points are added to the root renderable and recorded in _importedHandles, so
        /// Undo removes them and Redo adds them back. A null macro or null list adds nothing.
        /// </summary>
        private void CreateMountingPoints(Quadato3DMacro quadatoMacro, IRenderable root, IRenderableParams rp, Box bbox)
        {
            IEnumerable<MountingPoint> mps = quadatoMacro?.MountingPoints;
            foreach (var mp in mps ?? Enumerable.Empty<MountingPoint>())
            {
                // Each mounting point's translation is turned into a point and placed relative to
                // the bounding box minimum, the same way as the handles, keeping its macro name.
                var mountingPoint = new R3DMountingPoint(quadatoMacro.CalculateHpDPosition(mp.Transformation.Translation.ToPoint3(), bbox.min), rp, false, mp.Name);
                root.Add(mountingPoint);

                _importedHandles.Add(mountingPoint);
            }
        }
    }
}
