/*
 * Defines a generic base for documents that belong to a project, plus the revision document and
 * its serialized data. FlexProjectEntity sets the document type in its constructor and resolves
 * the owning project lazily. FlexRevision writes its FlexRevisionData as one serialized chunk and
 * reads it back.
 */
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.IO;
using System;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents document in the project.
    /// </summary>
    public abstract class FlexProjectEntity<T> : FlexEntityBase<T> where T : FlexProjectEntity<T>
    {
        FlexProject _project;

        /// <summary>
        /// Called from the base constructor before any derived constructor body runs, so overrides
        /// must not depend on fields a derived constructor sets.
        /// </summary>
        public abstract FlexDocType GetDocumentType();

        public FlexProjectEntity()
        {
            _commonDocProps.Type = GetDocumentType();
        }

        public FlexProjectEntity(string name, FlexProject project) : this()
        {
            _project = project;
            _commonDocProps.Name = name;
        }

        /// <summary>
        /// When no project was given, the first read falls back to FlexProject.CurrentProject and
        /// caches it in _project.
        /// </summary>
        public override FlexProject Project
        {
            get
            {
                if (_project == null)
                {
                    _project = FlexProject.CurrentProject;
                }
                return _project;
            }
            set { _project = value; }
        }

        public override string ProjectLocation
        {
            get { return Project.Location; }
        }
    }

    /// <summary>
    /// Represents revision.
    /// </summary>
    public class FlexRevision : FlexProjectEntity<FlexRevision>
    {
        protected FlexRevisionData _data;

        public FlexRevision()
        {
            _data = new FlexRevisionData();
        }

        public FlexRevision(string name, FlexProject project) : base(name, project)
        {
            _data = new FlexRevisionData();
        }

        public override FlexDocType GetDocumentType() { return FlexDocType.Revision; }
        /// <summary>
        /// Example: a revision named R1 gives the file name R1. followed by the backup prefix and
        /// then hxrev, placed under the project location.
        /// </summary>
        public override string Path { get { return FlexIOBase.BuildPath(Project.Location, _commonDocProps.Name + "." + GetFileExtension()); } }
        public override string MsgPrefix { get { return "Revision"; } }
        public new const string EXTENSION = "hxrev";

        public override string GetFileExtension() { return GetBackupPrefix() + EXTENSION; }

        protected override void WriteData(IFlexWriter flxWriter)
        {
            // Unless ExtPreview is set, the preview is taken from the revision's designer or
            // nailboard documents that have one. When several do, the last one in the enumeration
            // wins.
            if (!_commonDocProps.ExtPreview)
            {
                foreach (IFlexStudioDocument doc in Project.GetRevisionDocuments(this))
                {
                    if (doc is FlexDesigner || doc is FlexNailboard)
                    {
                        if (doc.CommonProps.Preview != null)
                            _commonDocProps.Preview = doc.CommonProps.Preview;
                    }
                }
            }
            byte[] data = FileManager.SerializeObject(_data);
            // The data is stored under the chunk name "content". ReadData reads the same chunk
            // name back.
            flxWriter.Write(FlexRevisionData.REVISION_DATA, data, false);

        }

        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            FlexRevisionData revisionData = (FlexRevisionData)FileManager.DeserializeObject(flxReader.ReadChunk(FlexRevisionData.REVISION_DATA));

            // A null result makes the read fail and leaves the current _data in place.
            if (revisionData == null)
            {
                return false;
            }

            _data = revisionData;

            return true;
        }

        public override bool Read(DataReaderRequest readRequest)
        {
            return base.Read(readRequest);
        }

        public override void DisposeData()
        {
            if (_data != null)
            {
                _data.Dispose();
            }
            _data = null;

            base.DisposeData();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Reads and writes go straight through to _data.
        /// </summary>
        public Version RevisionNumber { get { return _data.RevisionNumber; } set { _data.RevisionNumber = value; } }

    }

    /// <summary>
    /// Represents data of the revision.
    /// </summary>
    [Serializable]
    [SerializedClassAttribute("flexrevisiondata")]
    public class FlexRevisionData : IDisposable, ICustomSerializable
    {
        public const string REVISION_DATA = "content";

        /// <summary>
        /// Persisted under the name "ver". A new instance starts at version 0.0.
        /// </summary>
        [SerializedAttribute("ver")]
        private Version _revisionNumber;

        public FlexRevisionData()
        {
            _revisionNumber = new Version(0, 0);
        }

        public Version RevisionNumber { get { return _revisionNumber; } set { _revisionNumber = value; } }
        #region IDisposable Members


        public void Dispose()
        {
        }

        #endregion

        #region ICustomSerializable Members

        public void BeforeSerialize()
        {
        }

        public void AfterSerialize()
        {
        }
        public void BeforeDeserialize()
        {
        }
        public void AfterDeserialize()
        {
        }

        /// <summary>
        /// Every field is serialized, because this always returns true.
        /// </summary>
        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        #endregion
    }
}
