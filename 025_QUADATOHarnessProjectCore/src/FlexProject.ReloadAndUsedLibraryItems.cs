/*
 * Brings a FlexProject's documents in line with a freshly read FlexProjectData and collects the
 * library items the project uses. RealoadDocuments first refreshes or removes existing documents
 * that are not open. It then creates documents that appear in the data but are not yet registered,
 * attaching each to the variant or revision that RelationsSnapshot names for it.
 * GetListOfUsedLibraryItems loads metadata through the Load*Metadata helpers and gathers
 * GUID/version pairs from registered occurrences and display configurations, optionally folding
 * duplicate color materials onto one version. It ends by calling CloseAllUsedDocuments, and every
 * method locates documents through the shared SelfControler registries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.IO;
using static QUADATO.Harness.ProjectCore.FlexBaseOrganizer;
using System.Data;
using System.Linq.Expressions;
using FlexCableDrawing = QUADATO.Harness.ProjectCore.Organization.FlexCableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.ProjectCore
{
    #region Documentation
    /// <summary>
    ///** 
    ///* Project defines set of variants and their documents
    ///**/
    #endregion
    public partial class FlexProject : FlexEntityBase<FlexProject>
    {
        #region Methods



        /// <summary>
        /// Runs in two phases. The first phase touches only existing documents that are not open,
        /// so anything being edited keeps its in-memory state. The second phase creates missing
        /// documents. Variants and revisions are created before the documents that hang off them,
        /// because each later document looks up its parent by ID and is disposed when no variant or
        /// revision with that ID is found.
        /// </summary>
        public void RealoadDocuments(FlexProjectData flxPrjData)
        {
            // Varianty
            foreach (FlexVariant instance in GetVariants())
            {
                // Open documents are skipped entirely; they are neither refreshed nor removed even
                // when the new data no longer lists them.
                if (!instance.IsOpened)
                {
                    // Presence of the ID in DocsCommonProps decides between keeping and removing.
                    // A closed variant absent from the new data is removed from the project.
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        // A key that is present with a null value keeps the document and its
                        // current CommonProps, but still refreshes the cached name below.
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        // Only an existing entry in the project's name map is overwritten, so this
                        // step never adds new IDs to _data.Variants. The stored name is read after
                        // CopyFrom, so it reflects any name carried in the copied properties.
                        if (_data.Variants.ContainsKey(instance.ID))
                            _data.Variants[instance.ID] = instance.Name;
                    }
                    else
                        RemoveVariant(instance);
                }
            }

            // Reviewy
            foreach (FlexRevision instance in GetRevisions())
            {
                // Revisions follow the same keep, refresh or remove rule as variants, using
                // _data.Revisions for the name map.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.Revisions.ContainsKey(instance.ID))
                            _data.Revisions[instance.ID] = instance.Name;
                    }
                    else
                        RemoveRevision(instance);
                }
            }

            // Workspaces
            foreach (FlexWorkspace instance in GetWorkspaces())
            {
                // Same rule for workspaces, keyed in _data.Workspaces.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.Workspaces.ContainsKey(instance.ID))
                            _data.Workspaces[instance.ID] = instance.Name;
                    }
                    else
                        RemoveWorkspace(instance);
                }
            }
            // Workdesks
            foreach (FlexWorkdesk instance in GetWorkdesks())
            {
                // Same rule for workdesks, keyed in _data.Workdesks.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.Workdesks.ContainsKey(instance.ID))
                            _data.Workdesks[instance.ID] = instance.Name;
                    }
                    else
                        RemoveWorkdesk(instance);
                }
            }
            // Nailboards
            foreach (FlexNailboard instance in GetNailboards())
            {
                // Same rule for nailboards, keyed in _data.Nailboards.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.Nailboards.ContainsKey(instance.ID))
                            _data.Nailboards[instance.ID] = instance.Name;
                    }
                    else
                        RemoveNailboard(instance);
                }
            }
            // Cable Drawings
            foreach (FlexCableDrawing instance in GetCableDrawings())
            {
                // Same rule for cable drawings, keyed in _data.CableDrawings.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.CableDrawings.ContainsKey(instance.ID))
                            _data.CableDrawings[instance.ID] = instance.Name;
                    }
                    else
                        RemoveCableDrawing(instance);
                }
            }
            // Reports
            foreach (FlexReport instance in GetReports())
            {
                // Same rule for reports, keyed in _data.Reports.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.Reports.ContainsKey(instance.ID))
                            _data.Reports[instance.ID] = instance.Name;
                    }
                    else
                        RemoveReport(instance);
                }
            }
            // AttachedDocuments
            foreach (FlexAttachedDoc instance in GetAttachedDocs(false))
            {
                // Same rule for attached documents, keyed in _data.AttachedDocs.
                if (!instance.IsOpened)
                {
                    if (flxPrjData.DocsCommonProps.ContainsKey(instance.ID))
                    {
                        if (flxPrjData.DocsCommonProps[instance.ID] != null)
                            instance.CommonProps.CopyFrom(flxPrjData.DocsCommonProps[instance.ID]);
                        if (_data.AttachedDocs.ContainsKey(instance.ID))
                            _data.AttachedDocs[instance.ID] = instance.Name;
                    }
                    else
                        RemoveAttachedDoc(instance);
                }
            }

            // Varianty
            foreach (string _ID in flxPrjData.Variants.Keys)
            {
                // A variant is created only when no FlexVariant with this ID is registered. One
                // whose Read reports failure is disposed rather than added, so no half-read
                // variant joins the project.
                if (SelfControler<FlexVariant>.FindInstance(_ID) == null)       // dokument musi byt zalozen
                {
                    FlexVariant pDoc = new FlexVariant(flxPrjData.Variants[_ID], this);
                    if (pDoc.Read(DataReaderRequest.Common))
                        AddVariant(pDoc);
                    else
                        pDoc.Dispose();
                }
            }

            // Revisions
            foreach (string _ID in flxPrjData.Revisions.Keys)
            {
                if (SelfControler<FlexRevision>.FindInstance(_ID) == null)       // dokument musi byt zalozen  
                {
                    FlexRevision pDoc = new FlexRevision(flxPrjData.Revisions[_ID], this);
                    pDoc.Read(DataReaderRequest.Common);
                    // Reverse lookup in RelationsSnapshot: the key whose value is this revision's
                    // ID is passed to AddRevision as the revision's owner.
                    string strReview = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);   // variantni ID revize
                    AddRevision(pDoc, strReview);
                }
            }

            // Workspaces
            foreach (string _ID in flxPrjData.Workspaces.Keys)
            {
                // The lookup uses the shared organizer registry with a type test. An ID that is
                // registered as some other organizer type still leads to a new workspace being
                // created.
                if (!(SelfControler<FlexBaseOrganizer>.FindInstance(_ID) is FlexWorkspace))       // dokument musi byt zalozen 
                {
                    FlexWorkspace pDoc = new FlexWorkspace(flxPrjData.Workspaces[_ID], this);
                    // A workspace whose Read fails is not dropped. It is given the data key's ID
                    // through ChangeID so it can still be linked and found by that ID.
                    if (!pDoc.Read(DataReaderRequest.Common))
                        pDoc.ChangeID(_ID);

                    // RelationsSnapshot is searched by value, and the matching key is the ID of
                    // the document this workspace belongs to.
                    string strOther = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);

                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(strOther);

                    // The parent is tried first as a variant, then as a revision. If neither
                    // registry holds that ID, the new workspace is disposed.
                    if (spVariant != null)
                        AddWorkspace(pDoc, spVariant);
                    else
                    {
                        string strWV = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);
                        // The same parent ID is looked up in the revision registry; a match links
                        // the workspace to the revision through AddWorkspaceRevision.
                        FlexRevision fRevision = SelfControler<FlexRevision>.FindInstance(strOther);

                        if (fRevision != null)
                            AddWorkspaceRevision(pDoc, fRevision);
                        else
                            pDoc.Dispose();
                    }
                }
            }

            // Workdesks
            foreach (string _ID in flxPrjData.Workdesks.Keys)
            {
                // Workdesks repeat the workspace pattern: type-tested registry check, ID fixed on
                // failed read, then a variant or revision parent, else disposal.
                if (!(SelfControler<FlexBaseOrganizer>.FindInstance(_ID) is FlexWorkdesk))       // dokument musi byt zalozen 
                {
                    FlexWorkdesk pDoc = new FlexWorkdesk(flxPrjData.Workdesks[_ID], this);
                    if (!pDoc.Read(DataReaderRequest.Common))
                        pDoc.ChangeID(_ID);

                    string strOther = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);

                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(strOther);

                    if (spVariant != null)
                        AddWorkdesk(pDoc, spVariant);
                    else
                    {
                        string strWV = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);
                        FlexRevision fRevision = SelfControler<FlexRevision>.FindInstance(strOther);

                        if (fRevision != null)
                            AddWorkdeskRevision(pDoc, fRevision);
                        else
                            pDoc.Dispose();
                    }
                }
            }

            // Nailboards
            foreach (string _ID in flxPrjData.Nailboards.Keys)
            {
                // Nailboards repeat the workspace pattern with AddNailboard and
                // AddNailboardRevision.
                if (!(SelfControler<FlexBaseOrganizer>.FindInstance(_ID) is FlexNailboard))       // dokument musi byt zalozen 
                {
                    FlexNailboard pDoc = new FlexNailboard(flxPrjData.Nailboards[_ID], this);
                    if (!pDoc.Read(DataReaderRequest.Common))
                        pDoc.ChangeID(_ID);

                    string strOther = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);

                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(strOther);
                    if (spVariant != null)
                        AddNailboard(pDoc, spVariant);
                    else
                    {
                        string strWV = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);
                        FlexRevision fRevision = SelfControler<FlexRevision>.FindInstance(strOther);

                        if (fRevision != null)
                            AddNailboardRevision(pDoc, fRevision);
                        else
                            pDoc.Dispose();
                    }
                }
            }

            // Cable drawings
            foreach (string _ID in flxPrjData.CableDrawings.Keys)
            {
                // Cable drawings repeat the workspace pattern with AddCableDrawing and
                // AddCableDrawingRevision.
                if (!(SelfControler<FlexBaseOrganizer>.FindInstance(_ID) is FlexCableDrawing))       // dokument musi byt zalozen 
                {
                    FlexCableDrawing pDoc = new FlexCableDrawing(flxPrjData.CableDrawings[_ID], this);
                    if (!pDoc.Read(DataReaderRequest.Common))
                        pDoc.ChangeID(_ID);

                    string strOther = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);

                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(strOther);
                    if (spVariant != null)
                        AddCableDrawing(pDoc, spVariant);
                    else
                    {
                        string strWV = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);
                        FlexRevision fRevision = SelfControler<FlexRevision>.FindInstance(strOther);

                        if (fRevision != null)
                            AddCableDrawingRevision(pDoc, fRevision);
                        else
                            pDoc.Dispose();
                    }
                }
            }

            // Reports
            foreach (string _ID in flxPrjData.Reports.Keys)
            {
                // Reports are checked in their own FlexReport registry instead of through the
                // organizer registry with a type test. After that they follow the same parent
                // resolution.
                if (SelfControler<FlexReport>.FindInstance(_ID) == null)       // dokument musi byt zalozen   
                {
                    FlexReport pDoc = new FlexReport(flxPrjData.Reports[_ID], this);
                    if (!pDoc.Read(DataReaderRequest.Common))
                        pDoc.ChangeID(_ID);

                    string strOther = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);     // variantni ID reportu

                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(strOther);
                    if (spVariant != null)
                        AddReport(pDoc, spVariant);
                    else
                    {
                        string strWV = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);
                        FlexRevision fRevision = SelfControler<FlexRevision>.FindInstance(strOther);

                        if (fRevision != null)
                            AddReportRevision(pDoc, fRevision);
                        else
                            pDoc.Dispose();
                    }
                }
            }
            // AttachedDocs
            foreach (string _ID in flxPrjData.AttachedDocs.Keys)
            {
                // Attached documents may belong either to a variant or directly to the project.
                if (SelfControler<FlexAttachedDoc>.FindInstance(_ID) == null)       // dokument musi byt zalozen    
                {
                    FlexAttachedDoc sDoc = new FlexAttachedDoc(flxPrjData.AttachedDocs[_ID], this);
                    sDoc.Read(DataReaderRequest.Common);
                    string otherID = flxPrjData.RelationsSnapshot.GetKeyByValue(_ID);   // otherID ID prilohy
                    FlexVariant spVariant = SelfControler<FlexVariant>.FindInstance(otherID);
                    // The project itself counts as a valid owner when the snapshot key equals the
                    // project's own ID. Any other owner that is not a registered variant causes
                    // disposal.
                    if (spVariant != null || otherID == this._ID)
                    {
                        // Unlike the other document kinds, the data key's ID is always applied
                        // here before adding, whatever Read returned.
                        sDoc.ChangeID(_ID);
                        if (spVariant != null)
                            AddAttachedDoc(sDoc, spVariant);
                        else
                            AddAttachedDoc(sDoc);
                    }
                    else
                        sDoc.Dispose();
                }
            }
        }


        /// <summary>
        /// Turns each used library item into a file name by appending ".hxlp" to its string form.
        /// Keying by that string collapses duplicates, for example two occurrences of the same item
        /// give one file. "export.hx" is always added exactly once.
        /// </summary>
        public IEnumerable<string> GetListOfUsedLibraryFiles(FlexProject.ProgressInfo progressInfo = null)
        {
            Dictionary<string, string> dictResult = new Dictionary<string, string>();
            foreach (GUIDVerClass obj in GetListOfUsedLibraryItems(progressInfo))
                dictResult[obj.ToString()] = obj.ToString() + ".hxlp";
            dictResult["export.hx"] = "export.hx";
            return dictResult.Values;
        }

        /// <summary>
        /// Collects every library item the project references. Designer, nailboard and
        /// cable-drawing metadata is loaded first, then the occurrences are scanned, then the
        /// display configurations. With unifyMaterials set, duplicate color materials used by parts
        /// are replaced by one principal version and the changed organizers are written back.
        /// Progress events are raised only when progressInfo is supplied.
        /// </summary>
        public GUIDVerList GetListOfUsedLibraryItems(FlexProject.ProgressInfo progressInfo = null, bool unifyMaterials = false)
        {
            // Items are keyed by their string form, so an item reached through several occurrences
            // or configurations is stored once; later writes replace earlier ones with an equal
            // key.
            Dictionary<string, GUIDVerClass> dictResult = new Dictionary<string, GUIDVerClass>();

            // Nacteni design metadat
            foreach (FlexDesigner org in GetWorkspaces())
            {
                // The occurrence scan below reads only the BaseOccurrence registry, so each
                // workspace's metadata is loaded first. The returned designer is not needed here.
                LoadDesignerMetadata(org);

                if (progressInfo != null)
                {
                    // Each loaded workspace, workdesk, nailboard or cable drawing advances
                    // ProgressVal by one. With 3 workspaces and 2 nailboards the caller's
                    // ProgressMax would need to cover 5 steps. The reported value is ProgressVal
                    // divided by ProgressMax.
                    progressInfo.ProgressVal++;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, progressInfo.ProgressVal / progressInfo.ProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);
                }
            }

            // Nacteni workdesk metadat
            foreach (FlexDesigner org in GetWorkdesks())
            {
                // Workdesks are loaded and counted the same way as workspaces.
                LoadDesignerMetadata(org);

                if (progressInfo != null)
                {
                    progressInfo.ProgressVal++;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, progressInfo.ProgressVal / progressInfo.ProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);
                }
            }

            // Nacteni nailboard metadat
            foreach (FlexNailboard org in GetNailboards())
            {
                // Nailboards use their own metadata loader but the same progress step.
                LoadNailboardMetadata(org);
                if (progressInfo != null)
                {
                    progressInfo.ProgressVal++;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, progressInfo.ProgressVal / progressInfo.ProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);
                }
            }

            // Nacteni cable drawing metadat
            foreach (FlexCableDrawing org in GetCableDrawings())
            {
                // Cable drawings use their own metadata loader but the same progress step.
                LoadCableDrawingMetadata(org);
                if (progressInfo != null)
                {
                    progressInfo.ProgressVal++;
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, progressInfo.ProgressVal / progressInfo.ProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"]);
                }
            }

            // Maps every version in a duplicate group to that group's principal version. It stays
            // empty when unifyMaterials is false.
            Dictionary<GUIDVer, GUIDVer> mapping = new Dictionary<GUIDVer, GUIDVer>();
            if (unifyMaterials)
            {
                // GetAllColorMaterials fills this through the out argument, and only that output
                // is used here; the returned sequence is only materialized. The cast assumes the
                // library provider derives from ProjectLibPartsCacheProviderBase.
                Dictionary<string, List<GUIDVer>> duplicatesMaterialPair = null;
                (this.LibraryPool.LibraryProvider as ProjectLibPartsCacheProviderBase).GetAllColorMaterials(out duplicatesMaterialPair).ToList();
                // Each group lists material versions considered equal. The first entry becomes the
                // principal, so every list must hold at least one item.
                foreach (var content in duplicatesMaterialPair)
                {
                    // For a group [A, B, C], A, B and C all map to A, including A mapping to
                    // itself.
                    GUIDVer principleGuid = content.Value[0];
                    foreach (var verion in content.Value)
                    {
                        mapping[verion] = principleGuid;
                    }
                }
            }

            // Used as a set of organizer IDs whose occurrences were modified; the key and value
            // are the same ID.
            Dictionary<string, string> changedOrganizers = new Dictionary<string, string>();
            // A null occurrence contributes nothing, and so does a null result from
            // GetUsedLibObjects, through the fallback empty list.
            foreach (BaseOccurrence occ in SelfControler<BaseOccurrence>.GetHashContent())
            {
                List<GUIDVerClass> occItems = occ?.GetUsedLibObjects() ?? new List<GUIDVerClass>();
                foreach (GUIDVerClass objUsed in occItems)
                {
                    // Unmapped items are recorded as they are. A mapped item on an OccPartBase is
                    // recorded under its principal version; on any other occurrence type it is
                    // recorded as it is.
                    if (!unifyMaterials || !mapping.ContainsKey(new GUIDVer(objUsed.GUID, objUsed.Version)))
                    { 
                        dictResult[objUsed.ToString()] = objUsed;
                        continue;
                    }
                    
                    // Only part occurrences are rewritten. Their original material is set to the
                    // principal version, and the principal, not the duplicate, is recorded.
                    if(occ is OccPartBase opb)
                    { 
                        opb.SetOriginalMaterialId (mapping[new GUIDVer(objUsed.GUID, objUsed.Version)]);
                        // The owning organizer is remembered so that the changed material can be
                        // persisted once per organizer after the scan.
                        changedOrganizers[occ.ParentOrganizer.ID] = occ.ParentOrganizer.ID;
                        // Recording a fresh instance built from the principal means every
                        // duplicate A, B or C collapses to the single key of A.
                        var newGUIDInstace = new GUIDVerClass(mapping[new GUIDVer(objUsed.GUID, objUsed.Version)]);
                        dictResult[newGUIDInstace.ToString()] = newGUIDInstace;
                    }
                    else
                        dictResult[objUsed.ToString()] = objUsed;
                }
            }

            // Writes back each organizer whose part occurrences changed. IDs no longer found in
            // the registry are skipped.
            if (unifyMaterials)
            {
                foreach (string organizerID in changedOrganizers.Values)
                {
                    FlexBaseOrganizer changedOrganizer = SelfControler<FlexBaseOrganizer>.FindInstance(organizerID);
                    if (changedOrganizer != null)
                    {
                        // A failing Write is caught and passed to RedPillMod.Fail, so the
                        // remaining organizers are still written and the item list is still
                        // returned.
                        try
                        {
                            changedOrganizer.Write();
                        }
                        catch(Exception e)
                        {
                            RedPillMod.Fail("jan.novak", e.ToString());
                        }
                    }
                }
            }

            // Styles used by each nailboard's current display configuration are added. Null
            // nailboards, null configurations and null items are filtered out.
            GetNailboards().OfType<FlexNailboard>().Select(nb => nb?.CurrentDisplayConfiguration)
                .Where(nbdc => nbdc != null)
                .SelectMany(nbdc => nbdc.GetListOfUsedLibraryItems())
                .Where(styleGv => styleGv != null)
                .ForEach(styleGv => dictResult[styleGv.ToString()] = styleGv);

            // Styles used by each cable drawing's current display configuration are gathered the
            // same way.
            GetCableDrawings().OfType<FlexCableDrawing>().Select(cd => cd?.CurrentDisplayConfiguration)
                .Where(cddc => cddc != null)
                .SelectMany(cddc => cddc.GetListOfUsedLibraryItems())
                .Where(styleGv => styleGv != null)
                .ForEach(styleGv => dictResult[styleGv.ToString()] = styleGv);

            // Runs after all scans that depend on loaded document data. It frees the metadata of
            // documents that are not open, so the memory does not stay held after the scan.
            CloseAllUsedDocuments();

            // The registered nailboard configuration sets are scanned as well, so styles they
            // reference are included even when no current configuration uses them.
            NailboardDisplayConfigurationSet.DisplayConfigurations
                .SelectMany(nbdc => nbdc?.GetListOfUsedLibraryItems())
                .ForEach(styleGv => dictResult[styleGv.ToString()] = styleGv);

            // Cable-drawing configuration sets are scanned the same way.
            CableDrawingDisplayConfigurationSet.DisplayConfigurations
                .SelectMany(nbdc => nbdc?.GetListOfUsedLibraryItems())
                .ForEach(styleGv => dictResult[styleGv.ToString()] = styleGv);

            return new GUIDVerList(dictResult.Values);
        }

        /// <summary>
        /// Collects the items used by a single organizer. It only reads occurrences the organizer
        /// already holds and loads no metadata. Occurrences with an empty LibID or a LibVersion of
        /// 0 are skipped. The first item seen for each key is kept, unlike the project-wide scan,
        /// where later entries replace earlier ones.
        /// </summary>
        public GUIDVerList GetListOfUsedLibraryItems(FlexBaseOrganizer organizer)
        {
            Dictionary<string, GUIDVerClass> dictResult = new Dictionary<string, GUIDVerClass>();
            foreach (BaseOccurrence occ in organizer.GetOrganizerOccurrences())
                if (occ.LibID != string.Empty && occ.LibVersion != 0)
                    foreach (GUIDVerClass objUsed in occ.GetUsedLibObjects())
                        if (!dictResult.ContainsKey(objUsed.ToString()))
                            dictResult.Add(objUsed.ToString(), objUsed);

            GUIDVerList rslt = new GUIDVerList();
            rslt.AddRange(dictResult.Values);
            return rslt;
        }

        /// <summary>
        /// Frees data only for documents that are not open and whose ReaderStatus is exactly
        /// Metadata. Open documents and fully read ones keep their data. Reports are included even
        /// though the project-wide scan does not load report metadata.
        /// </summary>
        public void CloseAllUsedDocuments()
        {
            foreach (FlexDesigner org in GetWorkspaces())
                if (!org.IsOpened && org.ReaderStatus == DataReaderStatus.Metadata)
                    org.DisposeData();

            foreach (FlexDesigner org in GetWorkdesks())
                if (!org.IsOpened && org.ReaderStatus == DataReaderStatus.Metadata)
                    org.DisposeData();

            foreach (FlexNailboard org in GetNailboards())
                if (!org.IsOpened && org.ReaderStatus == DataReaderStatus.Metadata)
                    org.DisposeData();

            foreach (FlexCableDrawing org in GetCableDrawings())
                if (!org.IsOpened && org.ReaderStatus == DataReaderStatus.Metadata)
                    org.DisposeData();

            foreach (FlexReport org in GetReports())
                if (!org.IsOpened && org.ReaderStatus == DataReaderStatus.Metadata)
                    org.DisposeData();
        }

        /// <summary>
        /// Resolves the registered instance by the argument's ID, so the object acted on may differ
        /// from the one passed in. It returns null when nothing with that ID is registered or when
        /// the registered object is not a FlexDesigner. Metadata is read only when the status is
        /// neither Metadata nor Full, so repeated calls do not re-read and a full load is never
        /// downgraded.
        /// </summary>
        public FlexDesigner LoadDesignerMetadata(FlexBaseOrganizer designer)
        {
            FlexDesigner registeredDesigner = SelfControler<FlexBaseOrganizer>.FindInstance(designer.ID) as FlexDesigner;
            if (registeredDesigner == null)
                return null;

            if (registeredDesigner.ReaderStatus != DataReaderStatus.Metadata && registeredDesigner.ReaderStatus != DataReaderStatus.Full)
                registeredDesigner.Read(DataReaderRequest.Metadata);

            return registeredDesigner;
        }

        /// <summary>
        /// Same lookup and read-once rule as LoadDesignerMetadata, restricted to nailboards.
        /// </summary>
        public FlexNailboard LoadNailboardMetadata(FlexNailboard org)
        {
            FlexNailboard nailboard = SelfControler<FlexBaseOrganizer>.FindInstance(org.ID) as FlexNailboard;
            if (nailboard == null)
                return null;

            if (nailboard.ReaderStatus != DataReaderStatus.Metadata && nailboard.ReaderStatus != DataReaderStatus.Full)
                nailboard.Read(DataReaderRequest.Metadata);

            return nailboard;
        }

        /// <summary>
        /// Same lookup and read-once rule, restricted to cable drawings.
        /// </summary>
        public FlexCableDrawing LoadCableDrawingMetadata(FlexCableDrawing org)
        {
            FlexCableDrawing cbldrw = SelfControler<FlexBaseOrganizer>.FindInstance(org.ID) as FlexCableDrawing;
            if (cbldrw == null)
                return null;

            if (cbldrw.ReaderStatus != DataReaderStatus.Metadata && cbldrw.ReaderStatus != DataReaderStatus.Full)
                cbldrw.Read(DataReaderRequest.Metadata);

            return cbldrw;
        }

        /// <summary>
        /// Same read-once rule, but the lookup goes through the FlexReport registry directly.
        /// </summary>
        public FlexReport LoadReportMetadata(FlexReport org)
        {
            FlexReport organizer = SelfControler<FlexReport>.FindInstance(org.ID);
            if (organizer == null)
                return null;

            if (organizer.ReaderStatus != DataReaderStatus.Metadata && organizer.ReaderStatus != DataReaderStatus.Full)
                organizer.Read(DataReaderRequest.Metadata);

            return organizer;
        }

        /// <summary>
        /// Metoda odstrani odkazy do vztahu od projektu do dokumentu, ktery uz neexistuje
        /// </summary>
        /// <param name="documentID">ID dokumentu, ktery se ma odstranit</param>
        public void RemoveDeadDocumentsFromRelations(string documentID)
        {
            // Delegates to the project data, which holds the relations being cleaned.
            _data.RemoveDeadDocumentsFromRelations(documentID);
        }
        #endregion Methods
    }
}
