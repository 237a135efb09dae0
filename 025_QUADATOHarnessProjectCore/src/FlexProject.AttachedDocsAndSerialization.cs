/*
 * Keeps a project's index of child documents (variants, organizers, reports, attached docs,
 * revisions) and the relations that link them to the project or to variants, and reads and writes
 * that index as one serialized data object. Attached docs are added either by copying a file into
 * the project folder or by registering an existing instance; each is kept both as an ID-to-name
 * entry in _data.AttachedDocs and as a relation under the project or a variant. ReadData rebuilds
 * every child document from the ID-to-name tables after deserializing and then calls
 * AfterFullLoaded on the data. Lookups such as GetAllDocuments and GetVariantDocuments resolve
 * these IDs through each type's FindInstance or the relation objects, then filter by type.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Extensions;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Expose all you need for managing a project (*.hxproj file)
    /// </summary>
    public partial class FlexProject : FlexEntityBase<FlexProject>
    {
        #region Project operations 

        #region reports

        /// <summary>
        /// Returns list of the reports in this project
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<FlexReport> GetReports()
        {
            // Resolves each report ID in the project's report table to its live instance; IDs with
            // no instance are skipped, and the list keeps the table's enumeration order without
            // sorting.
            System.Collections.Generic.List<FlexReport> ret = new System.Collections.Generic.List<FlexReport>();
            FlexReport report;

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Reports)
            {
                report = FlexReport.FindInstance(kvp.Key);
                if (report != null)
                    ret.Add(report);
            }

            return ret;
        }

        public System.Collections.Generic.List<FlexReport> GetReports(FlexVariant variant)
        {
            System.Collections.Generic.List<FlexReport> ret = new System.Collections.Generic.List<FlexReport>();

            // Reports linked to the variant are the slaves of the variant in the variant-report
            // relation set, and each slave is cast to ReportRelation to get its object.
            IEnumerable<IRelation> slaves = _data.RelVariant_Report.GetSlaves(variant.ID);
            foreach (IRelation slave in slaves)
            {
                FlexReport report = (FlexReport)((ReportRelation)slave).GetObject();
                if (report != null)
                    ret.Add(report);
            }

            // Sorts by name with null names first: for names "B", null, "A" the order becomes
            // null, "A", "B". A null report on either side compares as equal.
            ret.Sort((FlexReport x, FlexReport y) =>
            {
                if (x != null && y != null)
                {
                    if (x.Name != null || y.Name != null)
                    {
                        if (x.Name != null)
                        {
                            if (y.Name != null)
                                return x.Name.CompareTo(y.Name);
                            else
                                return 1;
                        }
                        else
                            return -1;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            });

            return ret;
        }

        /// <summary>
        /// Returns the object of the first master relation of the report, or null when the report
        /// has no variant master.
        /// </summary>
        protected FlexVariant GetVariant(FlexReport report)
        {
            IEnumerable<IRelation> masters = _data.RelVariant_Report.GetMasters(report.ID);
            foreach (IRelation master in masters)
            {
                return (FlexVariant)((VariantRelation)master).GetObject();
            }
            return null;
        }

        protected System.Collections.Generic.List<FlexVariant> GetVariants(FlexReport report)
        {
            System.Collections.Generic.List<FlexVariant> ret = new System.Collections.Generic.List<FlexVariant>();
            IEnumerable<IRelation> masters = _data.RelVariant_Report.GetMasters(report.ID);
            // The foreach casts each master to VariantRelation, and every master's object is
            // added, including null ones.
            foreach (VariantRelation master in masters)
            {
                ret.Add((FlexVariant)master.GetObject());
            }
            return ret;
        }

        #endregion reports

        #region attached docs

        /// <summary>
        /// Creates new FlexAttachedDoc instance and copy file referenced by path to project folder.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public FlexAttachedDoc CreateAttachedDoc(string path)
        {
            // The doc's name is the file name of the source path; the ID used for the duplicate
            // check comes from the new instance, so a doc already in the table makes this return
            // null.
            FlexAttachedDoc ad = new FlexAttachedDoc(FlexIOBase.GetFileName(path), this);

            if (_data.AttachedDocs.ContainsKey(ad.ID))
                return null;

            // The file is only copied and the doc registered when the project has a location that
            // exists on disk; otherwise the unregistered instance is still returned.
            if (_location != null && FlexIOBase.DirExists(_location))
            {
                try
                {
                    // Copies the source file to the doc's own path; any exception while copying or
                    // setting the date/time props turns into a null result before anything is
                    // registered.
                    FlexIOBase.CopyFile(path, ad.Path, OVER_MODE.UPDATE, false, false);
                    SetCommonPropsDateTimes(ad);
                }
                catch
                {
                    return null;
                }

                // Links the doc under the project itself with isGeneralizedBy, which
                // GetAttachedDocs(true) later reads back through the project's slaves.
                AttachedDocRelation relAD = new AttachedDocRelation(ad.ID, RelationType.isGeneralizedBy);
                ProjectRelation relP = new ProjectRelation(ID, RelationType.isGeneralizedBy);

                _data.RelProject_AttachedDoc.AddRelation(relP, relAD);
                _data.AttachedDocs.Add(ad.ID, FlexIOBase.GetFileName(path));

                // Records the new doc in AddedEntities so the project can track documents created
                // since loading.
                AddedEntities.Add(ad);
            }

            return ad;
        }

        public FlexAttachedDoc CreateAttachedDoc(string path, FlexVariant variant)
        {
            // Same flow as the project-level overload, but the doc is built for the variant's
            // project and linked under the variant instead of the project.
            FlexAttachedDoc ad = new FlexAttachedDoc(FlexIOBase.GetFileName(path), variant.Project);

            if (_data.AttachedDocs.ContainsKey(ad.ID))
                return null;

            if (_location != null && FlexIOBase.DirExists(_location))
            {
                try
                {
                    FlexIOBase.CopyFile(path, ad.Path, OVER_MODE.UPDATE, false, false);
                    SetCommonPropsDateTimes(ad);
                }
                catch
                {
                    return null;
                }

                AttachedDocRelation relAD = new AttachedDocRelation(ad.ID, RelationType.isGeneralizedBy);
                VariantRelation relV = new VariantRelation(variant.ID, RelationType.isGeneralizedBy);

                // The relation goes into the variant-attached doc set, so GetAttachedDocs(variant)
                // and GetVariantDocuments will find it.
                _data.RelVariant_AttachedDoc.AddRelation(relV, relAD);
                _data.AttachedDocs.Add(ad.ID, FlexIOBase.GetFileName(path));
            }
            return ad;
        }

        public void AddAttachedDoc(FlexAttachedDoc attachDoc, FlexVariant variant)
        {
            // Registers an existing doc without copying any file; a doc already in the table is
            // left as is and no second relation is added.
            if (_data.AttachedDocs.ContainsKey(attachDoc.ID))
                return;

            // Both sides use isInstantiatedWith here, unlike CreateAttachedDoc, which uses
            // isGeneralizedBy.
            AttachedDocRelation rel = new AttachedDocRelation(attachDoc.ID, RelationType.isInstantiatedWith);
            VariantRelation relV = new VariantRelation(variant.ID, RelationType.isInstantiatedWith);

            _data.RelVariant_AttachedDoc.AddRelation(relV, rel);
            _data.AttachedDocs.Add(attachDoc.ID, attachDoc.Name);
        }

        /// <summary>
        /// Project-level counterpart of the variant overload: same duplicate check, relation added
        /// under the project's own ID.
        /// </summary>
        public void AddAttachedDoc(FlexAttachedDoc attachDoc)
        {
            if (_data.AttachedDocs.ContainsKey(attachDoc.ID))
                return;

            AttachedDocRelation rel = new AttachedDocRelation(attachDoc.ID, RelationType.isInstantiatedWith);
            ProjectRelation relP = new ProjectRelation(_ID, RelationType.isInstantiatedWith);

            _data.RelProject_AttachedDoc.AddRelation(relP, rel);
            _data.AttachedDocs.Add(attachDoc.ID, attachDoc.Name);
        }

        public void RemoveAttachedDoc(FlexAttachedDoc attchDoc)
        {
            // ToList takes a copy of the masters before relations are removed, so the removal does
            // not change the sequence being enumerated.
            foreach (IRelation master in _data.RelProject_AttachedDoc.GetMasters(attchDoc.ID).ToList())
                _data.RelProject_AttachedDoc.RemoveRelations(master.ID, attchDoc.ID);
            // A doc can hang under the project and under variants, so both relation sets are
            // cleared before the table entry is dropped; the doc's file is not touched here.
            foreach (IRelation master in _data.RelVariant_AttachedDoc.GetMasters(attchDoc.ID).ToList())
                _data.RelVariant_AttachedDoc.RemoveRelations(master.ID, attchDoc.ID);

            if (_data.AttachedDocs.ContainsKey(attchDoc.ID))
                _data.AttachedDocs.Remove(attchDoc.ID);
        }

        public bool RenameAttachedDoc(FlexAttachedDoc attachDoc, string newName)
        {
            // Only docs in this project's table can be renamed; otherwise false is returned and
            // nothing changes.
            if (!_data.AttachedDocs.ContainsKey(attachDoc.ID))
                return false;

            // The doc renames and writes itself first, and the table name is only updated when
            // that succeeds, so a failed rename leaves the old name in the table.
            if (!attachDoc.RenameAndWrite(newName))
                return false;

            _data.AttachedDocs[attachDoc.ID] = newName;

            return true;
        }

        /// <summary>
        /// Returns list of the attached docs in this project
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<FlexAttachedDoc> GetAttachedDocs(bool fromProjectRoot)
        {
            System.Collections.Generic.List<FlexAttachedDoc> ret = new System.Collections.Generic.List<FlexAttachedDoc>();
            FlexAttachedDoc ad;

            // With fromProjectRoot false, every doc in the table is returned, whether it hangs
            // under the project or a variant; with true, only the docs that are relation slaves of
            // the project itself are returned.
            if (!fromProjectRoot)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.AttachedDocs)
                {
                    ad = FlexAttachedDoc.FindInstance(kvp.Key);
                    if (ad != null)
                        ret.Add(ad);
                }
            }
            else
            {
                IEnumerable<IRelation> slaves = _data.RelProject_AttachedDoc.GetSlaves(ID);
                foreach (IRelation slave in slaves)
                {
                    FlexAttachedDoc doc = (FlexAttachedDoc)((AttachedDocRelation)slave).GetObject();
                    if (doc != null)
                        ret.Add(doc);
                }
            }
            // Same null-first name ordering as GetReports(variant): names "b", "a" and null sort
            // to null, "a", "b".
            ret.Sort((FlexAttachedDoc x, FlexAttachedDoc y) =>
            {
                if (x != null && y != null)
                {
                    if (x.Name != null || y.Name != null)
                    {
                        if (x.Name != null)
                        {
                            if (y.Name != null)
                                return x.Name.CompareTo(y.Name);
                            else
                                return 1;
                        }
                        else
                            return -1;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            });

            return ret;
        }

        /// <summary>
        /// Returns list of the both project root and variant attached docs
        /// </summary>
        /// <returns></returns>
        public List<FlexAttachedDoc> GetAttachedDocs()
        {
            List<FlexAttachedDoc> a = new System.Collections.Generic.List<FlexAttachedDoc>();

            // Docs already taken from the project root are not added a second time.
            a.AddRange(GetAttachedDocs(true));
            // Root docs come first; docs from the whole table are appended only when the list does
            // not already contain them, so a doc linked in both ways appears once.
            a.AddRange(GetAttachedDocs(false).Where(d => !a.Contains(d)).ToList());

            return a;
        }

        public List<FlexAttachedDoc> GetAttachedDocs(FlexVariant variant)
        {
            List<FlexAttachedDoc> ret = new List<FlexAttachedDoc>();

            // Only docs linked directly under this variant are returned, sorted with the same
            // null-first name order used above.
            var relations = _data.RelVariant_AttachedDoc.GetSlaves(variant.ID);
            foreach (var relation in relations)
            {
                FlexAttachedDoc report = (FlexAttachedDoc)((AttachedDocRelation)relation).GetObject();
                if (report != null)
                    ret.Add(report);
            }

            ret.Sort((FlexAttachedDoc x, FlexAttachedDoc y) =>
            {
                if (x != null && y != null)
                {
                    if (x.Name != null || y.Name != null)
                    {
                        if (x.Name != null)
                        {
                            if (y.Name != null)
                                return x.Name.CompareTo(y.Name);
                            else
                                return 1;
                        }
                        else
                            return -1;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            });

            return ret;
        }

        #endregion attached docs    

        #endregion project operations

        #region FlexFile overiding
        /// <summary>
        /// A project is its own project: the getter returns this and the setter ignores any value.
        /// </summary>
        public override FlexProject Project
        {
            get
            {
                return this;
            }
            set { }
        }

        public override string GetFileExtension()
        {
            return EXTENSION;
        }

        protected override void WriteData(IFlexWriter flxWriter)
        {
            // Unless the project has its own external preview, the preview is taken from the first
            // workspace when workspaces are available, and otherwise from the first workdesk when
            // workdesks are available.
            if (!_commonDocProps.ExtPreview)
            {
                bool imageFound = false;

                if (Lamparna.Instance.IsWorkspaceAvailable())
                {
                    List<FlexWorkspace> workspaces = GetWorkspaces();
                    if (workspaces != null && workspaces.Count > 0)
                    {
                        _commonDocProps.Preview = workspaces[0].CommonProps.Preview;
                        imageFound = true;
                    }
                }

                if (!imageFound && Lamparna.Instance.IsWorkdeskAvailable())
                {
                    List<FlexWorkdesk> workdesks = GetWorkdesks();
                    if (workdesks != null && workdesks.Count > 0)
                    {
                        _commonDocProps.Preview = workdesks[0].CommonProps.Preview;
                    }
                }
            }

            byte[] content;
            // The whole project data object is serialized into a single "content" chunk; ReadData
            // reads back the same chunk name, so the two names must match.
            content = FileManager.SerializeObject(_data);
            flxWriter.Write("content", content);
        }

        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            // when Red Pill hotkey pressed and Red Pill mod on then allow creation of fake Variants
            bool redPillFakeVarMod = RedPillMod.IsActive && RedPillMod.HotkeyDown;

            byte[] content;
            content = flxReader.ReadChunk("content");
            FlexProjectData data;
            // A null result from deserializing makes the read fail before _data is replaced.
            data = (FlexProjectData)FileManager.DeserializeObject(content);
            if (data == null)
                return false;

            _data = data;

            // Fake variants are collected here and written only after the whole project has
            // loaded.
            List<FlexVariant> fakeVars = new List<FlexVariant>();
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Variants)
            {
                FlexVariant v = new FlexVariant(kvp.Value, this);
                // A variant that cannot be read fails the whole project read, unless the
                // fake-variant mode is on, in which case its file is deleted and a fresh instance
                // is given the table's ID.
                if (!v.Read(DataReaderRequest.Common))
                {
                    if (!redPillFakeVarMod)
                    {
                        v.Dispose();
                        return false;
                    }

                    // delete file so we can create fake variant
                    FlexIOBase.DeleteFile(v.Path, true);

                    // RedPill mod: create new file so promblem is solved till next run
                    v = new FlexVariant(kvp.Value, this);
                    // ChangeID gives the recreated variant the ID stored in the table, so
                    // relations that point to that ID still resolve to it.
                    v.ChangeID(kvp.Key);
                    fakeVars.Add(v);
                    RedPillMod.Assert(false, "dev.owner", "Created fake Variant {0}".FormatMe(kvp.Value));
                }
            }

            // Workspaces, workdesks, nailboards, cable drawings and reports that fail to read do
            // not fail the project; the instance then gets its table ID via ChangeID so later
            // lookups still find it.
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Workspaces)
            {
                FlexWorkspace ws = new FlexWorkspace(kvp.Value, this);
                // Workspaces and workdesks also have Project set after construction, which
                // nailboards, cable drawings and reports here do not.
                ws.Project = this;
                if (!ws.Read(DataReaderRequest.Common))
                    ws.ChangeID(kvp.Key) ;
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Workdesks)
            {
                FlexWorkdesk wd = new FlexWorkdesk(kvp.Value, this);
                wd.Project = this;
                if (!wd.Read(DataReaderRequest.Common))
                    wd.ChangeID(kvp.Key);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Nailboards)
            {
                FlexNailboard nb = new FlexNailboard(kvp.Value, this);
                if (!nb.Read(DataReaderRequest.Common))
                    nb.ChangeID(kvp.Key);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.CableDrawings)
            {
                FlexCableDrawing cd = new FlexCableDrawing(kvp.Value, this);
                if (!cd.Read(DataReaderRequest.Common))
                    cd.ChangeID(kvp.Key);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Reports)
            {
                FlexReport rp = new FlexReport(kvp.Value, this);
                if (!rp.Read(DataReaderRequest.Common))
                    rp.ChangeID(kvp.Key);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.AttachedDocs)
            {
                FlexAttachedDoc ad = new FlexAttachedDoc(kvp.Value, this);
                // The read result of an attached doc is ignored, and ChangeID is applied every
                // time rather than only on failure.
                ad.Read(DataReaderRequest.Common);
                ad.ChangeID(kvp.Key);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Revisions)
            {
                FlexRevision ev = new FlexRevision(kvp.Value, this);
                // Revisions are the only documents read with the Full request; the others use
                // Common.
                if (!ev.Read(DataReaderRequest.Full))
                    ev.ChangeID(kvp.Key) ;
            }

            // AfterFullLoaded runs only after every child instance has been created, so it can
            // resolve all IDs from the tables.
            _data.AfterFullLoaded(this);
            
            // after everything is done, RedPill mod - save fake variants so promblem is solved
            if (redPillFakeVarMod)
            {
                // Each fake variant is written to disk and gets fresh date/time props; a failed
                // write is reported through FailByPET but does not fail the read.
                fakeVars.ForEach(fv =>
                {
                    if (!fv.Write())
                        RedPillMod.FailByPET(String.Format("Failed to write Variant '{0}' into file '{1}'", fv.Name, fv.Path));

                    SetCommonPropsDateTimes(fv);
                });
            }

            return true;
        }
        #endregion

        #region inherited FlexEntityBase

        public override bool RenameAndWrite(String newName)
        {
            // The locked path is taken before Release, because it still reflects the old name and
            // is needed to delete the old file or to restore the name.
            string lckPath = LockedPath();

            Release();

            _commonDocProps.Name = newName;

            // On a successful write under the new name the old file at the locked path is deleted,
            // and any error from that delete is swallowed.
            if (Write())
            {
                try
                {
                    FlexIOBase.DeleteFile(lckPath, true);
                }
                catch
                {
                }
            }
            else
            {
                // On a failed write the name is restored from the old path's file name without
                // extension, and the method returns false.
                _commonDocProps.Name = FlexIOBase.GetFileNameWithoutExt(lckPath);
                return false;
            }

            return true;
        }

        public override string ToString()
        {
            // A project without common props prints as an empty string rather than throwing.
            if (_commonDocProps == null)
                return string.Empty;

            return _commonDocProps.Name;
        }

        public override void DisposeData()
        {
            // The project data is disposed before the base class disposes its own state.
            _data.Dispose();

            base.DisposeData();
        }
        #endregion
        
        public void OnDataModified(DocChangedEventArg args)
        {
            // The event is raised only while RaiseOnDataModified is true and there is at least one
            // subscriber.
            if (RaiseOnDataModified && DataModified != null)
                DataModified(this, args);
        }

        public void ChangeOrganizerID(string oldId, string newId, string newName)
        {
            // Builds a one-entry old-to-new ID map that every variant relation set uses to
            // renumber its references.
            System.Collections.Generic.Dictionary<string, string> ids = new System.Collections.Generic.Dictionary<string, string>();

            ids.Add(oldId, newId);

            if (_data != null)
            {
                _data.RelVariant_Nailboard.ReNumber(ids);
                _data.RelVariant_CableDrawing.ReNumber(ids);
                _data.RelVariant_Workdesk.ReNumber(ids);
                _data.RelVariant_Workspace.ReNumber(ids);
                _data.RelVariant_Report.ReNumber(ids);
                _data.RelVariant_AttachedDoc.ReNumber(ids);

                // Each table that holds the old ID gets the entry re-keyed and renamed to newName;
                // Dictionary.Add throws if newId is already in that table.
                if (_data.Workspaces.ContainsKey(oldId))
                {
                    _data.Workspaces.Remove(oldId);
                    _data.Workspaces.Add(newId, newName);
                }

                if (_data.Workdesks.ContainsKey(oldId))
                {
                    _data.Workdesks.Remove(oldId);
                    _data.Workdesks.Add(newId, newName);
                }

                if (_data.Nailboards.ContainsKey(oldId))
                {
                    _data.Nailboards.Remove(oldId);
                    _data.Nailboards.Add(newId, newName);
                }

                if (_data.CableDrawings.ContainsKey(oldId))
                {
                    _data.CableDrawings.Remove(oldId);
                    _data.CableDrawings.Add(newId, newName);
                }

                if (_data.Reports.ContainsKey(oldId))
                {
                    _data.Reports.Remove(oldId);
                    _data.Reports.Add(newId, newName);
                }

                if (_data.Revisions.ContainsKey(oldId))
                {
                    _data.Revisions.Remove(oldId);
                    _data.Revisions.Add(newId, newName);
                }

                if (_data.AttachedDocs.ContainsKey(oldId))
                {
                    _data.AttachedDocs.Remove(oldId);
                    _data.AttachedDocs.Add(newId, newName);
                }
            }
        }

        public List<T> GetAllDocuments<T>() where T : class, IFlexStudioDocument
        {
            // Each document is converted with "as T", so any entry that is not a T would become
            // null in the result.
            return GetAllDocuments(typeof(T)).Select(x => x as T).ToList();
        }

        public List<IFlexStudioDocument> GetAllDocuments(Type flexStudioDocumentType)
        {
            List<IFlexStudioDocument> ret = new List<IFlexStudioDocument>();

            if (Utils.ObjectIs(flexStudioDocumentType, typeof(IFlexStudioDocument)))
                return ret;

            #region variants, organizers, revisions

            // Gathers the instances for every ID in every table; IDs with no live instance add
            // null, which is filtered out below.
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Variants)
                ret.Add(FlexVariant.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Workspaces)
                ret.Add(FlexBaseOrganizer.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Workdesks)
                ret.Add(FlexBaseOrganizer.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Nailboards)
                ret.Add(FlexBaseOrganizer.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.CableDrawings)
                ret.Add(FlexBaseOrganizer.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Reports)
                ret.Add(FlexReport.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.AttachedDocs)
                ret.Add(FlexAttachedDoc.FindInstance(kvp.Key));

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _data.Revisions)
                ret.Add(FlexRevision.FindInstance(kvp.Key));

            #endregion
            // Keeps only non-null documents that Utils.ObjectIs matches against the requested
            // type.
            List<IFlexStudioDocument> tmp = new List<IFlexStudioDocument>();
            foreach (IFlexStudioDocument doc in ret)
                if ((doc != null) && Utils.ObjectIs(doc, flexStudioDocumentType))
                    tmp.Add(doc);

            return tmp;
        }

        public System.Collections.Generic.List<T> GetVariantDocuments<T>(FlexVariant variant) where T : class
        {
            System.Collections.Generic.List<object> ret = new System.Collections.Generic.List<object>();

            // Each relation set is enumerated with a cast of its slaves to the relation type named
            // in the foreach, and each slave's object is added.
            foreach (OrganizerRelation item in _data.RelVariant_Workspace.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            foreach (OrganizerRelation item in _data.RelVariant_Workdesk.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            foreach (OrganizerRelation item in _data.RelVariant_Nailboard.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            foreach (OrganizerRelation item in _data.RelVariant_CableDrawing.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            foreach (ReportRelation item in _data.RelVariant_Report.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            foreach (AttachedDocRelation item in _data.RelVariant_AttachedDoc.GetSlaves(variant.ID))
                ret.Add(item.GetObject());

            // Each revision of the variant is added, followed by its documents that are not
            // already in the list; only these revision documents are checked for duplicates.
            foreach (FlexRevision rev in GetRevisions(variant))
            {
                ret.Add(rev);
                foreach (IFlexStudioDocument sdocument in GetRevisionDocuments(rev))
                {
                    if (!ret.Contains(sdocument))
                        ret.Add(sdocument);
                }
            }

            
            var tmpList = new System.Collections.Generic.List<T>();

            // Filters by T at the end: with T as FlexReport, organizers, attached docs and
            // revisions are dropped, as are nulls from unresolved relations.
            foreach (object obj in ret)
            {
                if ((obj != null) && (obj is T))
                    tmpList.Add((T)obj);
            }

            return tmpList;
        }

        public System.Collections.Generic.List<T> GetVariantDocumentsFilteredByLicensing<T>(FlexVariant variant) where T : class
        {
            var tmpList = new System.Collections.Generic.List<T>();

            var variantDocs = GetVariantDocuments<T>(variant);

            foreach (T obj in variantDocs)
            {
                // Workdesks and workspaces are dropped when the matching feature is not available
                // from Lamparna; every other document passes through.
                if (obj is FlexWorkdesk && !Lamparna.Instance.IsWorkdeskAvailable())
                    continue;
                if (obj is FlexWorkspace && !Lamparna.Instance.IsWorkspaceAvailable())
                    continue;

                tmpList.Add(obj);
            }

            return tmpList;
        }

        public IFlexStudioDocument GetDocumentByPath(string path)
        {
            foreach (IFlexStudioDocument doc in GetAllDocuments<IFlexStudioDocument>())
            {
                // Paths are compared after ToUpper on both sides, so "C:\a.x" matches "c:\A.X";
                // the first match in GetAllDocuments order wins.
                if (doc.Path.ToUpper() == path.ToUpper())
                    return doc;
            }

            return null;
        }

        public IFlexStudioDocument GetDocumentByID(string ID)
        {
            foreach (IFlexStudioDocument doc in GetAllDocuments<IFlexStudioDocument>())
            {
                // IDs are compared exactly, without case folding, and null is returned when no
                // document has the ID.
                if (doc.ID == ID)
                    return doc;
            }

            return null;
        }

        public void RemoveDocument(ICommonDocProps flexEntity)
        {
            // Dispatches on the entity's document type to the matching Remove method; a type not
            // listed skips removal, but the entity is still added to DeletedEntities.
            switch (flexEntity.Type)
            {
                case FlexDocType.Variant: RemoveVariant((FlexVariant)flexEntity); break;
                case FlexDocType.Revision: RemoveRevision((FlexRevision)flexEntity); break;
                case FlexDocType.Workspace: RemoveWorkspace((FlexWorkspace)flexEntity); break;
                case FlexDocType.Workdesk: RemoveWorkdesk((FlexWorkdesk)flexEntity); break;
                case FlexDocType.Nailboard: RemoveNailboard((FlexNailboard)flexEntity); break;
                case FlexDocType.CableDrawing: RemoveCableDrawing((FlexCableDrawing)flexEntity); break;
                case FlexDocType.Report: RemoveReport((FlexReport)flexEntity); break;
                case FlexDocType.AttachedDoc: RemoveAttachedDoc((FlexAttachedDoc)flexEntity); break;
            }

            DeletedEntities.Add(flexEntity);
        }

        public string GetElOptionName(string optionID)
        {
            // Returns the name of the first option whose Id matches, or an empty string when none
            // does.
            foreach (ElectricOption opt in _data.ElOptions)
            {
                if (opt.Id == optionID)
                    return opt.Name;
            }

            return string.Empty;
        }

        #region test rigs
        
        /// <summary>
        /// The base version returns a new empty data object, and subclasses can override it.
        /// </summary>
        protected virtual FlexProjectData GetProjectData()
        {
            return new FlexProjectData();
        }

        public FlexProjectData GetProjectDataSnapshot()
        {
            // Returns whatever GetSnapshot produces from the current project data.
            return _data.GetSnapshot();
        }

        #endregion test rigs
    }
}
