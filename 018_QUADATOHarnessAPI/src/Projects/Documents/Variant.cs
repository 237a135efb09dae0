using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Projects.SupportClasses;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using static QUADATO.Harness.API.Common.Validations;
using static QUADATO.Harness.API.Internal.ApiObjectFactory;
using static QUADATO.Harness.ProjectCore.FlexVariant;
using static QUADATO.Harness.ProjectCore.SelfControler<QUADATO.Harness.ProjectCore.FlexVariant>;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using FileNotFoundException = QUADATO.Harness.API.Exceptions.FileNotFoundException;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Class representing cable configuration variants.
    /// </summary>
    public class Variant : Document
    {
        private BindingList<ElectricalConfigurationSetting> _electricalConfigurationSettings;

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override TextProperty Path
        {
            get
            {
                TextProperty path;

                try
                {
                    // Common data is enough for header properties; a reader already at a higher
                    // level is reused.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    path = hpdObject.Path;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return path;
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override TextProperty CreatedBy
        {
            get
            {
                TextProperty createdBy;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    createdBy = hpdObject.CommonProps.CreatedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return createdBy;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Only the inner value is written; a null property wrapper throws here and is
                    // passed on as a resolved exception.
                    hpdObject.CommonProps.CreatedBy = value.Value;
                    // This runs before access ends, so the change is recorded while the data is
                    // still loaded.
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override DateTimeProperty CreatedDate
        {
            get
            {
                DateTimeProperty createdDate;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    createdDate = hpdObject.CommonProps.CreatedDate;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return createdDate;
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override TextProperty Description
        {
            get
            {
                TextProperty description;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    description = hpdObject.CommonProps.Description;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return description;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    hpdObject.CommonProps.Description = value.Value;
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override DateTimeProperty LastModified
        {
            get
            {
                DateTimeProperty lastModified;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lastModified = hpdObject.LastModified;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return lastModified;
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override TextProperty LastModifiedBy
        {
            get
            {
                TextProperty lastModifiedBy;

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    lastModifiedBy = hpdObject.LastModifiedBy;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }

                return lastModifiedBy;
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                var properties = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each read builds a new list; its ListChanged handler writes the whole list
                    // back whenever the caller edits it.
                    properties = new BindingList<UserDefinedProperty>(
                        hpdObject.CustomProperties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());

                    properties.RaiseListChangedEvents = true;
                    // Because the handler is attached after the list is filled, the copied items
                    // do not cause a write-back.
                    properties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }

                return properties;
            }
            set
            {
                try
                {
                    // Two properties count as duplicates only when both the name and the property
                    // type match; the same name with different types is allowed.
                    bool dplResult = value
                                    .ToList()
                                    .Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);

                    if (dplResult)
                    {
                        throw new DuplicateUserDefinedPropertyException($"Property with this name and type already exists.");
                    }

                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The stored properties are replaced as a whole, so properties missing from
                    // the value are deleted.
                    hpdObject.CustomProperties.Clear();
                    hpdObject.CustomProperties.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // Listeners are notified before access ends, while the custom properties are
                    // still loaded.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // An uninitialised API is not caught here, so this getter throws
                    // HpdApiNotInitializedException instead of returning false.
                    return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        internal Variant(string id)
            : base(id)
        { }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileOpenedAsReadOnlyException"/>
        /// <exception cref="ObjectInvalidException"/>
        public override void Remove()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Access is not ended after deletion; the document list event lets listeners
                // refresh.
                hpdObject.Project.DeleteDocument(hpdObject);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions(typeof(FlexProjectFileOpenException), typeof(FlexProjectFileLockedException));
            }
        }

        /// <summary>
        /// Starts variant document access for internal use.
        /// </summary>
        /// <param name="dataRequest">The type of reader required.</param>
        /// <returns>The internal object representation.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        protected override IFlexStudioDocument HpdDocAccessBegin(ApiDataReaderRequest dataRequest)
        {
            return HpdAccessBegin(dataRequest);
        }

        /// <summary>
        /// Ends document access for internal use.
        /// </summary>
        /// <param name="hpdObject">The internal object representation.</param>
        protected override void HpdDocAccessEnd(IFlexStudioDocument hpdObject)
        {
            HpdAccessEnd(hpdObject as FlexVariant);
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileOpenedAsReadOnlyException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="FlexProjectErrorRenamingFile"/>
        public override string Name
        {
            get
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                string name = hpdObject.Name;
                HpdAccessEnd(hpdObject);
                return name;
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Renaming happens at project level and may change the underlying file name.
                    hpdObject.Project.RenameDocument(hpdObject, value);
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions(typeof(FlexProjectErrorRenamingFile), typeof(FlexProjectFileLockedException), typeof(FlexProjectFileOpenException));
                }
            }
        }

        /// <summary>
        /// Starts variant document access.
        /// </summary>
        /// <param name="dataRequest"> The type of reader required.</param>
        /// <returns> Variant document object.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        internal FlexVariant HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            FlexVariant hpdObject = FindInstance(_ID);

            if (hpdObject == null)
            {
                throw new ObjectInvalidException($"Object with this ID ({_ID}) does not exist.");
            }

            // The enum is compared as integers, so the request levels are ordered and a higher
            // value asks for more data; a reader already at or above the request is reused as is.
            if ((int)hpdObject.ReaderStatus < (int)dataRequest)
            {
                // Data loaded above Common level is dropped before reading again at the requested
                // level, so Read never starts from a partly loaded state above Common.
                if (hpdObject.ReaderStatus > DataReaderStatus.Common)
                {
                    hpdObject.DisposeData();
                }

                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return hpdObject;
        }

        /// <summary>
        /// Ends variant document access.
        /// </summary>
        /// <param name="hpdObject">Variant document object.</param>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        internal void HpdAccessEnd(FlexVariant hpdObject)
        {
            if (hpdObject != null)
            {
                // Only data read as Temporary is released here; data read at other levels stays
                // loaded for later accesses.
                if (hpdObject.ReaderStatus == DataReaderStatus.Temporary)
                {
                    hpdObject.DisposeData();
                }

                // The ID is taken back from the internal object, so this wrapper keeps pointing at
                // the same document after the internal object has updated its ID.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Retrieves the list of the workspaces in the project.
        /// </summary>
        /// <returns>The list of workspaces.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="LicensingErrorException"/>
        public List<Workspace> GetWorkspaces()
        {
            try
            {
                if (!Lamparna.Instance.IsWorkspaceAvailable())
                {
                    throw new LicensingErrorException("Workspace is not available with the current license.");
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetWorkspaces(hpdObject).Select(n => new Workspace(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Retrieves the list of the workdesk in the project.
        /// </summary>
        /// <returns>The list of workdesk.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="LicensingErrorException"/>
        public List<Workdesk> GetWorkdesks()
        {
            try
            {
                if (!Lamparna.Instance.IsWorkdeskAvailable())
                {
                    throw new LicensingErrorException("Workdesk is not available with the current license.");
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetWorkdesks(hpdObject).Select(n => new Workdesk(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Retrieves the list of the nailboards in the project.
        /// </summary>
        /// <returns>The list of nailboards.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<Nailboard> GetNailboards()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetNailboards(hpdObject).Select(n => new Nailboard(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Retrieves the list of the cable drawings in the project.
        /// </summary>
        /// <returns>The list of cable drawings.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<CableDrawing> GetCableDrawings()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetCableDrawings(hpdObject).Select(n => new CableDrawing(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Retrieves the list of the reports in the project.
        /// </summary>
        /// <returns>The list of reports.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<Report> GetReports()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetReports(hpdObject).Select(n => new Report(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Retrieves the list of the attached documents in the project.
        /// </summary>
        /// <returns>The list of attached documents.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<AttachedDocument> GetAttachedDocuments()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var list = hpdObject.Project.GetAttachedDocs(hpdObject).Select(n => new AttachedDocument(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets all wire harness designer documents configuration infos.
        /// </summary>
        /// <returns>The list of wire harness documents infos.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<WireHarnessInfo> GetAllWireHarnessInfos()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                var hpdProject = hpdObject.Project;
                var list = new List<WireHarnessInfo>();
                // Metadata level is enough here, because only harness IDs and document names are
                // read.
                var variantDocuments = hpdProject.GetVariantDocuments<FlexDesigner>(hpdObject);

                foreach (var hpdDocument in variantDocuments)
                {
                    // Documents whose type is not covered by the current license are skipped
                    // without an error, so the result may be shorter than the variant's document
                    // list.
                    if (hpdDocument is FlexWorkspace && !Lamparna.Instance.IsWorkspaceAvailable())
                    {
                        continue;
                    }

                    if (hpdDocument is FlexWorkdesk && !Lamparna.Instance.IsWorkdeskAvailable())
                    {
                        continue;
                    }

                    foreach (var harnessInfo in hpdDocument.HarnessesIDs)
                    {
                        list.Add(new WireHarnessInfo(harnessInfo.Key,
                                                     harnessInfo.Value,
                                                     hpdDocument.ID,
                                                     hpdDocument.Name));
                    }
                }

                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets all cable units configuration infos.
        /// </summary>
        /// <returns>The list of cable units configuration infos.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<CableUnitInfo> GetAllCableUnitInfos()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                var hpdProject = hpdObject.Project;

                var list = new List<CableUnitInfo>();
                var variantDocuments = hpdProject.GetVariantDocuments<FlexDesigner>(hpdObject);

                foreach (var hpdDocument in variantDocuments)
                {
                    if (hpdDocument is FlexWorkspace && !Lamparna.Instance.IsWorkspaceAvailable())
                    {
                        continue;
                    }

                    if (hpdDocument is FlexWorkdesk && !Lamparna.Instance.IsWorkdeskAvailable())
                    {
                        continue;
                    }

                    foreach (var cableInfo in hpdDocument.CableUnitsIDsOffLine)
                    {
                        // The second text goes first in the info and the first text second.
                        list.Add(new CableUnitInfo(cableInfo.Text2,
                                                   cableInfo.Text1,
                                                   hpdDocument.ID,
                                                   hpdDocument.Name));
                    }
                }

                HpdAccessEnd(hpdObject);
                return list;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates a new attached document.
        /// </summary>
        /// <param name="path">The path to an existing attached document.</param>
        /// <returns>The new attached document object.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FileOpenedAsReadOnlyException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public AttachedDocument CreateAttachedDocument(string path)
        {
            try
            {
                ValidateNonNullOrEmptyArguments(() => new[] { path });

                if (!FlexIOBase.FileExists(path))
                {
                    throw new FileNotFoundException(path);
                }

                var variant = HpdAccessBegin(ApiDataReaderRequest.Full);

                if (variant.Project.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }

                // A file name already present in the project's AttachedDocs folder is rejected,
                // whatever folder the source file came from.
                if (FlexIOBase.FileExists(FlexIOBase.BuildPath(variant.Project.Location, "AttachedDocs", FlexIOBase.GetFileName(path))))
                {
                    throw new ArgumentException($"Attached document {FlexIOBase.GetFileName(path)} is already attached to this variant or project.");
                }

                var hpdAttachedDoc = variant.Project.CreateAttachedDoc(path, variant);
                // A null result from the project is turned into OperationFailedException, but only
                // after access ends, so temporary data is still released.
                var attachedDoc = hpdAttachedDoc != null ? new AttachedDocument(hpdAttachedDoc.ID) : null;
                HpdAccessEnd(variant);

                if (attachedDoc == null)
                {
                    throw new OperationFailedException();
                }

                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);

                return attachedDoc;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates nailboard from template.
        /// </summary>
        /// <param name="name">The name of the nailboard being created.</param>
        /// <param name="templatePath">Path to the nailboard template to create new nailboard from.</param>
        /// <param name="harnesses">List of wire harnesses.</param>
        /// <param name="displayConfiguration">The nailboard display configuration.</param>
        /// <param name="electricalConfiguration">The nailboard electrical configuration.</param>
        /// <returns> The newly created nailboard or null if creation was not successful.</returns>
        /// <exception cref="IOException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileNotFoundException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectSourceNotFoundException"/>
        /// <exception cref="FlexProjectTemplateCorruptException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="FlexProjectTemplateUnsupportedFileVersionException"/>
        /// <exception cref="FlexProjectVariantNotFoundException"/>
        /// <exception cref="FlexReporterXmlTransformationException"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="FlexSieLoadDtdFileException"/>
        /// <exception cref="FlexSieLoadTableException"/>
        /// <exception cref="FlexSieLoadXmlException"/>
        /// <exception cref="FlexSieLoadXmlTransformationException"/>
        /// <exception cref="FlexWorkdeskXmlCorruptException"/>
        /// <exception cref="FlexWorkspaceXmlCorruptException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Nailboard CreateNailboardFromTemplate
            (
                string name,
                string templatePath,
                IEnumerable<WireHarnessInfo> harnesses,
                NailboardDisplayConfigurationInfo displayConfiguration = null,
                ElectricalConfigurationInfo electricalConfiguration = null
            )
        {
            try
            {
                // Creation runs through the worker's progress call; the internal method returns
                // any exception as its result, and the cast below then gives null for anything
                // that is not a Nailboard.
                var result = HpdApi.GetInstance().Worker.Progress(
                    Singleton<LRS>.Instance["Nailboard", "NailDerivation", "NailDerivation"],
                    CreateNailboardFromTemplateInternal,
                    name, templatePath, harnesses, displayConfiguration, electricalConfiguration);

                return result as Nailboard;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates nailboard.
        /// </summary>
        /// <param name="name">The name of the nailboard being created.</param>
        /// <param name="harnesses">List of wire harnesses.</param>
        /// <param name="displayConfiguration">The nailboard display configuration.</param>
        /// <param name="electricalConfiguration">The nailboard electrical configuration.</param>
        /// <returns> The newly created nailboard or null if creation was not successful.</returns>
        /// <exception cref="IOException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileNotFoundException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectSourceNotFoundException"/>
        /// <exception cref="FlexProjectTemplateCorruptException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="FlexProjectTemplateUnsupportedFileVersionException"/>
        /// <exception cref="FlexProjectVariantNotFoundException"/>
        /// <exception cref="FlexReporterXmlTransformationException"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="FlexSieLoadDtdFileException"/>
        /// <exception cref="FlexSieLoadTableException"/>
        /// <exception cref="FlexSieLoadXmlException"/>
        /// <exception cref="FlexSieLoadXmlTransformationException"/>
        /// <exception cref="FlexWorkdeskXmlCorruptException"/>
        /// <exception cref="FlexWorkspaceXmlCorruptException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Nailboard CreateNailboard(string name, IEnumerable<WireHarnessInfo> harnesses, NailboardDisplayConfigurationInfo displayConfiguration, ElectricalConfigurationInfo electricalConfiguration = null)
        {
            try
            {
                var result = HpdApi.GetInstance().Worker.Progress(
                    Singleton<LRS>.Instance["Nailboard", "NailDerivation", "NailDerivation"],
                    CreateNailboardInternal,
                    name, harnesses, displayConfiguration, electricalConfiguration);

                return result as Nailboard;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates cable drawing from template.
        /// </summary>
        /// <param name="name">The name of the cable drawing being created.</param>
        /// <param name="templatePath">Path to the cable drawing template to create new cable drawing from.</param>
        /// <param name="cableUnits">List of cable units.</param>
        /// <param name="displayConfiguration">The cable drawing display configuration.</param>
        /// <returns> The newly created cable drawing or null if creation was not successful.</returns>
        /// <exception cref="IOException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileNotFoundException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectSourceNotFoundException"/>
        /// <exception cref="FlexProjectTemplateCorruptException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="FlexProjectTemplateUnsupportedFileVersionException"/>
        /// <exception cref="FlexProjectVariantNotFoundException"/>
        /// <exception cref="FlexReporterXmlTransformationException"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="FlexSieLoadDtdFileException"/>
        /// <exception cref="FlexSieLoadTableException"/>
        /// <exception cref="FlexSieLoadXmlException"/>
        /// <exception cref="FlexSieLoadXmlTransformationException"/>
        /// <exception cref="FlexWorkdeskXmlCorruptException"/>
        /// <exception cref="FlexWorkspaceXmlCorruptException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public CableDrawing CreateCableDrawingFromTemplate(string name, string templatePath, IEnumerable<CableUnitInfo> cableUnits, CableDrawingDisplayConfigurationInfo displayConfiguration = null)
        {
            try
            {
                // As with nailboards, an exception from the internal method comes back as the
                // result, and the cast gives null for anything that is not a CableDrawing.
                var result = HpdApi.GetInstance().Worker.Progress(
                    Singleton<LRS>.Instance["Studio", "CableDrawingDerivation", "CableDrawingDerivation"],
                    CreateCableDrawingFromTemplateInternal,
                    name, templatePath, cableUnits, displayConfiguration);

                return result as CableDrawing;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates cable drawing.
        /// </summary>
        /// <param name="name">The name of the cable drawing being created.</param>
        /// <param name="cableUnits">List of cable units.</param>
        /// <param name="displayConfiguration">The cable drawing display configuration.</param>
        /// <returns> The newly created cable drawing or null if creation was not successful.</returns>
        /// <exception cref="IOException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileNotFoundException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectSourceNotFoundException"/>
        /// <exception cref="FlexProjectTemplateCorruptException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="FlexProjectTemplateUnsupportedFileVersionException"/>
        /// <exception cref="FlexProjectVariantNotFoundException"/>
        /// <exception cref="FlexReporterXmlTransformationException"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="FlexSieLoadDtdFileException"/>
        /// <exception cref="FlexSieLoadTableException"/>
        /// <exception cref="FlexSieLoadXmlException"/>
        /// <exception cref="FlexSieLoadXmlTransformationException"/>
        /// <exception cref="FlexWorkdeskXmlCorruptException"/>
        /// <exception cref="FlexWorkspaceXmlCorruptException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public CableDrawing CreateCableDrawing(string name, IEnumerable<CableUnitInfo> cableUnits, CableDrawingDisplayConfigurationInfo displayConfiguration)
        {
            try
            {
                var result = HpdApi.GetInstance().Worker.Progress(
                    Singleton<LRS>.Instance["Studio", "CableDrawingDerivation", "CableDrawingDerivation"],
                    CreateCableDrawingInternal,
                    name, cableUnits, displayConfiguration);

                return result as CableDrawing;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates workspace from given workdesk.
        /// </summary>
        /// <param name="name">The name of the new workspace.</param>
        /// <param name="workdesk">Source workdesk object.</param>
        /// <param name="templatePath">Path to the workspace template to create new workspace from.</param>
        /// <returns>Workspace object with given name.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DuplicateDocumentException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="LicensingErrorException"/>
        public Workspace CreateWorkspaceFromWorkdesk(string name, Workdesk workdesk, string templatePath = null)
        {
            try
            {
                var creator = new WorkspaceCreator();

                // The template is checked only when a path is given; when it is null or empty, the
                // workspace is built without one.
                if (templatePath.IsNotNullOrEmpty())
                {
                    creator.CheckValidTemplatePath(templatePath);
                }

                // Access is not ended on this path, so data read for this call stays loaded.
                var hpVariant = HpdAccessBegin(ApiDataReaderRequest.Full);
                return creator.CreateWorkspaceFromWorkdesk(workdesk, name, hpVariant, templatePath);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates new empty workspace with given name.
        /// </summary>
        /// <param name="name">The name of the new workspace.</param>
        /// <returns>Workspace object with given name.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DuplicateDocumentException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Workspace CreateWorkspace(string name)
        {
            // Starting at null lets the finally block call HpdAccessEnd even when HpdAccessBegin
            // threw, because the end method ignores null.
            FlexVariant variant = null;
            try
            {
                variant = HpdAccessBegin(ApiDataReaderRequest.Common);
                return new WorkspaceCreator().CreateDesigner(name, variant) as Workspace;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            finally
            {
                HpdAccessEnd(variant);
            }
        }

        /// <summary>
        /// Creates a new workspace from a selected template.
        /// </summary>
        /// <param name="name">Name of the workspace.</param>
        /// <param name="templatePath">Path to the template.</param>
        /// <returns>New workspace.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DuplicateDocumentException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Workspace CreateWorkspaceFromTemplate(string name, string templatePath)
        {
            FlexVariant variant = null;
            try
            {
                var creator = new WorkspaceCreator();
                // The template is validated before the variant is read, so a bad path fails before
                // any document data is loaded.
                creator.CheckValidTemplatePath(templatePath);
                variant = HpdAccessBegin(ApiDataReaderRequest.Common);
                return creator.CreateDesigner(name, variant, templatePath) as Workspace;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            finally
            {
                HpdAccessEnd(variant);
            }
        }

        /// <summary>
        /// Creates a new workdesk.
        /// </summary>
        /// <param name="name">Name of the new workdesk.</param>
        /// <returns>The new workdesk.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DuplicateDocumentException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Workdesk CreateWorkdesk(string name)
        {
            FlexVariant variant = null;
            try
            {
                variant = HpdAccessBegin(ApiDataReaderRequest.Common);
                return new WorkdeskCreator().CreateDesigner(name, variant) as Workdesk;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            finally
            {
                HpdAccessEnd(variant);
            }
        }

        /// <summary>
        /// Creates workdesk from the template.
        /// </summary>
        /// <param name="name">The name of the new workdesk. </param>
        /// <param name="templatePath">The file path to the workdesk template.</param>
        /// <returns>The new workdesk.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DuplicateDocumentException"/>
        /// <exception cref="FileNotFoundException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Workdesk CreateWorkdeskFromTemplate(string name, string templatePath)
        {
            FlexVariant variant = null;
            try
            {
                var creator = new WorkdeskCreator();
                creator.CheckValidTemplatePath(templatePath);
                variant = HpdAccessBegin(ApiDataReaderRequest.Common);
                return creator.CreateDesigner(name, variant, templatePath) as Workdesk;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            finally
            {
                HpdAccessEnd(variant);
            }
        }

        /// <summary>
        /// Creates report.
        /// </summary>
        /// <param name="name">Report name.</param>
        /// <param name="sources">Report sources.</param>
        /// <param name="type">Report type.</param>
        /// <param name="templatePath">Report template path.</param>
        /// <param name="electricalConfiguration">Report electrical configuration.</param>
        /// <returns>New report object.</returns>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="FlexNoFlexStudioSourceException"/>
        /// <exception cref="FlexReportSetupException"/>
        /// <exception cref="HpdErrorRenderingReportException"/>
        /// <exception cref="HpdReportRenderingException"/>
        /// <exception cref="HpdExportingReportDataFailedException"/>
        /// <exception cref="FlexProjectErrorRenamingFile"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectTemplateCorruptException"/>
        /// <exception cref="FlexProjectTemplateNotFoundException"/>
        /// <exception cref="FlexProjectTemplateUnsupportedFileVersionException"/>
        /// <exception cref="FlexProjectSourceNotFoundException"/>
        /// <exception cref="FlexReporterXmlTransformationException"/>
        /// <exception cref="FlexReportTemplateNotFound"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public Report CreateReport(string name, IEnumerable<DerivationSource> sources, ApiReportType type, string templatePath = null, ElectricalConfigurationInfo electricalConfiguration = null)
        {
            try
            {
                // Common data is enough for the variant here; the report creator loads whatever
                // else it needs.
                FlexVariant hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Common);
                ReportCreator creator = new ReportCreator();
                Report report = creator.CreateReportInternal(hpdVariant, name, sources, type, templatePath, electricalConfiguration);
                HpdAccessEnd(hpdVariant);
                return report;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <inheritdoc/>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="DocumentNotFoundInProjectException"/>
        /// <exception cref="AnotherInstanceOfAfwAlreadyRunningException"/>
        /// <exception cref="FileOpenedAsReadOnlyException"/>
        /// <exception cref="FlexHarnessXmlCorruptException"/>
        /// <exception cref="FlexLogicConfigurationException"/>
        /// <exception cref="FlexProjectDXmlManipulationError"/>
        /// <exception cref="FlexProjectDXmlNotFoundException"/>
        /// <exception cref="FlexProjectDXmlTransformationError"/>
        /// <exception cref="FlexProjectFileLockedException"/>
        /// <exception cref="FlexProjectFileNotFoundException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectFileOpenException"/>
        /// <exception cref="FlexProjectInsufficientFileSystemSpaceException"/>
        /// <exception cref="FlexProjectInvalidRouteException"/>
        /// <exception cref="FlexProjectLogicPathUndefinedException"/>
        /// <exception cref="FlexProjectOpenNotSuccessfulException"/>
        /// <exception cref="FlexProjectPropDatabaseCorrupt"/>
        /// <exception cref="FlexProjectSevereCorruptionException"/>
        /// <exception cref="FlexProjectUnknownXmlLoadError"/>
        /// <exception cref="FlexProjectXmlAccessError"/>
        /// <exception cref="FlexProjectXmlCorruptException"/>
        /// <exception cref="FlexProjectXmlLoadError"/>
        /// <exception cref="FlexProjectXmlSchemaValidationException"/>
        /// <exception cref="FlexProjectXmlTransformationException"/>
        /// <exception cref="FlexProjectXmlVersionNotSupportedException"/>
        /// <exception cref="FlexSeverityException"/>
        /// <exception cref="HpdOpenSilentFailedException"/>
        /// <exception cref="HpdProjectOpenAborted"/>
        /// <exception cref="NewerFlexStudioVersionNeededException"/>
        /// <exception cref="NoProjectLoadedException"/>
        /// <exception cref="ProjectAlreadyOpenException"/>
        /// <exception cref="ProjectBackupFileNotFoundException"/>
        /// <exception cref="ProjectBackupMemberDuplicatedException"/>
        /// <exception cref="ProjectFileCorruptException"/>
        /// <exception cref="ProjectVersionNotSupportedException"/>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            // The backup is restored before the base open so that the document being opened is the
            // restored one.
            if (useBackup)
            {
                RestoreFlexVariant();
            }

            base.Open(tryReadOnly, useBackup);

            // After opening, the variant's electrical configurations are synchronised with the
            // current project's electrical options, which requires full data to be read.
            FlexVariant flexVariant = HpdAccessBegin(ApiDataReaderRequest.Full);
            flexVariant.SynchronizeElConfigurations(FlexProject.CurrentProject.ElOptions);
            HpdAccessEnd(flexVariant);
        }

        /// <summary>
        /// Imports designer to this variant.
        /// </summary>
        /// <param name="path">Absolute path to the file that is being imported.Parameter must be non null and non empty string.</param>
        /// <returns>The imported document.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="DocumentImportFailedException"/>
        /// <exception cref="FileOpenException"/>
        /// <exception cref="WrongProjectVersionException"/>
        /// <exception cref="FileNotFoundException"/>
        public Document ImportDesigner(string path)
        {
            try
            {
                // The file is checked with File.Exists before access begins, so a missing file
                // never loads variant data.
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException(path);
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);

                var hpdDesigner = hpdObject.ImportDesigner(path);

                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);

                // Access is not ended here, and the list changed event is raised before the API
                // document is resolved.
                return hpdDesigner.GetApiDocument();
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions(typeof(DocumentImportFailedException),
                                             typeof(OpenErrorExceptionL),
                                             typeof(WrongVersionException));
            }
        }

        /// <summary>
        /// Gets list of electrical configurations.
        /// </summary>
        /// <returns>List of electrical configurations.</returns>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        public List<ElectricalConfigurationInfo> GetElectricalConfigurations()
        {
            List<ElectricalConfigurationInfo> result = new List<ElectricalConfigurationInfo>();

            try
            {
                FlexVariant hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (ElectricConfiguration item in hpdVariant.ElConfigurations)
                {
                    result.Add(new ElectricalConfigurationInfo(item.Id, item.Name, item.Description, item.PartName, item.ElOptions));
                }
                HpdAccessEnd(hpdVariant);
                return result;
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets or sets electrical configurations.
        ///
        /// Changes made to the returned list or to its items are applied to the variant while it is open.
        /// </summary>
        /// <exception cref="HpdApiNotInitializedException"/>
        /// <exception cref="FileClosedException"/>
        /// <exception cref="ObjectInvalidException"/>
        /// <exception cref="DuplicateElectricalConfigurationException"/>
        /// <exception cref="FileOpenedAsReadOnlyException"/>
        /// <exception cref="ArgumentException"/>
        public IList<ElectricalConfigurationSetting> ElectricalConfigurationsSettings
        {
            get
            {
                FlexVariant hpdVariant = null;

                try
                {
                    if (!IsOpened)
                    {
                        throw new FileClosedException("Variant is closed.");
                    }

                    // Returning the cached list keeps one set of handlers; building a fresh list
                    // on each read would attach another ListChanged and PropertyChanged handler
                    // every time.
                    if (_electricalConfigurationSettings != null)
                    {
                        return _electricalConfigurationSettings;
                    }

                    // The cache is built on the first read after opening or after a different list
                    // is set; later reads return the same list, so changes to it and to its items reach the variant through
                    // the handlers attached below.
                    hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Full);
                    _electricalConfigurationSettings = new BindingList<ElectricalConfigurationSetting>();
                    foreach (ElectricConfiguration item in hpdVariant.ElConfigurations)
                    {
                        ElectricalConfigurationSetting setting = new ElectricalConfigurationSetting(
                                                                    item.Name,
                                                                    item.PartName,
                                                                    item.Description,
                                                                    item.ElOptions.Select(eo => new ElectricalOption(eo.Id, eo.Name, eo.Description, eo.IsUsed)).ToList()
                                                                );
                        // A change to any single setting rewrites the whole configuration list
                        // through the property setter, not just the changed item.
                        setting.PropertyChanged += ElConfigSettingChanged;
                        _electricalConfigurationSettings.Add(setting);
                    }

                    // Handlers are attached only after the loop has filled the list, so adding the
                    // initial items does not write the configurations back to the variant.
                    _electricalConfigurationSettings.RaiseListChangedEvents = true;
                    _electricalConfigurationSettings.ListChanged += ChangeElectricalConfigurations;
                    return _electricalConfigurationSettings;
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                finally
                {
                    HpdAccessEnd(hpdVariant);
                }
            }
            set
            {
                FlexVariant hpdVariant = null;

                try
                {
                    if (!IsOpened)
                    {
                        throw new FileClosedException("Variant is closed.");
                    }

                    if (IsOpenedAsReadOnly)
                    {
                        throw new FileOpenedAsReadOnlyException("Variant is open as read-only.");
                    }

                    ValidateNonNullArguments(() => new[] { value });

                    // Names are compared with the default string comparison, so "A" and "a" count
                    // as different configurations.
                    List<string> groups = value.GroupBy(c => c.Name).Where(g => g.Count() > 1).Select(g => g.Key).ToList();

                    // Only the first duplicated name is reported, even when several names repeat.
                    if (groups.Any())
                    {
                        throw new DuplicateElectricalConfigurationException($"Electrical configuration: '{groups.First()}' already exists.");
                    }

                    // Full data is read before the configurations are cleared, so the list that is
                    // replaced is the one loaded from the document.
                    hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Full);
                    // Clear and AddRange run only after every check has passed, so a rejected
                    // value leaves the existing configurations unchanged.
                    hpdVariant.ElConfigurations.Clear();
                    hpdVariant.ElConfigurations.AddRange(value.Select(c => c.CreateHpdElConfiguration()));
                    if (_electricalConfigurationSettings != null && !ReferenceEquals(value, _electricalConfigurationSettings))
                    {
                        _electricalConfigurationSettings.ListChanged -= ChangeElectricalConfigurations;
                        foreach (ElectricalConfigurationSetting setting in _electricalConfigurationSettings)
                        {
                            setting.PropertyChanged -= ElConfigSettingChanged;
                        }

                        _electricalConfigurationSettings = null;
                    }

                    return;
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                finally
                {
                    HpdAccessEnd(hpdVariant);
                }
            }
        }

        /// <summary>
        /// Method for creating nailboard from template - ProgressForm invokable
        /// </summary>
        private object CreateNailboardFromTemplateInternal(object[] args)
        {
            // Progress passes the arguments as an untyped array in the order used by the public
            // method, and each one is cast with "as", so a value of the wrong type becomes null
            // instead of throwing.
            if (args.Length < 5)
            {
                throw new ArgumentException("Create nailboard from template method requires at least 5 arguments.");
            }

            string name = args[0] as string;
            string templatePath = args[1] as string;
            IEnumerable<WireHarnessInfo> harnesses = args[2] as IEnumerable<WireHarnessInfo>;
            NailboardDisplayConfigurationInfo displayConfiguration = args[3] as NailboardDisplayConfigurationInfo;
            ElectricalConfigurationInfo electricalConfiguration = args[4] as ElectricalConfigurationInfo;
            FlexVariant hpdVariant = null;

            try
            {
                NailboardCreator cieator = new NailboardCreator();
                // Metadata level is enough for the read-only and duplicate name checks that
                // follow.
                hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Metadata);

                if (hpdVariant.Project.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }

                // The name is checked against the whole project, not only this variant.
                if (hpdVariant.Project.NailboardExists(name))
                {
                    throw new DuplicateNameException($"Nailboard with name '{name}' already exists.");
                }

                Nailboard craetedNailboard = cieator.CreateDrawing(hpdVariant, name, harnesses, displayConfiguration, electricalConfiguration, templatePath) as Nailboard;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
                return craetedNailboard;
            }
            catch (Exception e)
            {
                // The exception is returned instead of thrown so that it passes back through the
                // progress worker as the result.
                return e;
            }
            finally
            {
                HpdAccessEnd(hpdVariant);
            }
        }

        /// <summary>
        /// Method for creating nailboard - ProgressForm invokable
        /// </summary>
        private object CreateNailboardInternal(object[] args)
        {
            if (args.Length < 4)
            {
                throw new ArgumentException("Create nailboard method requires at least 4 arguments.");
            }

            string name = args[0] as string;
            IEnumerable<WireHarnessInfo> harnesses = args[1] as IEnumerable<WireHarnessInfo>;
            NailboardDisplayConfigurationInfo displayConfiguration = args[2] as NailboardDisplayConfigurationInfo;
            ElectricalConfigurationInfo electricalConfiguration = args[3] as ElectricalConfigurationInfo;
            FlexVariant hpdVariant = null;

            try
            {
                NailboardCreator cieator = new NailboardCreator();
                hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Metadata);

                if (hpdVariant.Project.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }

                if (hpdVariant.Project.NailboardExists(name))
                {
                    throw new DuplicateNameException($"Nailboard with name '{name}' already exists.");
                }

                Nailboard craetedNailboard = cieator.CreateDrawing(hpdVariant, name, harnesses, displayConfiguration, electricalConfiguration) as Nailboard;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
                return craetedNailboard;
            }
            catch (Exception e)
            {
                return e;
            }
            finally
            {
                HpdAccessEnd(hpdVariant);
            }
        }

        /// <summary>
        /// Method for creating cable drawing from template - ProgressForm invokable
        /// </summary>
        private object CreateCableDrawingFromTemplateInternal(object[] args)
        {
            if (args.Length < 4)
            {
                throw new ArgumentException("Create cable drawing from template method requires at least 4 arguments.");
            }

            string name = args[0] as string;
            string templatePath = args[1] as string;
            IEnumerable<CableUnitInfo> cableUnits = args[2] as IEnumerable<CableUnitInfo>;
            CableDrawingDisplayConfigurationInfo displayConfiguration = args[3] as CableDrawingDisplayConfigurationInfo;
            FlexVariant hpdVariant = null;

            try
            {
                CableDrawingCreator cieator = new CableDrawingCreator();
                hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Metadata);

                if (hpdVariant.Project.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }

                if (hpdVariant.Project.CableDrawingExists(name))
                {
                    throw new DuplicateNameException($"Cable drawing with name '{name}' already exists.");
                }

                CableDrawing createdCableDrawing = cieator.CreateDrawing(hpdVariant, name, cableUnits, displayConfiguration, null, templatePath) as CableDrawing;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
                return createdCableDrawing;
            }
            catch (Exception e)
            {
                return e;
            }
            finally
            {
                HpdAccessEnd(hpdVariant);
            }
        }

        /// <summary>
        /// Method for creating cable drawing - ProgressForm invokable
        /// </summary>
        private object CreateCableDrawingInternal(object[] args)
        {
            if (args.Length < 3)
            {
                throw new ArgumentException("Create cable drawing method requires at least 3 arguments.");
            }

            string name = args[0] as string;
            IEnumerable<CableUnitInfo> cableUnits = args[1] as IEnumerable<CableUnitInfo>;
            CableDrawingDisplayConfigurationInfo displayConfiguration = args[2] as CableDrawingDisplayConfigurationInfo;
            FlexVariant hpdVariant = null;

            try
            {
                CableDrawingCreator cieator = new CableDrawingCreator();
                hpdVariant = HpdAccessBegin(ApiDataReaderRequest.Metadata);

                if (hpdVariant.Project.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only.");
                }

                if (hpdVariant.Project.CableDrawingExists(name))
                {
                    throw new DuplicateNameException($"Cable drawing with name '{name}' already exists.");
                }

                // No template is passed on this path, so the creator uses its default.
                return cieator.CreateDrawing(hpdVariant, name, cableUnits, displayConfiguration) as CableDrawing;
            }
            catch (Exception e)
            {
                return e;
            }
            finally
            {
                // Here the document list event is raised in finally, so it also fires when
                // creation failed or was rejected.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update);
                HpdAccessEnd(hpdVariant);
            }
        }

        private void ChangeElectricalConfigurations(object sender, ListChangedEventArgs e)
        {
            // Any add, remove or reset on the cached list replaces every electrical configuration
            // of the variant with the list's current contents, via the setter and its checks.
            ElectricalConfigurationsSettings = sender as IList<ElectricalConfigurationSetting>;
        }

        private void ElConfigSettingChanged(object sender, PropertyChangedEventArgs e)
        {
            // The whole cached list is written back, so an edit that breaks the setter's rules,
            // such as a duplicate name, throws from inside the property change notification.
            ElectricalConfigurationsSettings = _electricalConfigurationSettings;
        }

        private void RestoreFlexVariant()
        {
            FlexVariant hpdObject = null;
            try
            {
                hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                RestoreFlexDocument(hpdObject);
            }
            catch (Exception e)
            {
                throw e.ResolveAllExceptions();
            }
            finally
            {
                HpdAccessEnd(hpdObject);
            }
        }

        private ReportType GetReporterName(ApiReportType type)
        {
            // Report types are matched by the enum's name, so an ApiReportType value with no
            // report type of the same name gives null.
            return Report.GetReportTypes().FirstOrDefault(t => t.Name == type.ToString());
        }

        /// <summary>
        /// Returns internal document.
        /// </summary>
        /// <returns>The internal document.</returns>
        protected override IFlexStudioDocument GetFlexDocument(string name) => new FlexVariant { Name = name };
    }
}
