using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// An organizer as container for complex entity.<br/>
    /// FlexComplexEntity is a derived class of FlexBaseDesigner.
    /// </summary>
    public class FlexComplexEntity : FlexBaseDesigner
    {
        /// <summary>
        /// file extension of this type
        /// </summary>
        public const string EXTENSION = "hxce";
        private ComplexEntityLibPool _libPool;
        private FlexContainer _cont;

        private Dictionary<string, BaseRenderable_New> _rnds;

        /// <summary>
        /// The preview camera: a clone of the current view's camera, fitted to the scene on request.
        /// </summary>
        public override CameraBase CreatePreviewCamera(bool fit)
        {
            var previewCamera = CurrentView.Camera.Clone();
            if (fit)
                previewCamera = CurrentView.GetFittedCamera(CurrentView.Scene, previewCamera);
            return previewCamera;
        }

        protected FlexComplexEntity()
            : base()
        {
        }

        /// <summary>
        /// creates an empty instance
        /// </summary>
        /// <param name="container">underlying flex container</param>
        /// <param name="sourceEnvironment">occuring run environment</param>
        public FlexComplexEntity(FlexContainer container, CmdRunEnv sourceEnvironment)
            : this()
        {
            // SourceEnvironment writes through ComplexEntityData, which is _data cast to
            // FlexComplexEntityData. The data object must therefore already exist at this point,
            // or the assignment fails on a null reference.
            this._cont = container;
            this.SourceEnvironment = sourceEnvironment;
        }

        /// <summary>
        /// Gets or sets the occurrence registered under the given ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BaseOccurrence this[string id]
        {
            // Both accessors forward to the data object and have the same null preconditions.
            get { return this.ComplexEntityData[id]; }
            set { ComplexEntityData[id] = value; }
        }

        /// <summary>
        /// The environment where the creator of the instance was running.
        /// </summary>
        public CmdRunEnv SourceEnvironment
        {
            get { return ComplexEntityData.SourceEnvironment; }
            private set { ComplexEntityData.SourceEnvironment = value; }
        }

        /// <summary>
        /// dictionary containing as key the guid of soure scene graphics as value the generated ID string in loaded scene graphics.
        /// </summary>
        public Dictionary<string, string> SceneGraphicsRenumber
        {
            get { return this._rndrLoadingRenumberDict; }
        }

        /// <summary>
        /// Creates the data object on first request so that later calls return the same instance.
        /// </summary>
        public override FlexOrganizerData GetOrganizerData()
        {
            if (this._data == null)
                this._data = new FlexComplexEntityData(this);
            return this._data;
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.ComplexEntity;
        }

        public override string GetOrganizerDataName()
        {
            return FlexComplexEntity.EXTENSION;
        }

        public override string MsgPrefix { get { return "ComplexEntity"; } }

        public override string GetFileExtension()
        {
            // The backup prefix is prepended, so backup copies differ from the plain extension.
            return this.GetBackupPrefix() + FlexComplexEntity.EXTENSION;
        }

        public override LibPoolBase LibraryPool
        {
            get { return this._libPool; }
        }

        public override string Path
        {
            get { return "ComplexEntityOrganizer"; }
        }

        protected override void OnOccurrenceAdded(BaseOccurrence occ)
        {
            // The occurrence is registered in the ID pool before the base notification, so
            // handlers in the base can already find it by ID.
            this[occ.ID] = occ;
            base.OnOccurrenceAdded(occ);
        }

        public override bool ActiveDimensionEnabled
        {
            // Active dimensions are enabled only when the creator ran in the interactive 2D
            // graphics environment.
            get { return this.SourceEnvironment == CmdRunEnv.Interactive2DGraphics; }
        }

        public override BaseOccurrence GetOccurrenceByID(string id)
        {
            return this[id];
        }

        /// <summary>
        /// Renderables added through AddRenderablesToDict take priority. A missing or null entry
        /// falls back to the base lookup.
        /// </summary>
        public override IRenderable GetRenderableByID(string id)
        {
            if (_rnds != null && _rnds.TryGetValue(id, out var regPoint) && regPoint != null)
                return regPoint;

            // else
            return base.GetRenderableByID(id);
        }

        #region Core_FlexOrganizer
        /// <summary>
        /// Delegates an ID change to the data pool so that the old key does not remain.
        /// </summary>
        protected override void SwapInHash(BaseOccurrence occ, string oldID)
        {
            ComplexEntityData.Register(occ, oldID);
        }

        protected override bool RenumberSceneGraphicsOnLoad
        {
            get { return true; }
        }

        /// <summary>
        /// Content lives inside the container, so there is no separate file to lock.
        /// </summary>
        protected override void LockFile(string path)
        {
        }

        /// <summary>
        /// Existing targets are handled by mode. Ignore keeps the target. OverWriteIfNew keeps it
        /// only when the target was changed later than the source, so equal times still overwrite.
        /// OverWrite always replaces it. The old content is removed first so the container copy
        /// starts from an absent target.
        /// </summary>
        protected override void CopyFile(string sourcepath, string targetPath, OVER_MODE mode)
        {
            if (this.FileExists(targetPath))
            {
                switch (mode)
                {
                    case OVER_MODE.NO_OVERWRITE:
                        return;
                    case OVER_MODE.UPDATE:
                        if (this.GetFileTime(targetPath, FILE_TIME.LAST_MODIFIED) > this.GetFileTime(sourcepath, FILE_TIME.LAST_MODIFIED))
                            return;

                        this._cont.RemoveContent(targetPath);
                        break;
                    case OVER_MODE.OVERWRITE:
                        this._cont.RemoveContent(targetPath);
                        break;
                }
            }

            this._cont.CopyContent(sourcepath, targetPath);
        }

        /// <summary>
        /// The force flag is not used. Content is removed from the container unconditionally.
        /// </summary>
        protected override void DeleteFile(string path, bool force)
        {
            this._cont.RemoveContent(path);
        }

        protected override bool FileExists(string path)
        {
            return this._cont.Contains(path);
        }

        protected override DateTime GetFileTime(string path, FILE_TIME ftime)
        {
            return this._cont.GetFileTime(path, ftime);
        }

        protected override void ReleaseFile(string path)
        {
            this._cont.ReleaseContent(path);
        }

        /// <summary>
        /// forceDezip is not used. The container supplies the reader.
        /// </summary>
        protected override IFlexReader OpenRead(string path, bool forceDezip)
        {
            return this._cont.GetReader(path);
        }

        /// <summary>
        /// Existing content is reopened for writing. Otherwise new content is created with a load
        /// type mapped from the stream type. Compression, window size and forced deletion are not
        /// used here.
        /// </summary>
        protected override IFlexWriter OpenUpdate(string path, FlexStreamFileType type, bool compressed, int wndSize, bool forceDeleteFile)
        {
            if (this._cont.Contains(path))
                return this._cont.GetWriter(path);

            return this._cont.CreateContent(path, FlexContainer.FileTypeToLoadType(type));
        }

        /// <summary>
        /// The library pool is rebuilt from the container before the base read, so anything the
        /// base read resolves through LibraryPool sees a fresh pool rather than one left from an
        /// earlier read.
        /// </summary>
        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            this._libPool = new ComplexEntityLibPool(this._cont);

            if (!base.ReadData(flxReader, loadGraphics))
                return false;

            return true;
        }

        /// <summary>
        /// Serializes the scene data
        /// </summary>
        /// <param name="ser"></param>
        /// <param name="sceneNode"></param>
        protected override void SerializeSceneData(ISceneNodeSerializer ser, SceneNode sceneNode)
        {
            ser.SerializeWithStyles(sceneNode, false, true);
        }

        protected override void SaveOldVersionSharedGeometries(SceneNode scene)
        {
            this.SaveOldVersionSharedGeometries(scene, true, false, true);
        }
        #endregion
        #region extension
        /// <summary>
        /// - add source renderables to dictionary.
        /// </summary>
        /// <param name="rnds"></param>
        public void AddRenderablesToDict(IEnumerable<IRenderable> rnds)
        {
            // The first call builds the dictionary with ToDictionary, which throws on a duplicate
            // ID within that batch. Later calls append through AddRange. Only BaseRenderable_New
            // items are kept, and others are silently skipped.
            if (this._rnds == null)
                this._rnds = rnds.OfType<BaseRenderable_New>().ToDictionary(r => r.ID, r => r);
            else
                this._rnds.AddRange(rnds.OfType<BaseRenderable_New>(), r => r.ID);
        }

        /// <summary>
        /// Set up loaders for occurences coming from the source library pool
        /// </summary>
        /// <param name="context"></param>
        /// <param name="occs"></param>
        /// <param name="sourceLibPool"></param>
        /// <param name="nodes">The original nodes in the design document</param>
        /// <param name="getNodeID">Function for getting the geometry node ID from an occurrence. e.g. (bgo) => bgo.GeometryGuidA</param>
        public static void SetUpLoaders(LoadingContext context, IEnumerable<BaseOccurrence> occs, LibPoolBase sourceLibPool, IEnumerable<SceneNode> nodes, Func<BaseGraphOcc, Guid> getNodeID, SerializerLifetime lifetime = SerializerLifetime.OnCloneAndCloseDocuments)
        {
            // A lookup is used instead of a dictionary so that duplicate node IDs do not throw.
            // The first node with a given ID is taken.
            var nLook = nodes.ToLookup(n => n.ID);
            FlexComplexEntity.SetUpLoaders(context, occs, sourceLibPool,
                (bo) =>
                {
                    var nid = getNodeID(bo);
                    // An empty GUID means the occurrence has no geometry node, so null is returned
                    // without searching.
                    if (nid == Guid.Empty) return null;
                    return nLook[nid].FirstOrDefault();
                },
                lifetime);
        }


        /// <summary>
        /// Set up loaders for occurences coming from the source library pool
        /// </summary>
        /// <param name="context">ec.LoadingContext</param>
        /// <param name="occs">The occurrences to setup the loaders for</param>
        /// <param name="sourceLibPool">The library pool containing the geometry</param>
        /// <param name="getNode">Function for getting the geometry node. e.g.(bo) => (bo.A.Generator as BasicNodeGenerator)?.Serializers. FirstOrDefault() </param>
        /// <param name="lifetime">The serializer lifetime.</param>
        public static void SetUpLoaders(LoadingContext context, IEnumerable<BaseOccurrence> occs, LibPoolBase sourceLibPool, Func<BaseGraphOcc, SceneNode> getNode, SerializerLifetime lifetime = SerializerLifetime.OnCloneAndCloseDocuments)
        {
            // The lifetime argument is not passed on to the base setup.
            FlexBaseDesigner.FlexBaseDesignerData.SetUpLoaders(context, occs, sourceLibPool.LibraryProvider, sourceLibPool, getNode);
        }

        /// <summary>
        /// Creates the pool lazily so that CreateLibPool works even when ReadData has not run yet.
        /// </summary>
        private ComplexEntityLibPool CheckLibPool()
        {
            if (this._libPool == null)
                this._libPool = new ComplexEntityLibPool(this._cont);

            return this._libPool;
        }

        /// <summary>
        /// Create the lib-pool view which is usually restricted to the complex entities contained libs.
        /// </summary>
        public void CreateLibPool(ILibraryProviderRead provider)
        {
            // Restricts the pool to the GUID and version pairs of this organizer's own
            // occurrences.
            this.CreateLibPool(this.GetOrganzierOccurrencesGuidVers(), provider);
        }

        /// <summary>
        /// Create the lib-pool view which is usually restricted to the complex entities contained libs.
        /// </summary>
        void CreateLibPool(IEnumerable<GUIDVer> gvs, ILibraryProviderRead provider)
        {
            this.CheckLibPool();
            this._libPool.ImportLibEntities(gvs, provider);
        }
        #endregion

        /// <summary>
        /// User-Pointer for internals
        /// </summary>
        public FlexComplexEntityData ComplexEntityData => _data as FlexComplexEntityData;

        #region sub-classes

        /// <summary>
        /// User-Data for internals
        /// </summary>
        [Serializable]
        [SerializedClass("flexCEdata")]
        public class FlexComplexEntityData : FlexBaseDesigner.FlexBaseDesignerData
        {
            #region Datenelemente
            [Serialized("env")]
            /// <summary>
            /// The environment where the creator of the instance was running.
            /// </summary>
            protected CmdRunEnv _sourceEnv;

            /// <summary>
            /// Pool of occurrences
            /// </summary>
            [NonSerialized]
            protected Dictionary<string, BaseOccurrence> _occPool;
            #endregion

            #region Konstuktoren
            /// <summary>
            /// The pool is created in both constructors because the field is NonSerialized and
            /// would otherwise be null on an instance built without this constructor.
            /// </summary>
            public FlexComplexEntityData(FlexComplexEntity cplxEnt)
                : base(cplxEnt)
            {
                this._occPool = new Dictionary<string, BaseOccurrence>();
            }

            public FlexComplexEntityData()
            {
                this._occPool = new Dictionary<string, BaseOccurrence>();
            }
            #endregion

            #region properties
            /// <summary>
            /// Gets or sets the occurrence registered under the given ID.
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public BaseOccurrence this[string id]
            {
                // Returns null for a null ID, a missing pool or an unknown ID rather than
                // throwing, so callers such as GetOccurrenceByID must handle null.
                get
                {
                    if (id != null && this._occPool != null && this._occPool.TryGetValue(id, out var el))
                        return el;

                    // else
                    return null;
                }
                // A null ID throws from the dictionary. Assigning null stores a null entry, which
                // the getter then returns as null.
                set
                {
                    if (this._occPool != null)
                        this._occPool[id] = value;
                }
            }

            /// <summary>
            /// The environment where the creator of the instance was running.
            /// </summary>
            public CmdRunEnv SourceEnvironment
            {
                get { return this._sourceEnv; }
                internal set { this._sourceEnv = value; }
            }
            #endregion

            #region extension
            /// <summary>
            /// Re-keys an occurrence whose ID changed: the entry under oldID is dropped and the
            /// occurrence is stored under its current ID. A null or unknown oldID simply adds or
            /// replaces the entry. If two occurrences share an ID, the last one registered wins.
            /// </summary>
            public void Register(BaseOccurrence occ, string oldID = null)
            {
                if (oldID != null && this._occPool.ContainsKey(oldID))
                    this._occPool.Remove(oldID);

                this._occPool[occ.ID] = occ;
            }

            /// <summary>
            /// After deserialization _occPool is empty because it is not serialized, so every
            /// loaded occurrence is re-registered by ID before the base class finishes. Lookups
            /// through the indexer depend on this running first.
            /// </summary>
            public override void AfterDeserialize()
            {
                foreach (var occ in this._occurrences)
                    this._occPool[occ.ID] = occ;

                base.AfterDeserialize();
            }


            #endregion
        }
        #endregion
    }
}
