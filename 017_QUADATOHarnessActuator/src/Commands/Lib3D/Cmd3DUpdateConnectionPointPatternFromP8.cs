/*
 * Updates the 3D pins of a library part from a connection point pattern looked up in the master
 * data provider by the part's number and variant. The command's only data request runs
 * UpdateConnectionPointPatterns, which picks one of two paths. With a 3D window, the path works on
 * the pins already in that window's scene and redraws it. Without one, it opens the part's storage
 * for writing, loads the part's graphics into a new scene tree, attaches the serialized pin info
 * and writes the tree back. Both paths use GetPattern and SynchronizePinsProperties to move,
 * orient and scale matching pins; failures end the command through Break, which logs the part
 * number.
 */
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
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Platform;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.StdProviders.MasterData;
using QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers;
using QUADATO.Harness.StdProviders.Storage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DUpdateConnectionPointPatternFromP8 : BaseRecordableCommand
    {
        /// <summary>
        /// Localized progress text, read through LRS with the English text as its fallback;
        /// UpdateOnScene shows it in the progress dialog.
        /// </summary>
        private string UpdateConnectionPointPattern => Singleton<LRS>.Instance["Designer", "UpdateConnectionPointPattern", "Updating connection point patterns from QUADATO"];

        /// <summary>
        /// Null when the single-argument constructor is used, and that null sends the command down
        /// the storage path instead of the scene path.
        /// </summary>
        private Graphics.GraphicsControls.IGraphicsControl _window3D;
        
        private LibEntity _libEntity;
        
        public Cmd3DUpdateConnectionPointPatternFromP8(LibEntity libEntity, Graphics.GraphicsControls.IGraphicsControl window3D)
        {
            _window3D = window3D;
            _libEntity = libEntity;
        }

        public Cmd3DUpdateConnectionPointPatternFromP8(LibEntity libEntity)
        {
            _libEntity = libEntity;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The command has a single step: when this request is processed,
            // UpdateConnectionPointPatterns does all the work.
            yield return new EmptyRequest(this, UpdateConnectionPointPatterns);
            yield break;
        }

        protected override DataRequest<AbortData> CreateAbortRequest()
        {
            return new AbortRequestImpl(this, Break);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new Cmd3DUpdateConnectionPointPatternFromP8(_libEntity, _window3D);
        }

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // The `as` cast leaves a command of any other type unchanged and returns it as given.
            Cmd3DUpdateConnectionPointPatternFromP8 clone = brc as Cmd3DUpdateConnectionPointPatternFromP8;
            if (clone != null)
            {
                clone._window3D = _window3D;
                clone._libEntity = _libEntity;
            }
            return brc;
        }

        public override void Break()
        {
            base.Break();
            // The null-conditional lets Break run with no entity; the part number is then left out
            // of the message.
            Logger.WriteError("Failed to update connection point pattern from P8 (part " + _libEntity?.PartNumber + ").");
        }

        private void UpdateConnectionPointPatterns()
        {
            // Both paths need a MasterDataProvider, for its read-write storage and its active
            // database connection, so any other provider type ends the command here.
            MasterDataProvider masterDataProvider = LibrarySystem.Provider as MasterDataProvider;
            if (
	            masterDataProvider == null || 
	            _libEntity == null
				) {
                Break();
                return;
            }

            if (_window3D == null)
                UpdateAndSerialize(masterDataProvider);
            else
                UpdateOnScene(masterDataProvider);

            // Finish is skipped once a branch has ended the command: a failed one has called Break,
            // and the scene update finishes itself, so the end is never reported twice.
            if (base.Status != CommandStatus.FINISHED_UNSUCCESSFUL && !IsFinished)
                Finish();
        }

        private void UpdateAndSerialize(MasterDataProvider provider)
        {
            // Only a MasterDataProxyStorage can open the part's storage by GuidVer, so any other
            // storage type ends the command.
            MasterDataProxyStorage masterDataProxyStorage = provider?.GetStorageReadWrite() as MasterDataProxyStorage;
            if (masterDataProxyStorage == null)
            {
                Break();
                return;
            }

            // fid stays -1 until the storage has been opened, and the finally block passes
            // whatever value it holds to StorageClose.
            int fid = -1;
            try
            {
                // The pattern is looked up before the storage is opened, so a part with no pattern
                // is broken off without touching its stored data.
                ConnectionPointsPattern connectionPointsPattern = GetPattern(provider);
                if (connectionPointsPattern == null)
                {
                    Break();
                    return;
                }

                // Opens the part's storage for writing by GuidVer. A handle of zero or less
                // returns without Break, so the caller goes on to Finish.
                fid = masterDataProxyStorage.StorageOpenWrite(_libEntity.GuidVer);
                if (
                    fid <= 0		                                            // if opening of connection point pattern was unsuccessful
                    )
                    return;

                // The graphics are loaded into a new, detached scene tree, so nothing in any open
                // window is changed.
                LoadingContext loadingContext = new LoadingContext("ConnectionPointPatternUpdateContext");
                SceneNode root = SceneNode.CreateNewNode(loadingContext);

                Dictionary<string, string> dictionary;
                LibPartLoader.LoadEntityGraphics3D(null, loadingContext, fid, masterDataProxyStorage, root.Renderable, false, out dictionary, null, true, SerializerLifetime.Normal, false);
                // An empty list ends the command. That happens when the stored "pin_list" buffer
                // is missing or empty, or when the loaded tree holds no pins.
                List<R3DPin> list = LoadPinRenderables(root, masterDataProxyStorage, fid);
                if (list.IsNullOrEmpty())
                {
                    Break();
                    return;
                }
                
                // False means no pin was updated, for example because no keys matched; nothing is
                // written back and the caller still finishes.
                bool synchronized = SynchronizePinsProperties(connectionPointsPattern, list, provider);
                if (!synchronized)
                    return;

                // Writes the updated tree into "MainStruct" through the same handle, before the
                // finally block closes it.
                ISceneNodeSerializerBase std = SceneNodeSerializerFactory.GetSTDSerializer(masterDataProxyStorage, fid, "MainStruct");
                std.Serialize(root, true, false, false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and end the command; the finally block still closes the
                // handle.
                Logger.WriteError(ex.Message);
                Break();
            }
            finally
            {
                masterDataProxyStorage.StorageClose(fid, false);
            }
        }

        /// <summary>
        /// Gathers every R3DPin below the root, at any depth, and gives each one the PinInfo stored
        /// under its ID in the "pin_list" buffer. If the buffer does not deserialize to a
        /// PinInfoList, the pins are returned with the PinInfo they already had.
        /// </summary>
        private List<R3DPin> LoadPinRenderables(SceneNode root, MasterDataProxyStorage storage, int fid)
        {
            List<R3DPin> list = root.Renderable.ChildrenFlat().OfType<R3DPin>().ToList();

            byte[] data = storage.StorageGetDataBuffer(fid, "pin_list", false);
            if (
				data == null || 
	            data.Length == 0
				)
                return new List<R3DPin>();

            object obj = FileManager.DeserializeObject(data);
            PinInfoList pinInfoList;
            if ((pinInfoList = (obj as PinInfoList)) != null)
            {
                list.ForEach(delegate (R3DPin renderable)
                {
                    if (pinInfoList.Contains(renderable.ID))
                    {
                        PinInfo pinInfo = pinInfoList[renderable.ID];
                        renderable.PinInfo = pinInfo;
                    }
                    else
                    {
                        // A pin whose ID is not in the stored list is reported through
                        // RedPillMod.Fail and keeps its current PinInfo.
                        RedPillMod.Fail("dev.reviewer", "Renderable " + renderable.ID + " was not found in serialized pinInfoList", false);
                    }
                });
            }

            return list;
        }

        /// <summary>
        /// Updates the pins already shown in the window, with a progress dialog and a wait cursor,
        /// and finishes the command itself.
        /// </summary>
        private void UpdateOnScene(MasterDataProvider provider)
        {
            IProgressWithMessage progressWithMessage = SimpleIoCContainer.GetInstance<IProgressWithMessage>(null);
            progressWithMessage.ShowInTaskbar = false;

            using (WaitCursor.Using)
            {
                progressWithMessage.BeginProgress(string.Empty, false);
                progressWithMessage.DoProgress(0f, UpdateConnectionPointPattern);

                try
                {
                    ConnectionPointsPattern connectionPointsPattern = GetPattern(provider);
                    if (connectionPointsPattern == null)
                    {
                        Break();
                        return;
                    }

                    // Progress jumps to half once the pattern lookup, the database step, has
                    // returned.
                    progressWithMessage.DoProgress(0.5f, UpdateConnectionPointPattern);
                    
                    List<R3DPin> list = _window3D
                        .Scene
                        .ChildrenFlat()
                        .OfType<R3DPin>().ToList();

                    // The result is not checked, so the scene is redrawn and the command finishes
                    // even when no pin matched.
                    SynchronizePinsProperties(connectionPointsPattern, list, provider);

                    _window3D.Render();
                    Finish();
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex.Message);

                    // Resets the progress bar before Break; EndProgress in the finally block then
                    // closes it on every exit, including the early return.
                    progressWithMessage.DoProgress(0f, string.Empty);
                    Break();
                }
                finally
                {
                    progressWithMessage.EndProgress();
                }
            }
        }

        private ConnectionPointsPattern GetPattern(MasterDataProvider provider)
        {
            ConnectionPointsPattern result;

            ConnectionPointPatternFinder patternFinder = new ConnectionPointPatternFinder();
            // The lookup runs inside its own serializable transaction, which is disposed as soon
            // as the pattern has been read.
            using (IDbTransaction transaction = provider.ActiveConnection.BeginTransaction(IsolationLevel.Serializable, ""))
            {
                // A part with no variant is looked up as variant "1"; SynchronizePinsProperties
                // uses the same default.
                result = patternFinder.GetConnectionPointPattern(_libEntity.PartNumber, _libEntity.Variant ?? "1", transaction);
            }

            return result;
        }

        /// <summary>
        /// Matches pattern points to enabled pins by pin key and applies each point's position and
        /// direction. It returns true if at least one pin matched, and false on empty input or when
        /// no key matched.
        /// </summary>
        private bool SynchronizePinsProperties(ConnectionPointsPattern pattern, List<R3DPin> pinRenderables, MasterDataProvider provider)
        {
            bool result = false;

            if (
				pattern.ConnectionPoints.Count == 0 ||
                pinRenderables.Count == 0
				)
                return false;

            // read offset from macro
            Point3 pintPattern3DOffset = Point3.Zero;

            // The macro's LowerLeftBackCorner shifts every pattern position. If reading the macro
            // fails, or no macro is found, the offset stays zero.
            try
            {
                using (IDbTransaction transaction = provider.ActiveConnection.BeginTransaction(IsolationLevel.Serializable, ""))
                {
                    string elementSubVariant = _libEntity.Variant ?? "1";

                    string macroPath = P8MacroFinder.GetMacroPath(_libEntity.PartNumber, elementSubVariant, transaction);
                    Quadato3DMacro emaMacro = P8MacroFinder.GetEmaMacro(_libEntity.PartNumber, elementSubVariant, macroPath, provider.ActiveConnection);
                    if (emaMacro != null)
                        pintPattern3DOffset = emaMacro.LowerLeftBackCorner;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex.Message);
                Logger.WriteError("Could not get position from EMA macro, 0,0,0 will be used instead.");
            }

            // get dict of all pins for fast search
            Dictionary<string, R3DPin> renderablesDictionary = new Dictionary<string, R3DPin>();
            // Only pins whose PinInfo is enabled can be matched. When two pins share a key, the
            // first one in list order keeps the key.
            foreach (R3DPin renderable in pinRenderables)
			{
                PinInfo pinInfo = renderable.PinInfo;
                if (pinInfo?.Enabled == true)
                {
                    string pinKey = PlatformCore.Helper.PinNameHelper.CreatePinKey(renderable.PinInfo);
                    if (renderablesDictionary.ContainsKey(pinKey) == false)
                        renderablesDictionary.Add(pinKey, renderable);
                }
            }

            // Pattern points that have no matching pin are skipped without any message.
            foreach (var pattern3DPin in pattern.ConnectionPoints)
            {
                string key = PlatformCore.Helper.PinNameHelper.CreatePinKey(pattern3DPin);
                renderablesDictionary.TryGetValue(key, out R3DPin locRenderable);

                // update pin position
                if (locRenderable != null)
                {
                    result = true;
                    // For example, a point at PositionWithOffset (10, 0, 5) with a macro corner at
                    // (2, 1, 0) places the pin at (12, 1, 5).
                    locRenderable.Translation = (Vector3)(pattern3DPin.PositionWithOffset + pintPattern3DOffset);
                    locRenderable.Orientation = pattern3DPin.Direction;

                    if (pattern.OverallCrossSection != null)
                    {
                        // Scale is sqrt(NumVal/π), the radius of a circle whose area is NumVal.
                        // For example, a NumVal of 2.5 gives 2.5/π ≈ 0.796, so the scale is about
                        // 0.892 on all three axes.
                        float scale = MathUtils.Sqrt((float)(pattern.OverallCrossSection.NumVal / (float)Math.PI));
                        locRenderable.Scale = new Vector3(scale, scale, scale);
                    }
                }
            }

            return result;
        }
    }
}
