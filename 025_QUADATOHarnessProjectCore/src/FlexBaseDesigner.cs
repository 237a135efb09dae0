/*
 * Adds 3D scene handling to a project organizer around one lazily created LoadingContext, which
 * the scene root, renderable params and scene loaders all share. ReadData creates the context
 * before the base read. For files in the new scene format, it then attaches a shared library scene
 * loader to each part's scene node; other files load graphics through a static context hook.
 * Saving first moves shared geometries of old-format library parts into library storage, then
 * leaves scene serialization to subclasses. Static helpers map an occurrence to the one that
 * stands for it in graph, assembly, pattern or constraint views.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using System;
using System.IO;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Graphicals;

namespace QUADATO.Harness.ProjectCore
{
	public abstract class FlexBaseDesigner : FlexBaseOrganizer
	{
		private LoadingContext _context;
		private Occurrences.Designer.OccurrenceMaterialResolver _materialResolver;

		public abstract bool ActiveDimensionEnabled { get; }

		protected FlexBaseDesigner() {}
		protected FlexBaseDesigner(string name, FlexProject project) : base(name, project) {}

		/// <summary>
		/// ReadData calls this first; repeated calls keep the existing context and resolver.
		/// </summary>
		private void InitContext() {
			if(_context != null)
				return;
			// The resolver is also kept in its own field so that DisposeData can dispose it
			// separately from the context.
			_context = new LoadingContext(GetType().Name) {
				InstanceMaterialResolver = _materialResolver =
					new Occurrences.Designer.OccurrenceMaterialResolver(this)
			};
		}

		/// <summary>
		/// A subpart becomes its parent part, and a pin with a connector becomes that connector. A
		/// coordinate system becomes its first BaseGraphOcc master if there is one. A leading-part
		/// point becomes its OccLeadingPart master. A node becomes its wire or, when it has no
		/// wire, its control path.
		/// </summary>
		public static BaseOccurrence GetParentGraphRepresentativeOcc(BaseOccurrence occ) {
			if(occ == null)
				return null;
			if(occ is OccSubPart subPart)
				occ = subPart.GetParentPart();
			if(occ != null) {
				// The type is captured after the subpart step but before the pin and
				// coordinate-system substitutions, and it is compared exactly, so subclasses of
				// the two point types are not redirected.
				var occType = occ.GetType();
				if(occ is OccPin pin && pin.Connector != null)
					occ = pin.Connector;
				if(occ is OccCoordinateSystemBase) {
					var parentPart = occ.ParentOrganizer.GetMasterOccsFirstIs<BaseGraphOcc>(occ);
					if(parentPart != null)
						occ = parentPart;
				}
				if(occType == typeof(OccEndPointLeadingPart) || occType == typeof(OccPointLeadingPart))
					occ = occ.ParentOrganizer.GetMasterOccsFirstIs<OccLeadingPart>(occ);
			}
			if(occ is OccNode occNode)
				return occNode.GetWire() as BaseOccurrence ?? occNode.GetControlPath();
			return occ;
		}

		/// <summary>
		/// An assembly or pattern subpart without a master stays unchanged and skips the graph
		/// mapping.
		/// </summary>
		public static BaseOccurrence GetParentRepresentativeOcc(BaseOccurrence occ) {
			if(occ == null)
				return null;
			if(occ.IsAssemblySubpart()) {
				var master = occ.GetMasterAssembly();
				if(master != null)
					occ = master;
			} else if(occ.IsPatternSubpart()) {
				var master = occ.GetMasterPattern();
				if(master != null)
					occ = master;
			} else
				occ = GetParentGraphRepresentativeOcc(occ);
			return occ;
		}

		public static BaseOccurrence GetParentConstraintRepresentativeOcc(BaseOccurrence occ) {
			if(occ == null)
				return null;
			// Constraints keep the subpart itself rather than its assembly, pattern or parent
			// part.
			if(occ is OccSubPart)
				return occ;
			return GetParentRepresentativeOcc(occ);
		}

		public override FlexVariant Variant {
			get { return Project.GetVariant(this); }
		}

		public LoadingContext LoadingContext { get { return _context; } }

		protected override IRenderable CreateSceneManagerRoot() {
			// The root gets whatever _context holds, which is null if InitContext has not run.
			return new R3DEmpty(false, new RenderableParams { LoadingContext = _context });
		}

		/// <summary>
		/// Both objects are nulled after disposal so that a later InitContext builds fresh ones.
		/// </summary>
		public override void DisposeData() {
			base.DisposeData();
			if(_context != null) {
				_context.Dispose();
				_context = null;
			}
			if(_materialResolver != null) {
				_materialResolver.Dispose();
				_materialResolver = null;
			}
		}

		public override IRenderableParams GetRenderableParams() {
			// The current view is used when it implements IRenderableParams; otherwise a new
			// params object carries the shared context.
			return CurrentView as IRenderableParams ?? new RenderableParams { LoadingContext = LoadingContext };
		}

		protected override void Upgrade() {
			// Designers with a compatibility version below 9.2 get their cached pin library
			// entities re-saved.
			if(CompatibilityVersion < new Version(9, 2))
				LibraryPool?.ReSaveCachedLibEntity<PinBaseEnt>();
		}

		internal void SetReaderStatus(DataReaderStatus status) { _readerStatus = status; }

		protected override bool ReadData(IFlexReader flxReader, bool loadGraphics) {
			InitContext();
			var res = base.ReadData(flxReader, loadGraphics);

			if(loadGraphics) {
				// LoadSceneGraphics checks the same NEW_SER_FLAG chunk to choose its path, so
				// loaders are set up only for files that take the new loader path.
				if(flxReader.ReadChunk("NEW_SER_FLAG") != null) {
					FlexBaseDesignerData.SetUpLoaders(_context, _data.GetAllOccurrences().Values, LibraryPool.LibraryProvider, LibraryPool, bo => bo.GetSceneNode());}
			}
			return res;
		}

		protected override void LoadSceneGraphics(IFlexReader flxReader, LibPoolBase fl, bool forceRenumber) {
			if(flxReader.ReadChunk("NEW_SER_FLAG") == null) {
				// The static hook exposes this designer's context to the older load path for the
				// duration of the base call and is cleared afterwards.
				LoadingContext.GetLoadingContextFunc = () => _context;
				base.LoadSceneGraphics(flxReader, fl, forceRenumber);
				LoadingContext.GetLoadingContextFunc = null;
			} else {
				var loader = new SceneLoaderFlex(flxReader as IFlexWriter, GetOrganizerDataName()) { ForceRenumber = forceRenumber };
				loader.LoadData(SerializerLifetime.LoadContext, readOnly:true, context:_context);
				loader.AddToScene(_renderableRoot, out _);
				// The renumber dictionary is kept only when forceRenumber is set; otherwise it is
				// cleared to null.
				_rndrLoadingRenumberDict = forceRenumber ? loader.RndRenumberDict : null;
			}
		}

		protected override void WriteSceneData(IGraphicsControl ctr, IFlexWriter flxWriter, ProgressHandler progressHandler) {
			var ser = SceneNodeSerializerFactory.GetIFlexSerializer(flxWriter, GetOrganizerDataName());
			var sceneNode = (ctr as GraphicsControl_New).SceneNode;
			// Conversion runs when the scene has no loader, its loader is non-include, or the pool
			// still lists old imported files.
			if(sceneNode.Loader == null || sceneNode.Loader.IsNonInclude || LibraryPool.OldImportedFilesExists())
				SaveOldVersionSharedGeometries(sceneNode);
			SerializeSceneData(ser, sceneNode);
		}

		protected override void WriteData(IFlexWriter flxWriter) {
			base.WriteData(flxWriter);
		}

		/// <summary>
		/// The default is a partial save that changes save flags. The designer counts as old when
		/// the scene has no loader or has a non-include loader.
		/// </summary>
		protected virtual void SaveOldVersionSharedGeometries(SceneNode scene) {
			SaveOldVersionSharedGeometries(scene, false, true, scene.Loader == null || scene.Loader.IsNonInclude);
		}

		/// <summary>
		/// Each library ID and version is handled once; three parts sharing one GUIDVer cause a
		/// single conversion. For old designers, or IDs flagged as old imported, the part's shared
		/// geometries go to library storage under NEW_SER_POOL unless that buffer already exists.
		/// </summary>
		protected void SaveOldVersionSharedGeometries(SceneNode scene, bool fullSave, bool changeSaveFlag, bool oldDesigner) {
			ILibraryProvider provider = LibraryPool.LibraryProvider;
			var processed = new System.Collections.Generic.HashSet<GUIDVer>();
			int storage;
			foreach (var part in GetOrganizerOccurrences().OfType<ILibraryPart>().OfType<BaseGraphOcc>()) {
				var id = new GUIDVer(part.LibID, part.LibVersion);
				if (processed.Contains(id))
					continue;
				processed.Add(id);
				if (oldDesigner || LibraryPool.IsOldImportedFile(id)) {
					var nonCached = (BaseRenderable_New) part.GetRenderable();
					var std = provider.GetStorageReadWrite();
					// -1 marks that no storage was opened because the provider has no read-write
					// storage.
					storage = std?.StorageOpenWrite(id) ?? -1;
					if (std != null && std.StorageGetDataBuffer(storage, "NEW_SER_POOL") == null) {
						var newStdSer = SceneNodeSerializerFactory.GetSTDSerializer(std, storage);
						newStdSer.SerializeSharedGeometries(nonCached.Node.AllSubNodesWithThis(), fullSave, changeSaveFlag);
						std.StorageSaveImmediately(storage, "NEW_SER_POOL", ControlSceneManager.NEW_SER_POOL_BIN);
					}
					std?.StorageClose(storage);
					// The ID is unflagged even when the buffer already existed or no storage was
					// available.
					LibraryPool.RemoveOldImportedFile(id);
				}
			}
		}

		/// <summary>
		/// This returns false only when a readable request fails its read, and that read always
		/// uses Full whatever readRequest says. Offscreen graphics are created only for designers
		/// that are not opened.
		/// </summary>
		public bool ReadFullOnBackground(DataReaderRequest readRequest = DataReaderRequest.Full, bool forceGfxInit = false) {
			if(CanRead(readRequest) && !Read(DataReaderRequest.Full))
				return false;
			if(!IsOpened) {
				// && binds tighter than ||, so forceGfxInit alone is enough; otherwise the view
				// must be missing or empty and the compatibility version must be below 4.0.
				if(forceGfxInit || (CurrentView == null || CurrentView is EmptyGraphicsControl) && CompatibilityVersion < new Version(4, 0))
					InitOffscreenGfxAndScene();
			}
			return true;
		}

		/// <summary>
		/// The offscreen control is chosen by document type. The pending renderable root's children
		/// move into its scene, and the root is cleared so they are not added twice.
		/// </summary>
		public void InitOffscreenGfxAndScene() {
			if(CurrentView != null) {
				CurrentView.Dispose();
				CurrentView = null;
			}
			GraphicsControl_New control = null;
			if(GetDocumentType() == FlexDocType.Workspace)
				control = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE, default(DriverType), default(AntialiasingType)) as GraphicsControl_New;
			else if(GetDocumentType() == FlexDocType.Workdesk)
				control = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK, default(DriverType), default(AntialiasingType)) as GraphicsControl_New;
			control.LoadingContext = LoadingContext;
			control.ForceInit();
			CurrentView = control;
			if(RenderableRoot != null) {
				// Dirty processing is switched off while the children are moved and switched back
				// on before UpdateScene.
				RenderableConfig.Process_Dirty = false;
				var scene = control.Scene;
				foreach(var child in RenderableRoot.Children)
					scene.Add(child);
				RenderableRoot = null;
				RenderableConfig.Process_Dirty = true;
			}
			control.UpdateScene(true);
			if(Camera != null)
				control.Camera = Camera.Clone() as Graphics.Camera;
		}

		public void DisposeDataReadOnBackground() {
			// This acts only on a background-read designer: one that is not opened and whose
			// reader reached Full.
			if(!IsOpened && ReaderStatus == DataReaderStatus.Full) {
				((IDisposable)CurrentView)?.Dispose();
				_context?.TestRegisteredSerializers(false);
				DisposeData();
			}
		}

		protected abstract void SerializeSceneData(ISceneNodeSerializer ser, SceneNode sceneNode);

		#region Hybrid

		public abstract class FlexBaseDesignerData : FlexOrganizerData
		{
			#region Constructors

			public FlexBaseDesignerData() {}
			public FlexBaseDesignerData(FlexBaseDesigner org) : base(org) {}

			#endregion

			protected override bool CorrectContentData() {
				var res = false;
				// The non-short-circuit | runs both the base correction and the constraint
				// cleanup; the result is true if either changed something.
				return res | base.CorrectContentData() | CorrectConstraints();
			}

			/// <summary>
			/// One loader per library ID and version is registered with the context at File
			/// lifetime and reused for every later node with that ID. If parts A and B share a
			/// GUIDVer, A creates the loader and B receives the same one. Nodes that getNode
			/// returns as null, and IDs without a pool file, get no loader.
			/// </summary>
			internal static void SetUpLoaders(LoadingContext context, System.Collections.Generic.IEnumerable<BaseOccurrence> occs, ILibraryProvider std, LibPoolBase pool, Func<BaseGraphOcc, SceneNode> getNode) {
				var loaders = new System.Collections.Generic.Dictionary<GUIDVer, ISceneLoader>();
				foreach (var occ in occs.OfType<ILibraryPart>().OfType<BaseGraphOcc>()) {
					var node = getNode(occ);
					if(node is null)
						continue;
					var id = new GUIDVer(occ.LibID, occ.LibVersion);
					if (loaders.ContainsKey(id)) {
						node.Loader = loaders[id];
						Log.WriteVerbose("Set loader for {0} - {1}".FormatMe(occ.Name, id));
					} else if (pool.PoolFileExists(id)) {
						var loader = new SceneLoaderStd(std.StorageRead, "MainStruct", true, id) {Lifetime = SerializerLifetime.File};
						context.RegisterSerializer(loader, loader.Lifetime);
						Log.WriteVerbose("Create loader for {0} - {1}".FormatMe(occ.Name, id));
						loaders[id] = loader;
						node.Loader = loader;
					}
				}
			}

			/// <summary>
			/// Constraints missing a master or a slave are reported with their count and names,
			/// then disposed. The method returns true when any were removed.
			/// </summary>
			private bool CorrectConstraints() {
				var objToRemove = (from c in _organizer.GetOrganizerOccurrences().OfType<BaseOccConstraint>()
					where c.ConstraintMasterInternal == null || c.ConstraintSlaveInternal == null
					select c).ToList();
				if(EnumerableExtension.IsNullOrEmpty(objToRemove))
					return false;
				RedPillMod.FailByPET("Removed {0} corrupted constraints:\n{1}".FormatMe(objToRemove.Count, (from c in objToRemove select c.Name).Aggregate(", ")));
				objToRemove.ForEach(o => o.Dispose());
				return true;
			}
		}

		#endregion
	}
}
