/*
 * Holds a project's persistent data and the project operations that create, delete and clean up
 * its documents. Document IDs live in per-kind dictionaries that are not serialized themselves;
 * BeforeSerialize copies them into pair lists that are. Relation holders link variants, the
 * project and revisions to documents. GetSnapshot builds a detached copy with cloned settings,
 * each document's cloned CommonProps and all relations flattened into one list.
 * RemoveDeadDocumentsFromRelations drops a document ID from the maps and from every holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Interfaces;
using static QUADATO.Harness.IO.FlexIOBase;
using static QUADATO.Harness.Core.Relations.RelationHolder2;

namespace QUADATO.Harness.ProjectCore
{
  public partial class FlexProject : FlexEntityBase<FlexProject>
  {
    #region snapshot data

    [Serializable]
    [SerializedClass("projectdata")]
    public partial class FlexProjectData : IFlexSerializable, ICustomSerializable, IDisposable
    {
      internal const string PROJECT_DATA = "content";

      [Serialized("settings")]
      protected ProjectSettings _settings;
      [Serialized("elopts")]
      protected ElectricOptionList _elOptions;
      [Serialized("nbstyleset")]
      protected NailboardDisplayConfigurationSet _nailboardDisplayConfigurationSet;
      [Serialized("cdstyleset")]
      protected CableDrawingDisplayConfigurationSet _cableDrawingDisplayConfigurationSet;

      /// <summary>
      /// Serialized value exposed read-only through LTag and copied unchanged into snapshots.
      /// </summary>
      [Serialized("ltag")]
      protected int _ltag;

      /// <summary>
      /// Working maps keyed by document ID, one per document kind. They are not written directly;
      /// BeforeSerialize copies each into its matching _L_ list below.
      /// </summary>
      [NonSerialized]
      protected Dictionary<string, string> _variants;
      [NonSerialized]
      protected Dictionary<string, string> _workspaces;
      [NonSerialized]
      protected Dictionary<string, string> _workdesks;
      [NonSerialized]
      protected Dictionary<string, string> _nailboards;
      [NonSerialized]
      protected Dictionary<string, string> _reports;
      [NonSerialized]
      protected Dictionary<string, string> _attachedDocs;
      [NonSerialized]
      protected Dictionary<string, string> _revisions;
      [NonSerialized]
      protected Dictionary<string, string> _cableDrawings;

      /// <summary>
      /// Serialized pair-list forms of the ID maps above. BeforeSerialize rebuilds each one from
      /// its dictionary, so the written data follows whichever map is current at save time.
      /// </summary>
      [Serialized("lvar")]
      protected StringPairList _L_variants;
      [Serialized("lws")]
      protected StringPairList _L_workspaces;
      [Serialized("lds")]
      protected StringPairList _L_workdesks;
      [Serialized("lnail")]
      protected StringPairList _L_nailboards;
      [Serialized("lrep")]
      protected StringPairList _L_reports;
      [Serialized("latt")]
      protected StringPairList _L_attachedDocs;
      [Serialized("lrev")]
      protected StringPairList _L_revisions;
      [Serialized("lcdr")]
      protected StringPairList _L_cableDrawings;

      /// <summary>
      /// Relation stores written with the project. GetSnapshot flattens their master-slave pairs,
      /// and RemoveDeadDocumentsFromRelations clears a document ID from every one of them.
      /// </summary>
      [Serialized("rwsp")]
      protected RelationHolder2 _relVariant_Workspace;
      [Serialized("rdsp")]
      protected RelationHolder2 _relVariant_Workdesk;
      [Serialized("rnail")]
      protected RelationHolder2 _relVariant_Nailboard;
      [Serialized("rcdr")]
      protected RelationHolder2 _relVariant_CableDrawings;
      [Serialized("rrep")]
      protected RelationHolder2 _relVariant_Report;
      [Serialized("rvatt")]
      protected RelationHolder2 _relVariant_AttachedDoc;
      [Serialized("rpatt")]
      protected RelationHolder2 _relProject_AttachedDoc;
      [Serialized("rrevdoc")]
      protected RelationHolder2 _relRevision_Documents;
      [Serialized("docrev")]
      protected RelationHolder2 _relDocument_Revision;

      /// <summary>
      /// Copied into snapshots. For projects below compatibility major version 3, AfterFullLoaded
      /// moves it into the project's CommonProps.
      /// </summary>
      [Serialized("extpreview")]
      protected bool _extPreview;

      /// <summary>
      /// Exposed only as a copy through CableDrawingNotes.
      /// </summary>
      [Serialized("cdNotes")]
      protected Dictionary<string, string> _cableDrawingNotes;

      /// <summary>
      /// The constructor leaves both of these null. GetSnapshot fills them on the copy it returns,
      /// so they have content only on snapshot instances.
      /// </summary>
      [NonSerialized]
      protected StringPairList _relsSnapshot;
      [NonSerialized]
      protected Dictionary<string, CommonDocProps> _docsCommonProps;

      /// <summary>
      /// Starts every container empty, so the getters, Dispose and GetSnapshot can use them without
      /// null checks.
      /// </summary>
      public FlexProjectData()
      {
        _relVariant_Workspace = new RelationHolder2();
        _relVariant_Workdesk = new RelationHolder2();
        _relVariant_Nailboard = new RelationHolder2();
        _relVariant_CableDrawings = new RelationHolder2();
        _relVariant_Report = new RelationHolder2();
        _relVariant_AttachedDoc = new RelationHolder2();
        _relProject_AttachedDoc = new RelationHolder2();
        _relDocument_Revision = new RelationHolder2();
        _relRevision_Documents = new RelationHolder2();

        _variants = new Dictionary<string, string>();
        _workspaces = new Dictionary<string, string>();
        _workdesks = new Dictionary<string, string>();
        _nailboards = new Dictionary<string, string>();
        _reports = new Dictionary<string, string>();
        _attachedDocs = new Dictionary<string, string>();
        _revisions = new Dictionary<string, string>();
        _cableDrawings = new Dictionary<string, string>();

        _L_variants = new StringPairList();
        _L_workspaces = new StringPairList();
        _L_workdesks = new StringPairList();
        _L_nailboards = new StringPairList();
        _L_reports = new StringPairList();
        _L_attachedDocs = new StringPairList();
        _L_revisions = new StringPairList();
        _L_cableDrawings = new StringPairList();

        _elOptions = new ElectricOptionList();
        _settings = new ProjectSettings();
        _extPreview = false;
        _nailboardDisplayConfigurationSet = new NailboardDisplayConfigurationSet();
        _cableDrawingDisplayConfigurationSet = new CableDrawingDisplayConfigurationSet();

        _cableDrawingNotes = new Dictionary<string, string>();
      }

      /// <summary>
      /// Disposes the variant and project-attachment relation holders.
      /// </summary>
      public virtual void Dispose()
      {
        _relVariant_Workspace.Dispose();
        _relVariant_Workdesk.Dispose();
        _relVariant_Nailboard.Dispose();
        _relVariant_CableDrawings.Dispose();
        _relVariant_Report.Dispose();
        _relVariant_AttachedDoc.Dispose();
        _relProject_AttachedDoc.Dispose();
      }

      #region Properties

      internal int LTag
      {
        get { return _ltag; }
      }

      public ProjectSettings Settings
      {
        get { return _settings; }
        set { _settings = value; }
      }

      public ElectricOptionList ElOptions
      {
        get { return _elOptions; }
        set { _elOptions = value; }
      }

      /// <summary>
      /// The getter returns the live map, so a caller's edits change this data directly. The setter
      /// swaps in a whole new map, and BeforeSerialize then serializes that one.
      /// </summary>
      public Dictionary<string, string> Variants
      {
        get { return _variants; }
        set { _variants = value; }
      }

      public Dictionary<string, string> Workspaces
      {
        get { return _workspaces; }
        set { _workspaces = value; }
      }

      public Dictionary<string, string> Workdesks
      {
        get { return _workdesks; }
        set { _workdesks = value; }
      }

      public Dictionary<string, string> Nailboards
      {
        get { return _nailboards; }
        set { _nailboards = value; }
      }

      public Dictionary<string, string> Reports
      {
        get { return _reports; }
        set { _reports = value; }
      }

      public Dictionary<string, string> AttachedDocs
      {
        get { return _attachedDocs; }
        set { _attachedDocs = value; }
      }

      public Dictionary<string, string> Revisions
      {
        get { return _revisions; }
        set { _revisions = value; }
      }

      public Dictionary<string, string> CableDrawings
      {
        get { return _cableDrawings; }
        set { _cableDrawings = value; }
      }

      public RelationHolder2 RelVariant_Workspace
      {
        get { return _relVariant_Workspace; }
        set { _relVariant_Workspace = value; }
      }

      public RelationHolder2 RelVariant_Workdesk
      {
        get { return _relVariant_Workdesk; }
        set { _relVariant_Workdesk = value; }
      }

      public RelationHolder2 RelVariant_Nailboard
      {
        get { return _relVariant_Nailboard; }
        set { _relVariant_Nailboard = value; }
      }

      public RelationHolder2 RelVariant_Report
      {
        get { return _relVariant_Report; }
        set { _relVariant_Report = value; }
      }

      public RelationHolder2 RelVariant_AttachedDoc
      {
        get { return _relVariant_AttachedDoc; }
        set { _relVariant_AttachedDoc = value; }
      }

      public RelationHolder2 RelProject_AttachedDoc
      {
        get { return _relProject_AttachedDoc; }
        set { _relProject_AttachedDoc = value; }
      }

      public RelationHolder2 RelRevision_Documents
      {
        get { return _relRevision_Documents; }
        set { _relRevision_Documents = value; }
      }

      public RelationHolder2 RelDocument_Revision
      {
        get { return _relDocument_Revision; }
        set { _relDocument_Revision = value; }
      }

      public RelationHolder2 RelVariant_CableDrawing
      {
        get { return _relVariant_CableDrawings; }
        set { _relVariant_CableDrawings = value; }
      }

      /// <summary>
      /// Null unless this instance came from GetSnapshot.
      /// </summary>
      public Dictionary<string, CommonDocProps> DocsCommonProps
      {
        get { return _docsCommonProps; }
      }

      /// <summary>
      /// Null unless this instance came from GetSnapshot. In that case it holds every relation pair
      /// from all holders, concatenated.
      /// </summary>
      public StringPairList RelationsSnapshot
      {
        get { return _relsSnapshot; }
      }

      public NailboardDisplayConfigurationSet NailboardDisplayConfigurationSet
      {
        get { return _nailboardDisplayConfigurationSet; }
        set { _nailboardDisplayConfigurationSet = value; }
      }

      public CableDrawingDisplayConfigurationSet CableDrawingDisplayConfigurationSet
      {
        get { return _cableDrawingDisplayConfigurationSet; }
        set { _cableDrawingDisplayConfigurationSet = value; }
      }

      /// <summary>
      /// Returns a new dictionary on each call, so changes made to the result never reach the
      /// stored notes.
      /// </summary>
      public Dictionary<string, string> CableDrawingNotes { get { return new Dictionary<string, string>(_cableDrawingNotes); } }
      #endregion

      /// <summary>
      /// Builds a detached copy. The settings, electric options and both display sets are cloned.
      /// The ID maps are copied entry by entry. Each document's CommonProps is cloned from its live
      /// instance, found by ID. Relations are flattened into pairs. The copy's own relation holders
      /// stay empty, as the constructor made them.
      /// </summary>
      internal FlexProjectData GetSnapshot()
      {
        FlexProjectData projectData = new FlexProjectData();
        projectData._settings = (ProjectSettings)_settings.Clone();
        projectData._elOptions = _elOptions.Clone();
        projectData._ltag = _ltag;
        projectData._nailboardDisplayConfigurationSet = (NailboardDisplayConfigurationSet)_nailboardDisplayConfigurationSet.Clone();
        projectData._cableDrawingDisplayConfigurationSet = (CableDrawingDisplayConfigurationSet)_cableDrawingDisplayConfigurationSet.Clone();

        // One map for all document kinds, keyed by ID. If the same ID appears in two kind maps,
        // Add throws ArgumentException here.
        projectData._docsCommonProps = new Dictionary<string, CommonDocProps>();

        foreach (KeyValuePair<string, string> variantEntry in _variants)
        {
          projectData._variants.Add(variantEntry.Key, variantEntry.Value);

          // When no live instance is found, a null entry is still stored. Every ID therefore has a
          // key, even without props.
          FlexVariant variant = FlexVariant.FindInstance(variantEntry.Key);

          projectData._docsCommonProps.Add(variantEntry.Key, variant != null ? variant.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> workspaceEntry in _workspaces)
        {
          projectData._workspaces.Add(workspaceEntry.Key, workspaceEntry.Value);

          // The "as" cast yields null when the found organizer is not a workspace. That case also
          // stores a null entry.
          FlexWorkspace workspace = FlexBaseOrganizer.FindInstance(workspaceEntry.Key) as FlexWorkspace;

          projectData._docsCommonProps.Add(workspaceEntry.Key, workspace != null ? workspace.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> workdeskEntry in _workdesks)
        {
          projectData._workdesks.Add(workdeskEntry.Key, workdeskEntry.Value);

          FlexWorkdesk workdesk = FlexBaseOrganizer.FindInstance(workdeskEntry.Key) as FlexWorkdesk;

          projectData._docsCommonProps.Add(workdeskEntry.Key, workdesk != null ? workdesk.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> nailboardEntry in _nailboards)
        {
          projectData._nailboards.Add(nailboardEntry.Key, nailboardEntry.Value);

          FlexNailboard nailboard = FlexBaseOrganizer.FindInstance(nailboardEntry.Key) as FlexNailboard;

          projectData._docsCommonProps.Add(nailboardEntry.Key, nailboard != null ? nailboard.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> cableDrawingEntry in _cableDrawings)
        {
          projectData._cableDrawings.Add(cableDrawingEntry.Key, cableDrawingEntry.Value);

          FlexCableDrawing cableDrawing = FlexBaseOrganizer.FindInstance(cableDrawingEntry.Key) as FlexCableDrawing;

          projectData._docsCommonProps.Add(cableDrawingEntry.Key, cableDrawing != null ? cableDrawing.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> reportEntry in _reports)
        {
          projectData._reports.Add(reportEntry.Key, reportEntry.Value);

          FlexReport report = FlexReport.FindInstance(reportEntry.Key);

          projectData._docsCommonProps.Add(reportEntry.Key, report != null ? report.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> attachedDocEntry in _attachedDocs)
        {
          projectData._attachedDocs.Add(attachedDocEntry.Key, attachedDocEntry.Value);

          FlexAttachedDoc attachedDoc = FlexAttachedDoc.FindInstance(attachedDocEntry.Key);

          projectData._docsCommonProps.Add(attachedDocEntry.Key, attachedDoc != null ? attachedDoc.CommonProps.Clone() : null);
        }

        foreach (KeyValuePair<string, string> revisionEntry in _revisions)
        {
          projectData._revisions.Add(revisionEntry.Key, revisionEntry.Value);

          FlexRevision revision = FlexRevision.FindInstance(revisionEntry.Key);

          projectData._docsCommonProps.Add(revisionEntry.Key, revision != null ? revision.CommonProps.Clone() : null);
        }

        // Pairs are appended in a fixed holder order: workspace, workdesk, nailboard, cable
        // drawing, report, variant attachment, project attachment, revision-documents,
        // document-revision. Nothing marks which holder a pair came from.
        projectData._relsSnapshot = new StringPairList();

        projectData._relsSnapshot.AddRange(_relVariant_Workspace.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relVariant_Workdesk.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relVariant_Nailboard.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relVariant_CableDrawings.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relVariant_Report.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relVariant_AttachedDoc.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relProject_AttachedDoc.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relRevision_Documents.DumpMasterSlaveRelations());
        projectData._relsSnapshot.AddRange(_relDocument_Revision.DumpMasterSlaveRelations());

        projectData._extPreview = _extPreview;

        return projectData;
      }

      /// <summary>
      /// Applies the stored preview flag only for older projects. A project at version 2.x takes
      /// its ExtPreview from this data. At 3.0 or later, the value already in CommonProps is kept.
      /// </summary>
      internal void AfterFullLoaded(FlexProject prj)
      {
        if (prj.CompatibilityVersion.Major < 3)
          prj.CommonProps.ExtPreview = _extPreview;
      }

      /// <summary>
      /// Each set is handled on its own. An empty set receives one new configuration, which also
      /// becomes its default. For example, if the nailboard set holds two configurations and the
      /// cable drawing set holds none, only the cable drawing set changes.
      /// </summary>
      internal void InitDefaultDisplayConfiguration()
      {
        if (!_nailboardDisplayConfigurationSet.DisplayConfigurations.Any())
        {
          var dispConf = new NailboardDisplayConfiguration();

          _nailboardDisplayConfigurationSet.AddDisplayConfiguration(dispConf);
          _nailboardDisplayConfigurationSet.DefaultDisplayConfigurationId = dispConf.ID;
        }

        if (!_cableDrawingDisplayConfigurationSet.DisplayConfigurations.Any())
        {
          var dispConf = new CableDrawingDisplayConfiguration();

          _cableDrawingDisplayConfigurationSet.AddDisplayConfiguration(dispConf);
          _cableDrawingDisplayConfigurationSet.DefaultDisplayConfigurationId = dispConf.ID;
        }
      }

      /// <summary>
      /// Removes the ID from every kind map except variants, then from all relation holders. An ID
      /// that is absent is simply skipped.
      /// </summary>
      internal void RemoveDeadDocumentsFromRelations(string documentID)
      {
        if (_workspaces.ContainsKey(documentID))
          _workspaces.Remove(documentID);
        if (_workdesks.ContainsKey(documentID))
          _workdesks.Remove(documentID);
        if (_nailboards.ContainsKey(documentID))
          _nailboards.Remove(documentID);
        if (_cableDrawings.ContainsKey(documentID))
          _cableDrawings.Remove(documentID);
        if (_reports.ContainsKey(documentID))
          _reports.Remove(documentID);
        if (_attachedDocs.ContainsKey(documentID))
          _attachedDocs.Remove(documentID);
        if (_revisions.ContainsKey(documentID))
          _revisions.Remove(documentID);

        _relVariant_Workspace.RemoveRelations(documentID);
        _relVariant_Workdesk.RemoveRelations(documentID);
        _relVariant_Nailboard.RemoveRelations(documentID);
        _relVariant_CableDrawings.RemoveRelations(documentID);
        _relVariant_Report.RemoveRelations(documentID);
        _relVariant_AttachedDoc.RemoveRelations(documentID);
        _relProject_AttachedDoc.RemoveRelations(documentID);
        _relRevision_Documents.RemoveRelations(documentID);
        _relDocument_Revision.RemoveRelations(documentID);
      }

      #region ICustomSerializable impl

      /// <summary>
      /// Both hooks are left empty because the serializer needs no work at these points.
      /// </summary>
      public void BeforeDeserialize() { }

      public void AfterSerialize() { }

      /// <summary>
      /// Creates fresh lists on every save, so removals made in the dictionaries since the last
      /// save are not carried over.
      /// </summary>
      public void BeforeSerialize()
      {
        _L_variants = new StringPairList(_variants);
        _L_attachedDocs = new StringPairList(_attachedDocs);
        _L_nailboards = new StringPairList(_nailboards);
        _L_reports = new StringPairList(_reports);
        _L_workspaces = new StringPairList(_workspaces);
        _L_workdesks = new StringPairList(_workdesks);
        _L_revisions = new StringPairList(_revisions);
        _L_cableDrawings = new StringPairList(_cableDrawings);
      }

      #endregion
    }

    #endregion

    #region project private operations

    /// <summary>
    /// Builds a bill of materials for one harness or cable unit. Passing sumUpParts selects the
    /// aggregated reporter; otherwise the flat reporter is used. The new FlexReport only serves as
    /// the CreateReport argument. The output is wrapped together with the group name and the unit
    /// ID and name.
    /// </summary>
    private ReportEntriesAsStructuredBOMSource CreateFlatBOMForHarnessOrCableUnit(string harnessCuID, string harnessCuName, string designerID, string designerName, string externalGroupName, bool sumUpParts)
    {
      BOMReporter flatBomReporter;

      if (sumUpParts)
        flatBomReporter = new AggregatedBOMReporter();
      else
        flatBomReporter = new FlatBOMReporter();

      // Per its name, this makes entries without a length report zero.
      flatBomReporter.ZeroForEmptyLength = true;

      FlexReport report = new FlexReport();
      // A single report source pairs the unit with its designer. The list is created with one null
      // slot, which is then replaced.
      List<ReportSource> reportSources = new List<ReportSource>() { null };
      reportSources[0] = new ReportSource(harnessCuID, harnessCuName, DerivationSourceDataType.HarnessOrCableUnit, designerID, designerName, DerivationSourceDataType.Designer);
      flatBomReporter.ReportSources = reportSources;
      
      var flatOutput = flatBomReporter.CreateReport(report);
      ReportEntriesAsStructuredBOMSource ret = new ReportEntriesAsStructuredBOMSource(flatOutput, externalGroupName, harnessCuID, harnessCuName);

      // The temporary report is disposed once its output has been wrapped.
      report.Dispose();

      return ret;
    }

    /// <summary>
    /// Reads in two steps, based on the ordering of DataReaderStatus. The Common read happens only
    /// below Common. The Metadata read happens only when DataSources is still null and the status
    /// is below Metadata. A document already at Metadata is not read again.
    /// </summary>
    private void LoadFlexDocumentDataSources(IFlexStudioDocumentWithDataSource document)
    {
      if (document.ReaderStatus < DataReaderStatus.Common)
        document.Read(DataReaderRequest.Common);

      if (document.DataSources == null && document.ReaderStatus < DataReaderStatus.Metadata)
        document.Read(DataReaderRequest.Metadata);
    }

    /// <summary>
    /// Fills both timestamps from the file at the entity's Path.
    /// </summary>
    private void SetCommonPropsDateTimes(ICommonDocProps flexEntity)
    {
      flexEntity.CommonProps.CreatedDate = GetFileTime(flexEntity.Path, FILE_TIME.CREATED);
      flexEntity.CommonProps.LastModified = GetFileTime(flexEntity.Path, FILE_TIME.LAST_MODIFIED);
    }

    /// <summary>
    /// Works in three passes. First, any opened document aborts the call before anything is locked.
    /// Second, each document is locked; a non-empty string from Lock means failure, which releases
    /// every document in the sequence and throws. Third, each document is removed and disposed.
    /// Failures leave by exception, so the method only ever returns true.
    /// </summary>
    private bool DeleteDocuments(IEnumerable<IFlexStudioDocument> documents)
    {
      foreach (IFlexStudioDocument document in documents)
        if (document.IsOpened)
          throw new FlexProjectFileOpenException(document.Name);

      foreach (IFlexStudioDocument document in documents.ToList()) // to force the list enumeration before locking
        if (!string.IsNullOrEmpty(document.Lock()))
        {
          documents.ForEach(d => d.Release());
          throw new FlexProjectFileLockedException(document.Name);
        }

      foreach (IFlexStudioDocument document in documents)
      {
        RemoveDocument(document);
        document.Dispose();
      }

      return true;
    }

    #endregion

    #region project public operations
    /// <summary>
    /// Sets up a new project. Name, location and creator come from the entered data. With a
    /// template, the settings, display sets, electric options and variant names come from the
    /// template. Without a template, or if loading it fails, the entered variant list is used. Each
    /// variant then gets a workspace and a workdesk, when those are available.
    /// </summary>
    public void SetNewProjProps(CreateNewProjectData newProjectData, string template)
    {
      FlexProjectTemplate prjTempl = null;

      Name = newProjectData.ProjectName;
      Location = newProjectData.ProjectLocation;

      CommonProps.CreatedBy = IdentitySettings.CurrentUser;
      CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;

      string uniqueDocName;
      List<string> designers = new List<string>();
      foreach (var designer in GetWorkspaces()) { designers.Add(designer.Name); }
      List<string> variants = new List<string>();
      if (template != null)
      {
        prjTempl = FlexProjectTemplate.LoadProjectTemplate(template, newProjectData.ProjectLocation);

        if (prjTempl != null)
        {
          // Runs before ElOptions and the per-variant electric configurations are cloned, so the
          // clones carry its result.
          prjTempl.RenumberElOptsCfgs();

          Settings = (ProjectSettings)prjTempl.Settings.Clone();

          if (prjTempl.NailboardDisplayConfigurationSet != null)
            NailboardDisplayConfigurationSet = (NailboardDisplayConfigurationSet)prjTempl.NailboardDisplayConfigurationSet.Clone();

          if (prjTempl.CableDrawingDisplayConfigurationSet != null)
            CableDrawingDisplayConfigurationSet = (CableDrawingDisplayConfigurationSet)prjTempl.CableDrawingDisplayConfigurationSet.Clone();

          // Makes the newly cloned settings the studio-wide project settings.
          StudioSettings.Instance.Project = Settings;

          ElOptions = prjTempl.ElOptions.Clone();
          variants = new List<string>(prjTempl.VarElConfigs.Keys);
        }
        else
          FlexMessageBox.Error("Studio", "ErrProjectTemplCreation");
      }

      // Covers both no template and a failed template load. The error message above is the only
      // other effect.
      if (prjTempl == null)
        variants = newProjectData.ProjectVariants;

      for (int i = 0; i < variants.Count; i++)
      {
        // With a template, the key lookup succeeds because the variant names were taken from
        // VarElConfigs.Keys. Without a template, null is passed for the configuration.
        FlexVariant var = CreateVariant(variants[i], (prjTempl == null) ? null : prjTempl.VarElConfigs[variants[i]].Clone());

        if (var != null)
        {

          if (Lamparna.Instance.IsWorkspaceAvailable())
          {
            // Generates a name unique within Location, based on the LRS entry for "Workspace" and
            // the "hxw" extension. The workdesk below follows the same pattern with "hxd".
            uniqueDocName = GetUniqueName(Location, Singleton<LRS>.Instance["Workspace", "Workspace"], "hxw");
            FlexWorkspace wk = CreateWorkspace(uniqueDocName, var);
            if (wk != null)
            {
              designers.Add(uniqueDocName);
            }
            else
              FlexMessageBox.Error("Studio", "ErrWorkspaceCreation", uniqueDocName);
          }

          if (Lamparna.Instance.IsWorkdeskAvailable())
          {
            uniqueDocName = GetUniqueName(Location, Singleton<LRS>.Instance["Workdesk", "Workdesk"], "hxd");

            FlexWorkdesk wd = CreateWorkdesk(uniqueDocName, var);
            if (wd != null)
            {
              designers.Add(uniqueDocName);
            }
            else
              FlexMessageBox.Error("Studio", "ErrWorkdeskCreation", uniqueDocName);
          }
        }
        else
          FlexMessageBox.Error("Studio", "ErrVariantCreation", variants[i]);
      }

      // The template's data is disposed before the template itself. Both happen only after every
      // variant has taken its clone.
      if (prjTempl != null)
      {
        prjTempl.DisposeData();
        prjTempl.Dispose();
        prjTempl = null;
      }

      // Documents created during setup are no longer tracked as added. CleanupUnsavedDocuments
      // therefore will not delete their files.
      AddedEntities.Clear();
    }

    /// <summary>
    /// Deleted entities only have their files released, so those files stay. Added entities have
    /// their files deleted and are then disposed. Both casts throw if an entity lacks the
    /// interface. Neither collection is cleared here.
    /// </summary>
    public void CleanupUnsavedDocuments()
    {
      //Cleaning up unsaved documents
      foreach (ICommonDocProps deletedDoc in this.DeletedEntities)
      {
        ((IProjectFilesAgent)deletedDoc).Release();
      }

      foreach (ICommonDocProps addedDoc in this.AddedEntities)
      {
        ((IProjectFilesAgent)addedDoc).Delete();
        ((IDisposable)addedDoc).Dispose();
      }
    }
    #endregion
  }
}
