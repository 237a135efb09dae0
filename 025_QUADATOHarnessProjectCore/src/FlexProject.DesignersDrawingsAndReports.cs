/*
 * Manages the documents that hang off a variant: workspaces, workdesks, nailboards, cable drawings
 * and reports. Each kind is kept twice in _data, once as an ID-to-name dictionary and once as a
 * set of variant-to-document relations, and the Create, Add, Remove and Rename methods keep the
 * two in step. The Create methods build the document and reject it when it is already registered.
 * Only when the project location directory exists do they write it, stamp users and dates, relate
 * it to the variant and record it in AddedEntities. GetVariant walks those relations back from a
 * document to its variant, first resolving a revision to the document it revisions, and
 * CanCreateNewEntity caps the document count according to the Lamparna edition checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Lampy;
using System.Xml.Linq;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.IO;
using nailboard = QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using FlexCableDrawing = QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// FlexProject class has all the components and networks of a net list that is created by the system based upon the
	/// different variants.
	/// </summary>
	public partial class FlexProject : FlexEntityBase<FlexProject>
	{
		#region GetVariant and Related Methods

		/// <summary>
		/// Collects the variants related to the designer, first as a workspace and then as a
		/// workdesk, and returns the first one found. A workspace relation therefore wins over a
		/// workdesk relation, and null is returned when the designer has neither.
		/// </summary>
		protected FlexVariant GetVariant(FlexBaseDesigner designer)
		{
			List<FlexVariant> variants = new List<FlexVariant>();
			foreach (var rel in _data.RelVariant_Workspace.GetMasters(designer.ID, false))
			{
				variants.Add((FlexVariant)(rel.GetObject()));
			}
			foreach (var rel in _data.RelVariant_Workdesk.GetMasters(designer.ID, false))
			{
				variants.Add((FlexVariant)(rel.GetObject()));
			}
			if (variants.Count > 0)
				return variants[0];
			return null;
		}

		public FlexVariant GetVariant(IFlexStudioDocument document)
		{
			// A revision document is first mapped through its parent revision to the document it
			// revisions. Null is returned if either of these two steps finds nothing.
			if (document.IsRevision == true)
			{
				FlexRevision revision = GetParentRevision(document);
				if (revision == null)
					return null;
				document = GetRevisionedDocument(revision);
				if (document == null)
					return null;
			}

			//---Variant----
			FlexBaseDesigner baseDesigner = document as FlexBaseDesigner;
			// Dispatches on the concrete document type to the matching overload. The first type
			// test that matches decides, and any other document type yields null.
			if (baseDesigner != null)
				return this.GetVariant(baseDesigner);

			FlexNailboard nailDrawing = document as FlexNailboard;
			if (nailDrawing != null)
				return this.GetVariant(nailDrawing);

			FlexCableDrawing cableDrawing = document as FlexCableDrawing;
			if (cableDrawing != null)
				return this.GetVariant(cableDrawing);

            FlexReport report = document as FlexReport;
            if (report != null)
                return this.GetVariant(report);

			return null;
		}

		#endregion


		/// <summary>
		/// Checks whether sub entities like Nailboard, CD, CF, SCF and report can be created
		/// </summary>
		public bool CanCreateNewEntity()
		{
			// Passing null means no specific type, so in the trial branch the general document cap
			// applies rather than the variant rule.
			return this.CanCreateNewEntity(null);
		}

		public bool CanCreateNewEntity(Type flexStudioDocType)
		{
			// The commercial edition has no limit. In every other case all documents of the
			// project count toward the cap, whatever their kind.
			if (Lamparna.Instance.IsCommercial() == true)
				return true;

			var docs = GetAllDocuments<IFlexStudioDocument>();

			int cnt = docs.Count();
			//this code is added for Trail version logic to allow creating Trail licensed documents 
			//with the count of existing documents present
			if (Lamparna.Instance.IsTrial() == true)
			{
				// In the trial edition a variant may be created only while the project has no
				// documents at all. Any other type is allowed below six documents: with 5 existing
				// the call returns true, with 6 it returns false.
				if (flexStudioDocType != null && flexStudioDocType == typeof(FlexVariant))
				{
					//Restrict the user to not create more than one variant in Trail version
					if (cnt > 0)
						return false;
					else
						return true;
				}
				else
				{
					if (cnt >= 6)
						return false;
				}
				
				return true;
			}
			// The EDU edition caps the count at twenty: 19 existing documents allow one more, 20
			// refuse it. An edition that matches none of the checks is not limited.
			if (Lamparna.Instance.IsEDU() == true)
			{
				if (cnt >= 20)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a fresh workspace and, when it has no view, gives it an EmptyGraphicsControl that
		/// shares its LoadingContext. The private overload then does the checks, the write and the
		/// registration.
		/// </summary>
		public FlexWorkspace CreateWorkspace(string name, FlexVariant variant, string templatePath = null)
		{
			FlexWorkspace wsp = new FlexWorkspace(name, this);
			if (wsp.CurrentView == null)
				wsp.CurrentView = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl()
				{
					LoadingContext = wsp.LoadingContext
				};
			return this.CreateWorkspace(wsp, variant, templatePath);
		}

		public FlexWorkspace CreateWorkspace(FlexWorkdesk dsk, string name, FlexVariant variant, string templatePath = null)
		{
			// The workdesk is converted into a workspace and renamed before the private overload
			// runs, so that overload's checks and write see the new name.
			FlexWorkspace wsp = dsk.ConvertToWorkspace();
			wsp.Name = name;
			// cloning
			return this.CreateWorkspace(wsp, variant, templatePath);
		}

		public bool WorkspaceExists(string name)
		{
			// Constructs a throwaway workspace only to get the file path its name maps to, then
			// checks that file on disk; the project's dictionaries are not consulted.
			var workspace = new FlexWorkspace(name, this);

			return FlexIOBase.FileExists(workspace.Path);
		}

		private FlexWorkspace CreateWorkspace(FlexWorkspace wsp, FlexVariant variant, string templatePath)
		{
			// A workspace whose ID is already registered, or whose file already exists, is refused
			// with null and nothing is written.
			if (_data.Workspaces.ContainsKey(wsp.ID))
				return null;
			if (FlexIOBase.FileExists(wsp.Path))
				return null;

			wsp.Project = this;

			// The template is imported only when a path is given and the file exists; otherwise
			// the workspace starts from its defaults.
			if (templatePath.IsNotNullOrEmpty() && FlexIOBase.FileExists(templatePath))
				wsp.ImportFromTemplate(templatePath);

			// Writing and registration happen only when the project has a location whose directory
			// exists. Otherwise the workspace is returned unsaved, unrelated to the variant and
			// absent from the dictionary.
			if (_location != null && FlexIOBase.DirExists(_location))
			{
				wsp.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				wsp.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
				// On a failed write, null is returned before any relation or dictionary entry is
				// added, so no trace of the workspace remains in _data.
				if (wsp.Write() == false)
					return null;
				// Dates are set only after a successful write. The variant relation and the
				// ID-to-name entry are then added together, so both lookups, by ID and by variant,
				// find the new workspace.
				SetCommonPropsDateTimes(wsp);
				// adding the relation to the current variant
				var organizerRelation = new OrganizerRelation(wsp.ID, RelationType.TaxonomicHierarcical);
				var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);
				_data.RelVariant_Workspace.AddRelation(variantRelation, organizerRelation);
				_data.Workspaces.Add(wsp.ID, wsp.Name);
				AddedEntities.Add(wsp);
			}

			// Every path that reaches this point releases the view and the loaded data, so the
			// returned workspace no longer holds either.
			wsp.CurrentView?.Dispose();

			wsp.DisposeData();

			return wsp;
		}

		/// <summary>
		/// Registers an existing workspace under the variant without writing it or adding it to
		/// AddedEntities. An ID that is already registered is ignored.
		/// </summary>
		public void AddWorkspace(FlexWorkspace workspace, FlexVariant variant)
		{
			if (_data.Workspaces.ContainsKey(workspace.ID))
				return;

			var organizerRelation = new OrganizerRelation(workspace.ID, RelationType.TaxonomicHierarcical);
			var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);

			_data.RelVariant_Workspace.AddRelation(variantRelation, organizerRelation);

			_data.Workspaces.Add(workspace.ID, workspace.Name);
		}

		public void RemoveWorkspace(FlexWorkspace wsp)
		{
			// The relations are materialized with ToList before the loop, so RemoveRelations does
			// not change the sequence being enumerated. Variant relations are dropped first, then
			// revision relations, then the ID-to-name entry; this method does not touch the file.
			var variantRelations = _data.RelVariant_Workspace.GetMasters(wsp.ID, false).ToList();

			foreach (var rel in variantRelations)
			{
				_data.RelVariant_Workspace.RemoveRelations(rel.ID, wsp.ID);
			}

			var models = _data.RelRevision_Documents.GetMasters(wsp.ID, false).ToList();

			foreach (var rel in models)
			{
				_data.RelRevision_Documents.RemoveRelations(rel.ID, wsp.ID);
			}

			if (_data.Workspaces.ContainsKey(wsp.ID))
				_data.Workspaces.Remove(wsp.ID);
		}

		public bool RenameWorkspace(FlexWorkspace work, string newName)
		{
			// Only a registered workspace can be renamed. The stored name changes only after
			// RenameAndWrite succeeds, so a failed write leaves the old name in _data.
			if (!_data.Workspaces.ContainsKey(work.ID))
				return false;

			if (work.RenameAndWrite(newName) == false)
				return false;

			_data.Workspaces[work.ID] = newName;

			return true;
		}

		public List<FlexWorkspace> GetWorkspaces()
		{
			List<FlexWorkspace> workspaces = new List<FlexWorkspace>();
			FlexWorkspace workspace;
			// Resolves each registered ID through the SelfControler instance lookup. IDs without a
			// live FlexWorkspace instance are skipped, and the result is not sorted.
			foreach (string id in _data.Workspaces.Keys)
			{
				workspace = SelfControler<FlexBaseOrganizer>.FindInstance(id) as FlexWorkspace;
				if (workspace != null)
					workspaces.Add(workspace);
			}
			return workspaces;
		}

		/// <summary>
		/// the list is sorted in the alphabetical order.
		/// </summary>
		/// <param name="variant"></param>
		/// <returns></returns>
		public List<FlexWorkspace> GetWorkspaces(FlexVariant variant)
		{
			List<FlexWorkspace> workspaces = new List<FlexWorkspace>();
			// Each related object is cast directly, so a related object of another type throws
			// InvalidCastException rather than being skipped. Null objects are dropped.
			foreach (OrganizerRelation org in this._data.RelVariant_Workspace.GetSlaves(variant.ID, false))
			{
				FlexWorkspace wsp = (FlexWorkspace)org.GetObject();
				if (wsp != null)
					workspaces.Add(wsp);
			}
			// Orders by Name with the culture-sensitive string CompareTo and places workspaces
			// with a null Name first. For example, names B, null, A sort to null, A, B, and two
			// null names compare equal.
			workspaces.Sort((wsp1, wsp2) => wsp1 != null && wsp2 != null ? wsp1.Name != null || wsp2.Name != null ? wsp1.Name != null ?
				wsp2.Name != null ? wsp1.Name.CompareTo(wsp2.Name) : 1 : -1 : 0 : 0);
			return workspaces;
		}

		public List<FlexBaseOrganizer> GetWorkspacesOrganizers(FlexVariant variant)
		{
			var workspaces = new List<FlexBaseOrganizer>();
			// Unlike GetWorkspaces(variant), this keeps the relation order, uses a soft cast and
			// keeps null entries.
			foreach (OrganizerRelation org in this._data.RelVariant_Workspace.GetSlaves(variant.ID, false))
			{
				workspaces.Add(org.GetObject() as FlexBaseOrganizer);
			}
			return workspaces;
		}

		public bool WorkdeskExists(string name)
		{
			var workdesk = new FlexWorkdesk(name, this);

			return FlexIOBase.FileExists(workdesk.Path);
		}

		public FlexWorkdesk CreateWorkdesk(string DSKName, FlexVariant variant, string templatePath = null)
		{
			// A workdesk is refused up front when a file for its name already exists, and again
			// below when its ID is already registered.
			if (WorkdeskExists(DSKName))
				return null;
			FlexWorkdesk wdesk = new FlexWorkdesk(DSKName, this);
			if (wdesk.CurrentView == null)
				wdesk.CurrentView = new QUADATO.Harness.Graphics.GraphicsControls.EmptyGraphicsControl()
				{
					LoadingContext = wdesk.LoadingContext
				};
			if (_data.Workdesks.ContainsKey(wdesk.ID))
				return null;
			// From here on the steps mirror the private workspace overload: template import, a
			// conditional write and registration under the variant, then release of the view and
			// data.
			wdesk.Project = this;

			if (templatePath.IsNotNullOrEmpty() && FlexIOBase.FileExists(templatePath))
				wdesk.ImportFromTemplate(templatePath);

			if (_location != null && FlexIOBase.DirExists(_location))
			{
				wdesk.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				wdesk.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
				if (wdesk.Write() == false)
					return null;
				SetCommonPropsDateTimes(wdesk);
				// adding the relation to the current variant
				var organizerRelation = new OrganizerRelation(wdesk.ID, RelationType.TaxonomicHierarcical);
				var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);
				_data.RelVariant_Workdesk.AddRelation(variantRelation, organizerRelation);
				_data.Workdesks.Add(wdesk.ID, wdesk.Name);
				AddedEntities.Add(wdesk);
			}

			wdesk.CurrentView?.Dispose();

			wdesk.DisposeData();

			return wdesk;
		}

		public void AddWorkdesk(FlexWorkdesk workdesk, FlexVariant variant)
		{
			// Registers an existing workdesk under the variant without writing it or adding it to
			// AddedEntities. Duplicate IDs are ignored.
			if (_data.Workdesks.ContainsKey(workdesk.ID))
				return;

			var organizerRelation = new OrganizerRelation(workdesk.ID, RelationType.TaxonomicHierarcical);
			var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);

			_data.RelVariant_Workdesk.AddRelation(variantRelation, organizerRelation);

			_data.Workdesks.Add(workdesk.ID, workdesk.Name);
		}


		public void RemoveWorkdesk(FlexWorkdesk wdsk)
		{
			// Does the same cleanup as RemoveWorkspace against the workdesk relation set: the
			// variant relations, then the revision relations, then the dictionary entry.
			var variantRelations = _data.RelVariant_Workdesk.GetMasters(wdsk.ID, false).ToList();

			foreach (var rel in variantRelations)
				_data.RelVariant_Workdesk.RemoveRelations(rel.ID, wdsk.ID);

			var models = _data.RelRevision_Documents.GetMasters(wdsk.ID, false).ToList();

			foreach (var rel in models)
				_data.RelRevision_Documents.RemoveRelations(rel.ID, wdsk.ID);

			if (_data.Workdesks.ContainsKey(wdsk.ID))
				_data.Workdesks.Remove(wdsk.ID);
		}

		public bool RenameWorkdesk(FlexWorkdesk desk, string newName)
		{
			// The dictionary name is updated only after the rename has been written successfully.
			if (!_data.Workdesks.ContainsKey(desk.ID))
				return false;

			if (desk.RenameAndWrite(newName) == false)
				return false;

			_data.Workdesks[desk.ID] = newName;

			return true;
		}

		public List<FlexWorkdesk> GetWorkdesks()
		{
			List<FlexWorkdesk> workdesks = new List<FlexWorkdesk>();
			FlexWorkdesk workdesk;
			// IDs without a live FlexWorkdesk instance are skipped, and the result is unsorted.
			foreach (string id in _data.Workdesks.Keys)
			{
				workdesk = SelfControler<FlexBaseOrganizer>.FindInstance(id) as FlexWorkdesk;
				if (workdesk != null)
					workdesks.Add(workdesk);
			}
			return workdesks;
		}

		public List<FlexWorkdesk> GetWorkdesks(FlexVariant variant)
		{
			List<FlexWorkdesk> workdesks = new List<FlexWorkdesk>();
			foreach (OrganizerRelation org in this._data.RelVariant_Workdesk.GetSlaves(variant.ID, false))
			{
				FlexWorkdesk wdsk = (FlexWorkdesk)org.GetObject();
				if (wdsk != null)
					workdesks.Add(wdsk);
			}
			// Uses the same ordering as GetWorkspaces(variant): null names first, then
			// culture-sensitive name order.
			workdesks.Sort((x, y) => x != null && y != null ? x.Name != null || y.Name != null ? x.Name != null ?
				y.Name != null ? x.Name.CompareTo(y.Name) : 1 : -1 : 0 : 0);
			return workdesks;
		}

		public List<FlexBaseOrganizer> GetWorkdesksOrganizers(FlexVariant variant)
		{
			var workdesks = new List<FlexBaseOrganizer>();
			foreach (OrganizerRelation org in this._data.RelVariant_Workdesk.GetSlaves(variant.ID, false))
			{
				// Keeps the relation order and any null entries produced by the soft cast.
				workdesks.Add(org.GetObject() as FlexBaseOrganizer);
			}
			return workdesks;
		}

		public bool NailboardExists(string name)
		{
			// The temporary nailboard serves only to derive the file path for the name.
			var nail = new FlexNailboard(name, this);

			return FlexIOBase.FileExists(nail.Path);
		}


		public FlexNailboard CreateNailboard(Flex2DDrawingInputs nailInps, FlexVariant variant)
		{
			FlexNailboard nail = new FlexNailboard(nailInps.Name, this);

			// When a template is given without a display configuration, one is built from the new
			// nailboard's Settings and stored back into the caller's inputs. It stays there even
			// if null is returned further down.
			if (nailInps.TemplatePath != null && nailInps.NailboardDisplayConfiguration == null)
			{
				nailInps.NailboardDisplayConfiguration = new NailboardDisplayConfiguration();
				nailInps.NailboardDisplayConfiguration.ImportFromSettings(nail.Settings);

			}
			nail.CurrentDisplayConfiguration = nailInps.NailboardDisplayConfiguration;
			// The duplicate-ID check runs only after the display configuration has been assigned
			// to the new nailboard.
			if (_data.Nailboards.ContainsKey(nail.ID))
				return null;

			// The nailboard receives clones of the project's and the variant's common properties
			// before its source designers are gathered and its properties are stored.
			nail.ProjCommonProps = _commonDocProps.Clone();
			nail.VarCommonProps = variant.CommonProps.Clone();

			// this line needed to be in this place, because before saving the data we need to set designers
			List<FlexDesigner> designers = nail.GetSourceDesigners();
			// and this order matters
			nail.StorePropertiesForOffLineUse(true);

			// dataChanged records whether the template import or the derivation changed the data.
			// After a successful write it decides whether the loaded data is released.
			bool dataChanged = false;

			if (nailInps.TemplatePath != null)
			{
				dataChanged = nail.ImportFromTemplate(nailInps.TemplatePath, nailInps.OverrideDisplayConfiguration);
			}


			bool canCreate;

			// Derivation reports through canCreate whether the nailboard can exist. A false result
			// returns null before anything is written or registered.
			dataChanged |= nail.DeriveNailboard(designers, nailInps, out canCreate);

			if (canCreate == false)
				return null;

			if (_location != null && FlexIOBase.DirExists(_location))
			{
				nail.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				nail.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
				if (nail.Write() == false)
					return null;
				SetCommonPropsDateTimes(nail);
				// adding the relation to the current variant
				var organizerRelation = new OrganizerRelation(nail.ID, RelationType.Hierarchical);
				var variantRelation = new VariantRelation(variant.ID, RelationType.Hierarchical);
				_data.RelVariant_Nailboard.AddRelation(variantRelation, organizerRelation);
				_data.Nailboards.Add(nail.ID, nail.Name);
				AddedEntities.Add(nail);
				// The data is released only when the template or the derivation changed it, and
				// the view is not disposed here.
				if (dataChanged)
				{
					nail.DisposeData();
				}
			}

			return nail;

		}

		public void AddNailboard(FlexNailboard nailboard, FlexVariant variant)
		{
			// Registers an existing nailboard without writing it. An already registered ID is
			// ignored.
			if (_data.Nailboards.ContainsKey(nailboard.ID))
				return;

			var organizerRelation = new OrganizerRelation(nailboard.ID, RelationType.TaxonomicHierarcical);
			var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);

			_data.RelVariant_Nailboard.AddRelation(variantRelation, organizerRelation);

			_data.Nailboards.Add(nailboard.ID, nailboard.Name);
		}

		public void RemoveNailboard(FlexNailboard nail)
		{
			// Removes the variant relations, then the revision relations, then the dictionary
			// entry, each from a ToList snapshot.
			var variantRelations = _data.RelVariant_Nailboard.GetMasters(nail.ID, false).ToList();

			foreach (var rel in variantRelations)
			{
				_data.RelVariant_Nailboard.RemoveRelations(rel.ID, nail.ID);
			}

			var models = _data.RelRevision_Documents.GetMasters(nail.ID, false).ToList();

			foreach (var rel in models)
			{
				_data.RelRevision_Documents.RemoveRelations(rel.ID, nail.ID);
			}

			if (_data.Nailboards.ContainsKey(nail.ID))
				_data.Nailboards.Remove(nail.ID);
		}

		public bool RenameNailboard(FlexNailboard nail, string newName)
		{
			// The dictionary name is updated only after RenameAndWrite succeeds.
			if (!_data.Nailboards.ContainsKey(nail.ID))
				return false;

			if (nail.RenameAndWrite(newName) == false)
				return false;

			_data.Nailboards[nail.ID] = newName;

			return true;
		}

		public List<FlexBaseOrganizer> GetNailboards()
		{
			List<FlexBaseOrganizer> Nailboards = new List<FlexBaseOrganizer>();
			FlexBaseOrganizer nailboard;
			// Returns base organizer instances without a type filter and unsorted, whereas the
			// other parameterless getters keep only their own type.
			foreach (string id in _data.Nailboards.Keys)
			{
				nailboard = SelfControler<FlexBaseOrganizer>.FindInstance(id);
				if (nailboard != null)
					Nailboards.Add(nailboard);
			}
			return Nailboards;
		}

		/// <summary>
		/// Returns a list which is sorted in the alphabetical order.
		/// </summary>
		/// <param name="variant"></param>
		/// <returns></returns>
		public List<FlexNailboard> GetNailboards(FlexVariant variant)
		{
			List<FlexNailboard> nailboards = new List<FlexNailboard>();
			foreach (OrganizerRelation org in this._data.RelVariant_Nailboard.GetSlaves(variant.ID, false))
			{
				FlexNailboard nb = (FlexNailboard)org.GetObject();
				if (nb != null)
					nailboards.Add(nb);
			}
			// Null names sort first, then the rest in culture-sensitive name order.
			nailboards.Sort((x, y) => x != null && y != null ? x.Name != null || y.Name != null ? x.Name != null ?
				y.Name != null ? x.Name.CompareTo(y.Name) : 1 : -1 : 0 : 0);
			return nailboards;
		}

		public List<FlexBaseOrganizer> GetNailboardsOrganizers(FlexVariant variant)
		{
			var nailboards = new List<FlexBaseOrganizer>();
			// Keeps the relation order and any null entries.
			foreach (OrganizerRelation org in this._data.RelVariant_Nailboard.GetSlaves(variant.ID, false))
			{
				nailboards.Add(org.GetObject() as FlexBaseOrganizer);
			}
			return nailboards;
		}

		public FlexCableDrawing CreateCableDrawing(Flex2DDrawingInputs drawingInputs, FlexVariant variant)
		{
			FlexCableDrawing cd = new FlexCableDrawing(drawingInputs.Name, this);

			// The ID check comes before any derivation, so a registered ID costs only the
			// construction.
			if (_data.CableDrawings.ContainsKey(cd.ID))
				return null;

			cd.ProjCommonProps = _commonDocProps.Clone();
			cd.VarCommonProps = variant.CommonProps.Clone();
			// The return value of GetSourceDesigners is discarded here.
			cd.GetSourceDesigners();

			// OccCCachedValueEnabled is switched off only around CreateCableDrawing and switched
			// back on before the drawing is written.
			OccCCachedValueEnabled.Enabled = false;
			cd.CreateCableDrawing(drawingInputs, variant);
			OccCCachedValueEnabled.Enabled = true;

			//Speed Optimization: the create command sets individual properties like isLengthSourceAvailable
			//return the already computed values

			if (_location != null && FlexIOBase.DirExists(_location))
			{
				cd.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
				cd.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
				// The first save uses WriteFirst rather than Write, and a failure returns null
				// with nothing registered. The view and data are released only inside this branch,
				// so an unsaved drawing keeps them.
				if (cd.WriteFirst() == false)
					return null;
				SetCommonPropsDateTimes(cd);
				var organizerRelation = new OrganizerRelation(cd.ID, RelationType.Hierarchical);// adding the relation to the current variant
				var variantRelation = new VariantRelation(variant.ID, RelationType.Hierarchical);
				_data.RelVariant_CableDrawing.AddRelation(variantRelation, organizerRelation);
				_data.CableDrawings.Add(cd.ID, cd.Name);
				AddedEntities.Add(cd);
				cd.CurrentView?.Dispose();
				cd.DisposeData();
			}
			return cd;
		}

		public bool CableDrawingExists(string name)
		{
			// The temporary drawing serves only to derive the file path for the name.
			var cd = new FlexCableDrawing(name, this);

			return FlexIOBase.FileExists(cd.Path);
		}

		public bool RenameCableDrawing(FlexCableDrawing cableDrawing, string newName)
		{
			// The dictionary name is updated only after RenameAndWrite succeeds.
			if (!_data.CableDrawings.ContainsKey(cableDrawing.ID))
				return false;

			if (cableDrawing.RenameAndWrite(newName) == false)
				return false;

			_data.CableDrawings[cableDrawing.ID] = newName;

			return true;
		}

		public void AddCableDrawing(FlexCableDrawing cableDrawing, FlexVariant variant)
		{
			// Registers an existing drawing with TaxonomicHierarcical relations, while
			// CreateCableDrawing uses Hierarchical. Duplicate IDs are ignored.
			if (_data.CableDrawings.ContainsKey(cableDrawing.ID))
				return;

			var organizerRelation = new OrganizerRelation(cableDrawing.ID, RelationType.TaxonomicHierarcical);
			var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);

			_data.RelVariant_CableDrawing.AddRelation(variantRelation, organizerRelation);

			_data.CableDrawings.Add(cableDrawing.ID, cableDrawing.Name);
		}

		public void RemoveCableDrawing(FlexCableDrawing cd)
		{
			// Removes the variant relations, then the revision relations, then the dictionary
			// entry, each from a ToList snapshot.
			var variantRelations = _data.RelVariant_CableDrawing.GetMasters(cd.ID, false).ToList();

			foreach (var rel in variantRelations)
			{
				_data.RelVariant_CableDrawing.RemoveRelations(rel.ID, cd.ID);
			}

			var models = _data.RelRevision_Documents.GetMasters(cd.ID, false).ToList();

			foreach (var rel in models)
			{
				_data.RelRevision_Documents.RemoveRelations(rel.ID, cd.ID);
			}

			if (_data.CableDrawings.ContainsKey(cd.ID))
				_data.CableDrawings.Remove(cd.ID);
		}

		/// <summary>
		/// Returns a list which is not sorted.
		/// </summary>
		/// <returns></returns>
		public List<FlexCableDrawing> GetCableDrawings()
		{
			List<FlexCableDrawing> cableDrawings = new List<FlexCableDrawing>();
			FlexCableDrawing cableDrawing;
			// Only instances that are a FlexCableDrawing are kept.
			foreach (string id in _data.CableDrawings.Keys)
			{
				cableDrawing = SelfControler<FlexBaseOrganizer>.FindInstance(id) as FlexCableDrawing;
				if (cableDrawing != null)
					cableDrawings.Add(cableDrawing);
			}
			return cableDrawings;
		}

		public List<FlexCableDrawing> GetCableDrawings(FlexVariant variant)
		{
			List<FlexCableDrawing> cds = new List<FlexCableDrawing>();
			foreach (OrganizerRelation org in this._data.RelVariant_CableDrawing.GetSlaves(variant.ID, false))
			{
				FlexCableDrawing cd = (FlexCableDrawing)org.GetObject();
				if (cd != null)
					cds.Add(cd);
			}
			// Null names sort first, then the rest in culture-sensitive name order.
			cds.Sort((x, y) => x != null && y != null ? x.Name != null || y.Name != null ? x.Name != null ?
				y.Name != null ? x.Name.CompareTo(y.Name) : 1 : -1 : 0 : 0);
			return cds;
		}

		protected FlexVariant GetVariant(FlexCableDrawing cd)
		{
			// Returns the first variant related to the drawing, or null when there is none; any
			// further relations are ignored.
			foreach (VariantRelation rel in this._data.RelVariant_CableDrawing.GetMasters(cd.ID, false))
			{
				return (FlexVariant)rel.GetObject();
			}
			return null;
		}
		
		protected FlexVariant GetVariant(FlexNailboard nailboard)
		{
			// Returns the first variant related to the nailboard, or null when there is none.
			foreach (VariantRelation rel in this._data.RelVariant_Nailboard.GetMasters(nailboard.ID, false))
			{
				return (FlexVariant)rel.GetObject();
			}
			return null;
		}

        public bool ReportExists(string name)
        {
            // The temporary report serves only to derive the file path for the name.
            var report = new FlexReport(name, this);

            return FlexIOBase.FileExists(report.Path);
        }

        public FlexReport CreateReport(string name, FlexVariant variant, List<ReportSource> reportSrcs, string templatePath, Boolean disposeData, string reporter)
        {
            // The report is bound to variant.Project rather than to this instance. Its sources are
            // copied into a new list, so later changes to reportSrcs do not alter it.
            FlexReport report = new FlexReport(name, variant.Project);
         
            report.ReportSources = new List<IDataSource>(reportSrcs);

			FlexReportTemplate reportTemplate = null;

			// A template is read in full only when templatePath is not the empty string, and it is
			// disposed right after CreateReport has run.
			if (templatePath != string.Empty)
			{
				reportTemplate = new FlexReportTemplate(templatePath, variant.Project);
				reportTemplate.Read(DataReaderRequest.Full);			
			}

			report.CreateReporter(reporter, reportTemplate);
            report.CreateReport();

			if (reportTemplate != null)
				reportTemplate.Dispose();

            // The ID check follows report generation, so a duplicate ID returns null only after
            // the report content has been built.
            if (_data.Reports.ContainsKey(report.ID))
                return null;

            if (_location != null && FlexIOBase.DirExists(_location))
            {
                report.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
                report.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;
                if (report.Write() == false)
                    return null;
                SetCommonPropsDateTimes(report);
                // adding the relation to the current variant
				var reportRelation = new ReportRelation(report.ID, RelationType.Hierarchical);
				var variantRelation = new VariantRelation(variant.ID, RelationType.Hierarchical);
				_data.RelVariant_Report.AddRelation(variantRelation, reportRelation);
                _data.Reports.Add(report.ID, report.Name);
                AddedEntities.Add(report);
                // disposeData lets the caller keep the generated data loaded. It matters only when
                // the report was written.
                if (disposeData)
                {
                    report.DisposeData();
                }
            }
            return report;
        }

        public void AddReport(FlexReport report, FlexVariant variant)
        {
            // Uses a ReportRelation rather than an OrganizerRelation for the report side, with
            // TaxonomicHierarcical relation types. Duplicate IDs are ignored.
            if (_data.Reports.ContainsKey(report.ID))
                return;

            var reportRelation = new ReportRelation(report.ID, RelationType.TaxonomicHierarcical);
            var variantRelation = new VariantRelation(variant.ID, RelationType.TaxonomicHierarcical);
            _data.RelVariant_Report.AddRelation(variantRelation, reportRelation);
            _data.Reports.Add(report.ID, report.Name);
        }

        public void RemoveReport(FlexReport report)
        {
            // Removes the variant relations, then the revision relations, then the dictionary
            // entry, each from a ToList snapshot.
            var variantRelations = _data.RelVariant_Report.GetMasters(report.ID, false).ToList();

            foreach (var rel in variantRelations)
            {
                _data.RelVariant_Report.RemoveRelations(rel.ID, report.ID);
            }

            var revisions = _data.RelRevision_Documents.GetMasters(report.ID, false).ToList();

            foreach (var rel in revisions)
            {
                _data.RelRevision_Documents.RemoveRelations(rel.ID, report.ID);
            }

            if (_data.Reports.ContainsKey(report.ID))
                _data.Reports.Remove(report.ID);
        }

        public bool RenameReport(FlexReport report, string newName)
        {
            // Only a registered report can be renamed, and the stored name changes only after
            // RenameAndWrite succeeds.
            if (!_data.Reports.ContainsKey(report.ID))
                return false;

            if (report.RenameAndWrite(newName) == false)
                return false;

            _data.Reports[report.ID] = newName;

            return true;
        }
	}
}
