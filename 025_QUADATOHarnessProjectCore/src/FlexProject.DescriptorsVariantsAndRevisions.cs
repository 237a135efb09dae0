/*
 * Manages a project's variants and revisions and builds harness and cable-unit descriptors from
 * designer documents. Variants, revisions and documents are kept in _data as ID-to-name registries
 * and resolved to live objects through SelfControler lookups. RelDocument_Revision links a parent
 * document to its revisions, and RelRevision_Documents links a revision to the documents it
 * contains. The two Create…Revision helpers write a renamed copy of a closed document with
 * remapped IDs, then restore the in-memory document and unload it. Descriptor lookups feed
 * GetStructuredBOMSources, which yields one flat BOM for each harness or cable unit selected for
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.ProjectCore
{
	public partial class FlexProject : FlexEntityBase<FlexProject>
	{
		/// <summary>
		/// Writes a revision copy of a closed cable drawing next to the original and returns the
		/// new file name, or an empty string on any failure. A drawing that is already open, or a
		/// null drawing, is skipped and also yields an empty string.
		/// </summary>
		string CreateCableDrawingRevision(FlexCableDrawing sourceCD, Version revNr, Dictionary<string, string> mutatedDesignerData)
		{
			string newFileName = string.Empty;
			if (sourceCD != null && !sourceCD.IsOpened)
			{
				Log.WriteVerbose("CreateNewRevision, Type: {0}, Name: {1}, ID: {2}", sourceCD.ToString(), sourceCD.Name, sourceCD.ID);
				if (sourceCD.ReaderStatus != DataReaderStatus.Failed)
					sourceCD.Lock();
				sourceCD.Release();
				// When neither metadata nor full data is loaded, the full drawing is read first. A
				// failed read returns before any IDs are mutated, so nothing needs restoring.
				if (sourceCD.ReaderStatus != DataReaderStatus.Metadata && sourceCD.ReaderStatus != DataReaderStatus.Full)
				{
					if (!sourceCD.Read(DataReaderRequest.Full))
						return string.Empty;
					IGraphicsControl viewForScene = null;
					// Gives the drawing a silent OpenGL view and moves the renderables from
					// RenderableRoot into that view's scene before the root is cleared. The
					// finally block disposes this view.
					viewForScene = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.Silent, DriverType.OpenGL, AntialiasingType.None);
					viewForScene.Camera = sourceCD.Camera;
					sourceCD.CurrentView = (viewForScene);

					var scene = viewForScene.Scene;
					foreach (IRenderable renderable in sourceCD.RenderableRoot.Children)
						scene.Add(renderable);
					sourceCD.RenderableRoot = null;
					RenderableConfig.Process_Dirty = true;
				}
				// The ID is captured before MutateData changes it so the organizer entry can be
				// re-keyed from the old ID to the new one.
				var oldId = sourceCD.ID;
				sourceCD.MutateData(false, mutatedDesignerData);
				// The old-to-new ID map is attached only while the copy is written and is cleared
				// again in the finally block.
				sourceCD.OldNewSourceIDs = mutatedDesignerData;
				ChangeOrganizerID(oldId, sourceCD.ID, sourceCD.Name);
				// The revision text is saved so that a default set only for the written copy is
				// undone afterwards.
				var oldRevisionText = sourceCD.RevisionText;
				try
				{
					// Appends the revision in brackets to the base name and keeps the extension.
					// For revNr 2.1, Version.ToString(2) gives "2.1", so base name Plan becomes
					// Plan[2.1] before the original extension is added back.
					newFileName = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceCD.Path) + "[" + revNr.ToString(2) + "]", FlexIOBase.GetExtension(sourceCD.Path));
					var destFile = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceCD.Path), newFileName);
					sourceCD.CommonProps.ExtPreview = true;
					// Only an empty revision text is replaced by the version string; an existing
					// text is written unchanged.
					if (sourceCD.RevisionText.IsNullOrEmpty())
					{
						sourceCD.RevisionText = revNr.ToString(2);
					}
					if (!sourceCD.Write(destFile))
						newFileName = string.Empty;
				}
				catch (Exception)
				{
					newFileName = string.Empty;
				}
				finally
				{
					// Undoes the mutation in reverse order: restores the text, drops the ID map,
					// mutates back with MutateData(true) and re-keys the organizer entry from the
					// revision ID back to the restored ID.
					sourceCD.RevisionText = oldRevisionText;
					sourceCD.OldNewSourceIDs = null;
					oldId = sourceCD.ID;
					sourceCD.MutateData(true);
					ChangeOrganizerID(oldId, sourceCD.ID, sourceCD.Name);

					if (sourceCD.CurrentView != null)
						sourceCD.CurrentView.Dispose();
					sourceCD.CurrentView = null;

					// The read-only flag is captured before it is cleared, because the backup is
					// deleted only when the drawing was not open as read-only.
					var ioar = sourceCD.IsOpenAsReadOnly;
					sourceCD.IsOpenAsReadOnly = false;
					sourceCD.IsOpened = false;
					sourceCD.DisposeData();
					sourceCD.Release();
					if (!ioar)
						sourceCD.DeleteBackup();
				}
				// Runs after the finally block on both success and failure.
				CloseAllUsedDocuments();
			}

			return newFileName;
		}

		/// <summary>
		/// Same revision flow as the cable drawing version, but without creating a graphics view.
		/// It returns the bracketed file name, or an empty string when the report is open, null,
		/// unreadable or fails to write.
		/// </summary>
		string CreateReportRevision(FlexReport sourceReport, Version revNr, Dictionary<string, string> mutatedDesignerData)
		{
			string newFileName = string.Empty;
			if (sourceReport != null && !sourceReport.IsOpened)
			{
				Log.WriteVerbose("CreateNewRevision, Type: {0}, Name: {1}, ID: {2}", sourceReport.ToString(), sourceReport.Name, sourceReport.ID);
				// Because of short-circuit evaluation, Read is attempted only when neither
				// metadata nor full data is loaded. A failed read returns before any mutation.
				if (sourceReport.ReaderStatus != DataReaderStatus.Metadata && sourceReport.ReaderStatus != DataReaderStatus.Full && !sourceReport.Read(DataReaderRequest.Full))
					return string.Empty;
				var oldId = sourceReport.ID;
				sourceReport.MutateData(false, mutatedDesignerData);
				sourceReport.OldNewSourceIDs = mutatedDesignerData;
				ChangeOrganizerID(oldId, sourceReport.ID, sourceReport.Name);
				var oldRevisionText = sourceReport.RevisionText;
				try
				{
					newFileName = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceReport.Path) + "[" + revNr.ToString(2) + "]", FlexIOBase.GetExtension(sourceReport.Path));
					var destFile = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceReport.Path), newFileName);
					sourceReport.CommonProps.ExtPreview = true;
					if (sourceReport.RevisionText.IsNullOrEmpty())
					{
						sourceReport.RevisionText = revNr.ToString(2);
					}
					if (!sourceReport.Write(destFile))
						newFileName = string.Empty;
				}
				catch (Exception)
				{
					newFileName = string.Empty;
				}
				finally
				{
					// Restores the report exactly as the cable drawing is restored, re-keying the
					// organizer entry after MutateData(true).
					sourceReport.RevisionText = oldRevisionText;
					sourceReport.OldNewSourceIDs = null;
					oldId = sourceReport.ID;
					sourceReport.MutateData(true);
					ChangeOrganizerID(oldId, sourceReport.ID, sourceReport.Name);
					var ioar = sourceReport.IsOpenAsReadOnly;
					sourceReport.IsOpenAsReadOnly = false;
					sourceReport.IsOpened = false;
					sourceReport.DisposeData();
					sourceReport.Release();
					if (!ioar)
						sourceReport.DeleteBackup();
				}
				CloseAllUsedDocuments();
			}

			return newFileName;
		}

		/// <summary>
		/// Keys each descriptor by the harness ID taken from every designer of the variant.
		/// Dictionary.Add throws if two designers report the same harness ID.
		/// </summary>
		public Dictionary<string, WHarness> GetHarnessesDescriptors(FlexVariant variant)
		{
			var harnessDescriptors = new Dictionary<string, WHarness>();
			foreach (var designer in GetVariantDocuments<FlexDesigner>(variant))
			{
				foreach (var harnessID in designer.HarnessesIDs)
				{
					harnessDescriptors.Add(harnessID.Key, new WHarness(harnessID.Value, harnessID.Key, designer.Name, designer.ID, designer.GetArrangeType()));
				}
			}
			return harnessDescriptors;
		}

		/// <summary>
		/// Cable units are keyed by Text2 of each entry. Text1 and Value are also passed into the
		/// descriptor, and a repeated Text2 makes Add throw.
		/// </summary>
		public Dictionary<string, WCableUnit> GetCableUnitsDescriptors(FlexVariant variant)
		{
			var cableUnitDescriptors = new Dictionary<string, WCableUnit>();
			foreach (var designer in GetVariantDocuments<FlexDesigner>(variant))
			{
				foreach (var cableUnitID in designer.CableUnitsIDs)
				{
					cableUnitDescriptors.Add(cableUnitID.Text2, new WCableUnit(cableUnitID.Text1, cableUnitID.Text2, designer.Name, designer.ID, designer.GetArrangeType(), cableUnitID.Value));
				}
			}
			return cableUnitDescriptors;
		}

		/// <summary>
		/// Searches the designers of every variant of CurrentProject and returns the first harness
		/// whose key equals id. When nothing matches, it returns a default-constructed WHarness
		/// rather than null.
		/// </summary>
		public WHarness GetHarnessDescriptorById(string id)
		{
			foreach (var variant in CurrentProject.GetVariants())
			{
				foreach (var designer in GetDesigners(variant))
				{
					foreach (var harnessID in designer.HarnessesIDs)
					{
						if (harnessID.Key == id)
							return new WHarness(harnessID.Value, harnessID.Key, designer.Name, designer.ID, designer.GetArrangeType());
					}
				}
			}
			return new WHarness();
		}

		/// <summary>
		/// Matches on Text2, the same key used by GetCableUnitsDescriptors. An unknown id yields an
		/// empty WCableUnit.
		/// </summary>
		public WCableUnit GetCableUnitDescriptorById(string id)
		{
			foreach (var variant in CurrentProject.GetVariants())
			{
				foreach (var designer in GetDesigners(variant))
				{
					foreach (var cableUnitID in designer.CableUnitsIDs)
					{
						if (cableUnitID.Text2 == id)
							return new WCableUnit(cableUnitID.Text1, cableUnitID.Text2, designer.Name, designer.ID, designer.GetArrangeType(), cableUnitID.Value);
					}
				}
			}
			return new WCableUnit();
		}

		public FlexVariant CreateVariant(string name)
		{
			return CreateVariant(name, null);
		}

		/// <summary>
		/// Builds a throwaway variant only to learn the path that name would get, and judges
		/// existence by whether that file is on disk.
		/// </summary>
		public bool VariantExists(string name)
		{
			var variant = new FlexVariant(name, this);
			return FlexIOBase.FileExists(variant.Path);
		}

		/// <summary>
		/// Returns null when the file already exists, the ID is already registered or the write
		/// fails. When _location is null or its folder is missing, the variant is returned without
		/// being written or registered.
		/// </summary>
		public FlexVariant CreateVariant(string name, ElectricConfigurationList elCfgs)
		{
			if (VariantExists(name))
			{
				return null;
			}

			var newVariant = new FlexVariant(name, this);
			if (_data.Variants.ContainsKey(newVariant.ID))
				return null;

			if (_location != null && FlexIOBase.DirExists(_location))
			{
				newVariant.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				newVariant.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
				if (elCfgs != null)
					newVariant.ElConfigurations = elCfgs;
				if (!newVariant.Write())
					return null;
				// Timestamps are set and the variant is registered only after a successful write.
				SetCommonPropsDateTimes(newVariant);
				_data.Variants.Add(newVariant.ID, newVariant.Name);
				AddedEntities.Add(newVariant);
			}
			return newVariant;
		}

		/// <summary>
		/// Registers only the ID and name; a variant already registered is left unchanged.
		/// </summary>
		public void AddVariant(FlexVariant variant)
		{
			if (_data.Variants.ContainsKey(variant.ID))
				return;
			_data.Variants.Add(variant.ID, variant.Name);
		}

		public void RemoveVariant(FlexVariant variant)
		{
			if (_data.Variants.ContainsKey(variant.ID))
			{
				_data.Variants.Remove(variant.ID);
			}
		}

		/// <summary>
		/// The rename is done on disk first, and the registry name changes only when that succeeds;
		/// an unregistered variant returns false.
		/// </summary>
		public bool RenameVariant(FlexVariant variant, string newName)
		{
			if (!_data.Variants.ContainsKey(variant.ID))
				return false;
			if (!variant.RenameAndWrite(newName))
				return false;
			_data.Variants[variant.ID] = newName;
			return true;
		}

		/// <summary>
		/// IDs whose instance FindInstance cannot find are skipped, so the list can be shorter than
		/// the registry.
		/// </summary>
		public List<FlexVariant> GetVariants()
		{
			FlexVariant tmpVariant;
			var variants = new List<FlexVariant>();
			foreach (var id in _data.Variants.Keys)
			{
				tmpVariant = SelfControler<FlexVariant>.FindInstance(id);
				if (tmpVariant != null)
					variants.Add(tmpVariant);
			}
			return variants;
		}


		/// <summary>
		/// Collects the variants that are masters of the designer in both the workspace and the
		/// workdesk relation tables.
		/// </summary>
		protected List<FlexVariant> GetVariants(FlexBaseDesigner designer)
		{
			var variants = new List<FlexVariant>();
			foreach (VariantRelation var in _data.RelVariant_Workspace.GetMasters(designer.ID, false))
				variants.Add((FlexVariant)var.GetObject());
			foreach (VariantRelation var in _data.RelVariant_Workdesk.GetMasters(designer.ID, false))
				variants.Add((FlexVariant)var.GetObject());
			return variants;
		}


		/// <summary>
		/// A revision document is first replaced by the document it revisions, through its parent
		/// revision. Null is returned when either link is missing or the type has no matching
		/// overload.
		/// </summary>
		public List<FlexVariant> GetVariants(IFlexStudioDocument document)
		{
			if (document.IsRevision)
			{
				FlexRevision revision = GetParentRevision(document);
				if (revision == null)
					return null;
				document = GetRevisionedDocument(revision);
				if (document == null)
					return null;
			}

			if (document is FlexBaseDesigner)
				return GetVariants(document as FlexBaseDesigner);
			else if (document is FlexNailboard)
				return GetVariants(document as FlexNailboard);
			else if (document is FlexCableDrawing)
				return GetVariants(document as FlexCableDrawing);
			else if (document is FlexReport)
				return GetVariants(document as FlexReport);
			return null;
		}

		/// <summary>
		/// Lazily yields one flat BOM per harness, then per cable unit, for each variant, but only
		/// for IDs that match a group whose Output flag is set. IDs without such a group produce
		/// nothing.
		/// </summary>
		public IEnumerable<ReportEntriesAsStructuredBOMSource> GetStructuredBOMSources(StructuredBOMGroupList groups, bool sumUpParts)
		{
			var toOutput = new StructuredBOMGroupList(groups.Where(group => group.Output));
			foreach (var variant in GetVariants())
			{
				foreach (var harnessDesc in GetHarnessesDescriptors(variant).Values)
				{
					var outputGroup = toOutput.FirstOrDefault(group => group.Id == harnessDesc.HarnessID);
					if (outputGroup != null)
					{
						yield return CreateFlatBOMForHarnessOrCableUnit(harnessDesc.HarnessID, harnessDesc.HarnessName, harnessDesc.DesignerID, harnessDesc.DesignerName, outputGroup.ExternalGroupName, sumUpParts);
					}
				}

				foreach (var cuDesc in GetCableUnitsDescriptors(variant).Values)
				{
					var outputGroup = toOutput.FirstOrDefault(group => group.Id == cuDesc.CableUnitID);
					if (outputGroup != null)
					{
						yield return CreateFlatBOMForHarnessOrCableUnit(cuDesc.CableUnitID, cuDesc.CableUnitName, cuDesc.DesignerID, cuDesc.DesignerName, outputGroup.ExternalGroupName, sumUpParts);
					}
				}
			}
		}

		/// <summary>
		/// Returns a fresh snapshot of the project's shared properties, keyed by the property-name
		/// constants.
		/// </summary>
		public Dictionary<string, string> GetSharedProperties()
		{
			return new Dictionary<string, string>()
			{
				{PROPERTY_PROJECT_NAME, Name},
				{PROPERTY_PROJECT_FOLDER, Location},
				{PROPERTY_DESCRIPTION, Description},
				{PROPERTY_CREATE_BY, CreatedBy},
				{PROPERTY_CREATE_DATE, CreatedDate},
				{PROPERTY_LASTCHANGES_BY, LastModifiedBy},
				{PROPERTY_LASTCHANGES_DATE, LastModified}
			};
		}

		/// <summary>
		/// The name is lowercased before matching, so the compared constants must be lowercase to
		/// match. Only creator, last modifier and description are writable; any other name returns
		/// false.
		/// </summary>
		public bool SetSharedProperties(string name, string value)
		{
			switch (name.ToLower())
			{
				case PROPERTY_CREATE_BY:
					CommonProps.CreatedBy = value;
					return true;
				case PROPERTY_LASTCHANGES_BY:
					CommonProps.LastModifiedBy = value;
					return true;
				case PROPERTY_DESCRIPTION:
					CommonProps.Description = value;
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns null when the access marker file cannot be created, the ID is already registered
		/// or the write fails. Only after a successful write is the parent-to-revision relation
		/// added and the revision registered.
		/// </summary>
		public FlexRevision CreateRevision(string name, IFlexStudioDocument parentDoc, Version revNr)
		{
			var newRev = new FlexRevision(name, this);
			newRev.RevisionNumber = revNr;
			if (!FileManager.CanCreateAccessMarkerFile(newRev.Path))
				return null;
			if (_data.Revisions.ContainsKey(newRev.ID))
				return null;

			if (_location != null && FlexIOBase.DirExists(_location))
			{
				newRev.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				newRev.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;

				if (!newRev.Write())
					return null;
				SetCommonPropsDateTimes(newRev);
				var rel = new RevisionRelation(newRev.ID, RelationType.VERSION_DEPENDENT_RELATION);
				var revParent = new OrganizerRelation(parentDoc.ID, RelationType.VERSION_DEPENDENT_RELATION);
				_data.RelDocument_Revision.AddRelation(revParent, rel);
				_data.Revisions.Add(newRev.ID, newRev.Name);
			}
			return newRev;
		}

		/// <summary>
		/// Registers the revision and links it under the parent document ID; an already registered
		/// revision adds no link.
		/// </summary>
		public void AddRevision(FlexRevision revision, string parentDocID)
		{
			if (_data.Revisions.ContainsKey(revision.ID))
				return;
			_data.Revisions.Add(revision.ID, revision.Name);
			RevisionRelation relNew = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			OrganizerRelation relParent = new OrganizerRelation(parentDocID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelDocument_Revision.AddRelation(relParent, relNew);
			return;
		}

		/// <summary>
		/// Registers the revision without any parent link.
		/// </summary>
		public void AddRevision(FlexRevision revision)
		{
			if (_data.Revisions.ContainsKey(revision.ID))
				return;
			_data.Revisions.Add(revision.ID, revision.Name);
			return;
		}

		/// <summary>
		/// Resolves each document linked under the revision, then orders them with SortDocs.
		/// </summary>
		public List<IFlexStudioDocument> GetRevisionDocuments(FlexRevision revision)
		{
			var revDocs = new List<IFlexStudioDocument>();
			foreach (BaseRelation rel in _data.RelRevision_Documents.GetSlaves(revision.ID, false))
				revDocs.Add((IFlexStudioDocument)rel.GetObject());
			revDocs.Sort(SortDocs);
			return revDocs;
		}

		/// <summary>
		/// Ranks workspaces 4, workdesks 3, nailboards 2, cable drawings 1 and anything else 0, and
		/// places higher ranks first. For a workspace x and a cable drawing y, 1.CompareTo(4) gives
		/// -1, so the workspace comes first. Within the same rank, documents are ordered by name
		/// with null names first.
		/// </summary>
		int SortDocs(IFlexStudioDocument x, IFlexStudioDocument y)
		{
			int xOrder = 0;
			int yOrder = 0;
			if (x is FlexWorkspace)
				xOrder = 4;
			if (y is FlexWorkspace)
				yOrder = 4;
			if (x is FlexWorkdesk)
				xOrder = 3;
			if (y is FlexWorkdesk)
				yOrder = 3;
			if (x is FlexNailboard)
				xOrder = 2;
			if (y is FlexNailboard)
				yOrder = 2;
			if (x is FlexCableDrawing)
				xOrder = 1;
			if (y is FlexCableDrawing)
				yOrder = 1;
			// Null documents get rank 0 because `is` is false for null, so the null check below is
			// reached only on a rank tie.
			if (xOrder != yOrder)
				return yOrder.CompareTo(xOrder);
			if (x == null || y == null)
				return 0;
			if (x.Name == null && y.Name == null)
				return 0;
			if (x.Name == null)
				return -1;
			if (y.Name == null)
				return 1;
			return x.Name.CompareTo(y.Name);
		}

		/// <summary>
		/// Like GetVariants, this skips registered IDs whose instance cannot be found.
		/// </summary>
		public List<FlexRevision> GetRevisions()
		{
			FlexRevision tmpRev;
			var revisions = new List<FlexRevision>();
			foreach (var id in _data.Revisions.Keys)
			{
				tmpRev = SelfControler<FlexRevision>.FindInstance(id);
				if (tmpRev != null)
					revisions.Add(tmpRev);
			}
			return revisions;
		}


		/// <summary>
		/// Keeps revisions whose revisioned document belongs to the given variant, compared by ID.
		/// A null variant gives an empty list.
		/// </summary>
		public List<FlexRevision> GetRevisions(FlexVariant flexVariant)
		{
			var retList = new List<FlexRevision>();
			if (flexVariant == null)
				return retList;
			foreach (var rev in GetRevisions())
			{
				var doc = GetRevisionedDocument(rev);
				if (doc != null)
				{
					var flexVar = GetVariant(doc);
					if ((flexVar != null) && (flexVar.ID == flexVariant.ID))
					{
						retList.Add(rev);
					}
				}
			}
			return retList;
		}


		/// <summary>
		/// Only relations that are RevisionRelation and resolve to a FlexRevision are returned; any
		/// others under the parent are ignored.
		/// </summary>
		public List<FlexRevision> GetRevisions(IFlexStudioDocument parentDocument)
		{
			var revisions = new List<FlexRevision>();
			foreach (IRelation rel in _data.RelDocument_Revision.GetSlaves(parentDocument.ID, false))
			{
				var revRel = rel as RevisionRelation;
				if (revRel != null)
				{
					var rev = revRel.GetObject() as FlexRevision;
					if (rev != null)
						revisions.Add(rev);
				}
			}
			return revisions;
		}

		public bool RevisionExists(IFlexStudioDocument parentDocument)
		{
			return GetRevisions(parentDocument).Any();
		}

		/// <summary>
		/// If several parents are linked, the last one enumerated wins; null is returned when there
		/// are none.
		/// </summary>
		public IFlexStudioDocument GetRevisionedDocument(FlexRevision revision)
		{
			IFlexStudioDocument doc = null;
			foreach (IRelation rel in _data.RelDocument_Revision.GetMasters(revision.ID, false))
				doc = (rel as OrganizerRelation).GetObject() as IFlexStudioDocument;
			return doc;
		}


		/// <summary>
		/// Likewise, the last revision master found wins, or null when the document is not in any
		/// revision.
		/// </summary>
		public FlexRevision GetParentRevision(IFlexStudioDocument document)
		{
			FlexRevision revision = null;
			foreach (IRelation rel in _data.RelRevision_Documents.GetMasters(document.ID, false))
				revision = (rel as RevisionRelation).GetObject() as FlexRevision;
			return revision;
		}


		/// <summary>
		/// Registers the workspace and links it under the revision. A workspace already registered
		/// is skipped entirely, so no link is added for it.
		/// </summary>
		public void AddWorkspaceRevision(FlexWorkspace workspace, FlexRevision revision)
		{
			if (_data.Workspaces.ContainsKey(workspace.ID))
				return;
			_data.Workspaces.Add(workspace.ID, workspace.Name);

			var organizerRel = new OrganizerRelation(workspace.ID, RelationType.VERSION_DEPENDENT_RELATION);
			var revRel = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelRevision_Documents.AddRelation(revRel, organizerRel);
		}

		/// <summary>
		/// Follows the same pattern for nailboards: an existing ID causes both registration and
		/// linking to be skipped.
		/// </summary>
		public void AddNailboardRevision(FlexNailboard nailboard, FlexRevision revision)
		{
			if (_data.Nailboards.ContainsKey(nailboard.ID))
				return;
			_data.Nailboards.Add(nailboard.ID, nailboard.Name);

			var organizerRel = new OrganizerRelation(nailboard.ID, RelationType.VERSION_DEPENDENT_RELATION);
			var revRel = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelRevision_Documents.AddRelation(revRel, organizerRel);
		}

		/// <summary>
		/// Follows the same pattern for cable drawings.
		/// </summary>
		public void AddCableDrawingRevision(FlexCableDrawing cableDrawing, FlexRevision revision)
		{
			if (_data.CableDrawings.ContainsKey(cableDrawing.ID))
				return;
			_data.CableDrawings.Add(cableDrawing.ID, cableDrawing.Name);

			var organizerRel = new OrganizerRelation(cableDrawing.ID, RelationType.VERSION_DEPENDENT_RELATION);
			var revRel = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelRevision_Documents.AddRelation(revRel, organizerRel);
		}

		/// <summary>
		/// Follows the same pattern for workdesks.
		/// </summary>
		public void AddWorkdeskRevision(FlexWorkdesk workdesk, FlexRevision revision)
		{
			if (_data.Workdesks.ContainsKey(workdesk.ID))
				return;
			_data.Workdesks.Add(workdesk.ID, workdesk.Name);

			var organizerRel = new OrganizerRelation(workdesk.ID, RelationType.VERSION_DEPENDENT_RELATION);
			var revRel = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelRevision_Documents.AddRelation(revRel, organizerRel);
		}

		/// <summary>
		/// Reports are linked through a ReportRelation instead of an OrganizerRelation, but are
		/// otherwise handled like the other document types.
		/// </summary>
		public void AddReportRevision(FlexReport report, FlexRevision revision)
		{
			if (_data.Reports.ContainsKey(report.ID))
				return;
			_data.Reports.Add(report.ID, report.Name);

			ReportRelation organizerRel = new ReportRelation(report.ID, RelationType.VERSION_DEPENDENT_RELATION);
			RevisionRelation revRel = new RevisionRelation(revision.ID, RelationType.VERSION_DEPENDENT_RELATION);
			_data.RelRevision_Documents.AddRelation(revRel, organizerRel);
		}

		/// <summary>
		/// Only designers have related documents. A nailboard, cable drawing or report of the
		/// designer's project counts when any of its data sources has the designer's ID as ParentID
		/// and it is not a revision; one match is enough.
		/// </summary>
		public Dictionary<string, IFlexStudioDocument> GetRelatedDocuments(IFlexStudioDocument document)
		{
			var relatedDocuments = new Dictionary<string, IFlexStudioDocument>();
			var designer = document as FlexDesigner;
			if (designer == null)
				return relatedDocuments;
			FlexVariant variant = designer.Variant;
			foreach (FlexNailboard nailboard in variant.Project.GetNailboards())
			{
				LoadFlexDocumentDataSources(nailboard);
				if (nailboard.DataSources != null)
				{
					foreach (var ds in nailboard.DataSources.GetSources())
					{
						if (ds.ParentID == document.ID && !nailboard.IsRevision && !relatedDocuments.ContainsKey(nailboard.ID))
						{
							relatedDocuments.Add(nailboard.ID, nailboard);
							break;
						}
					}
				}
				// Data is dropped only when Major is at most 4, Minor is below 2 and only metadata
				// is loaded. Version 4.1 qualifies, while 3.5 does not because its Minor of 5 is
				// not below 2.
				if ((nailboard.CompatibilityVersion.Major <= 4) && (nailboard.CompatibilityVersion.Minor < 2) && (nailboard.ReaderStatus == DataReaderStatus.Metadata))
					nailboard.DisposeData();
			}
			foreach (FlexCableDrawing cableDrawing in variant.Project.GetCableDrawings())
			{
				LoadFlexDocumentDataSources(cableDrawing);
				if (cableDrawing != null && cableDrawing.DataSources != null)
				{
					foreach (var ds in cableDrawing.DataSources.GetSources())
					{
						if (ds.ParentID == document.ID && !cableDrawing.IsRevision && !relatedDocuments.ContainsKey(cableDrawing.ID))
						{
							relatedDocuments.Add(cableDrawing.ID, cableDrawing);
							break;
						}
					}
				}
			}
			foreach (FlexReport report in variant.Project.GetReports())
			{
				LoadFlexDocumentDataSources(report);
				if (report.DataSources != null)
				{
					foreach (var ds in report.DataSources.GetSources())
					{
						if (ds.ParentID == document.ID && !report.IsRevision && !relatedDocuments.ContainsKey(report.ID))
						{
							relatedDocuments.Add(report.ID, report);
							break;
						}
					}
				}
				if ((report.CompatibilityVersion.Major <= 4) && (report.CompatibilityVersion.Minor < 2) && (report.ReaderStatus == DataReaderStatus.Metadata))
					report.DisposeData();
			}
			return relatedDocuments;
		}

		/// <summary>
		/// Each relation list is copied with ToList before links are removed, so removal does not
		/// change the sequence being iterated. Links on both the parent side and the contents side
		/// go before the registry entry.
		/// </summary>
		public void RemoveRevision(FlexRevision rev)
		{
			foreach (IRelation rel in _data.RelDocument_Revision.GetMasters(rev.ID, false).ToList())
			{
				_data.RelDocument_Revision.RemoveRelations(rel.ID, rev.ID);
			}

			foreach (IRelation rel in _data.RelRevision_Documents.GetSlaves(rev.ID, false).ToList())
			{
				_data.RelRevision_Documents.RemoveRelations(rev.ID, rel.ID);
			}

			if (_data.Revisions.ContainsKey(rev.ID))
				_data.Revisions.Remove(rev.ID);
		}


		/// <summary>
		/// Lists workspaces first, then workdesks.
		/// </summary>
		public List<FlexDesigner> GetDesigners()
		{
			var workrooms = new List<FlexDesigner>();
			workrooms.AddRange(GetWorkspaces());
			workrooms.AddRange(GetWorkdesks());
			return workrooms;
		}

		/// <summary>
		/// Applies the same ordering, limited to the given variant.
		/// </summary>
		public List<FlexDesigner> GetDesigners(FlexVariant variant)
		{
			var workrooms = new List<FlexDesigner>();
			workrooms.AddRange(GetWorkspaces(variant));
			workrooms.AddRange(GetWorkdesks(variant));
			return workrooms;
		}
	}
}
