/*
 * Makes file copies of project documents, either as promotion copies with a free "_N" suffix or as
 * numbered revisions "Name[major.minor]", and registers revision copies with the project.
 * CreateNewRevision picks a number with GetFreeRevisionNr and creates the FlexRevision.
 * CreateNewRevisedDocuments then walks a designer and its related documents recursively, sends
 * each to a per-type copy method and reads the written file back as a new project document. Each
 * copy method follows one order: fully load a partly read source into a fresh graphics control's
 * scene, call MutateData(false) and ChangeOrganizerID, write to the new path, then in finally call
 * MutateData(true), restore the organizer ID and reset the source to unopened, unloaded data.
 * AddedEntities is snapshotted before the walk so a failed run can remove what it added, and
 * CanReviseDocument runs the same document set through pre-checks.
 */
using QUADATO.Harness.Graphics.Geometrics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.StdProviders;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;

using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore
{
    public partial class FlexProject : FlexEntityBase<FlexProject>
    {
        //Creates a copy of the drawing
        private string CreateDrawingPromotion(Flex2DDrawing sourceDrawing)
        {
            // Stays empty, meaning failure, when the drawing is null or already opened, no access
            // marker can be created, Write fails or anything throws; otherwise it holds only the
            // new file name with extension, not the full path.
            string strRetPath = string.Empty;
            if (sourceDrawing != null && !sourceDrawing.IsOpened)
            {
                Log.WriteVerbose("PromoteRevision, Type: {0}, Name: {1}, ID: {2}", sourceDrawing.ToString(), sourceDrawing.Name, sourceDrawing.ID);

                // Lock is attempted only when the last read did not fail, and its return value is
                // not used here.
                if (sourceDrawing.ReaderStatus != DataReaderStatus.Failed)
                {
                    sourceDrawing.Lock();
                }

                //Release the acquired resources (Mem stream to Access document)
                sourceDrawing.Release();

                Dictionary<string, string> oldNewSourceIDs;
                string oldID;

                // Metadata and Full both count as loaded; any other status triggers a full read,
                // after which the renderable children are moved under a new graphics control's
                // scene and RenderableRoot is cleared, so CurrentView holds the graphics.
                if (sourceDrawing.ReaderStatus != DataReaderStatus.Metadata &&
                    sourceDrawing.ReaderStatus != DataReaderStatus.Full)
                {
                    sourceDrawing.Read(DataReaderRequest.Full);
                    IGraphicsControl graphCtrl = null;
                    // The control type follows the drawing subtype: nailboards get the 2D
                    // nailboard control and cable drawings the other 2D control.
                    if (sourceDrawing is FlexNailboard)
                    {
                        graphCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(QUADATO.Harness.Graphics.GraphicsControls.GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD, DriverType.OpenGL, AntialiasingType.None);
                    }
                    else if (sourceDrawing is FlexCableDrawing)
                    {
                        graphCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(QUADATO.Harness.Graphics.GraphicsControls.GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_KABELTYPLAN, DriverType.OpenGL, AntialiasingType.None);
                    }
                    graphCtrl.Camera = sourceDrawing.Camera;
                    sourceDrawing.CurrentView = graphCtrl;

                    IRenderable sceneNode = graphCtrl.Scene;
                    foreach (IRenderable child in sourceDrawing.RenderableRoot.Children)
                    {
                        sceneNode.Add(child);
                    }
                    // Process_Dirty is a static setting on RenderableConfig and is set true once
                    // the children have moved.
                    sourceDrawing.RenderableRoot = null;
                    RenderableConfig.Process_Dirty = true;
                }

                // The drawing's OldNewSourceIDs go through SwitchDictionaryKeyValue before
                // MutateData(false); the ID is captured first because MutateData can change it, so
                // ChangeOrganizerID receives both the old and the new ID.
                oldNewSourceIDs = SwitchDictionaryKeyValue(sourceDrawing.OldNewSourceIDs);
                oldID = sourceDrawing.ID;
                sourceDrawing.MutateData(false, oldNewSourceIDs);
                ChangeOrganizerID(oldID, sourceDrawing.ID, sourceDrawing.Name);

                try
                {
                    // Source file name plus the GetFreeDocumentName suffix plus the source
                    // extension, e.g. a drawing named Loom at dir/Loom.ext, with Loom_0 and Loom_1
                    // present in ProjectLocation, gives Loom_2.ext, written beside the source.
                    strRetPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceDrawing.Path) + GetFreeDocumentName(sourceDrawing), FlexIOBase.GetExtension(sourceDrawing.Path));
                    string strFullPath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceDrawing.Path), strRetPath);

                    // Without an access marker for the target this returns empty at once; finally
                    // still restores the drawing, but CloseAllUsedDocuments below is skipped on
                    // this path.
                    if (FileManager.CanCreateAccessMarkerFile(strFullPath))
                    {
                        sourceDrawing.CommonProps.ExtPreview = true;
                        // A false return from Write empties the result but still goes through the
                        // finally restore.
                        if (!sourceDrawing.Write(strFullPath))
                            strRetPath = string.Empty;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    // Any exception from naming, path building or writing is swallowed and
                    // reported only as an empty result.
                    strRetPath = string.Empty;
                }
                finally
                {
                    //Restore the source at the end
                    oldID = sourceDrawing.ID;
                    // MutateData(true) reverses the earlier mutation; the ID is read again first
                    // so ChangeOrganizerID maps the mutated ID back to the restored one.
                    sourceDrawing.MutateData(true);
                    ChangeOrganizerID(oldID, sourceDrawing.ID, sourceDrawing.Name);
                    if (sourceDrawing.CurrentView != null)
                        sourceDrawing.CurrentView.Dispose();
                    sourceDrawing.CurrentView = null;
                    // The read-only flag is captured before it is cleared, so DeleteBackup runs
                    // only for a source that was not opened read-only.
                    bool tempOpenAsReadOnly = sourceDrawing.IsOpenAsReadOnly;
                    sourceDrawing.IsOpenAsReadOnly = false;
                    sourceDrawing.IsOpened = false;
                    sourceDrawing.DisposeData();
                    sourceDrawing.Release();
                    if (!tempOpenAsReadOnly)
                        sourceDrawing.DeleteBackup();
                }

                // Reached after a successful write, a failed write or a swallowed exception, but
                // not after the missing-marker return.
                CloseAllUsedDocuments();
            }
            return strRetPath;
        }
        //Creates a copy of the Report
        private string CreateReportPromotion(FlexReport sourceReport)
        {
            // Same flow as CreateDrawingPromotion without the Lock and Release step and without a
            // graphics control: a report that is not loaded only gets a full read, and the finally
            // block has no view to dispose.
            string strRetPath = string.Empty;
            if (sourceReport != null && !sourceReport.IsOpened)
            {
                Log.WriteVerbose("PromoteRevision, Type: {0}, Name: {1}, ID: {2}", sourceReport.ToString(), sourceReport.Name, sourceReport.ID);

                if (sourceReport.ReaderStatus != DataReaderStatus.Metadata &&
                    sourceReport.ReaderStatus != DataReaderStatus.Full)
                {
                    sourceReport.Read(DataReaderRequest.Full);
                }

                Dictionary<string, string> oldNewSourceIDs = SwitchDictionaryKeyValue(sourceReport.OldNewSourceIDs);
                string oldID = sourceReport.ID;
                sourceReport.MutateData(false, oldNewSourceIDs);
                ChangeOrganizerID(oldID, sourceReport.ID, sourceReport.Name);

                try
                {
                    strRetPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceReport.Path) + GetFreeDocumentName(sourceReport), FlexIOBase.GetExtension(sourceReport.Path));
                    string strFullPath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceReport.Path), strRetPath);

                    if (FileManager.CanCreateAccessMarkerFile(strFullPath))
                    {
                        sourceReport.CommonProps.ExtPreview = true;
                        if (!sourceReport.Write(strFullPath))
                            strRetPath = string.Empty;
                    }
                    else
                    {
                        // As in the drawing copy, this return skips CloseAllUsedDocuments while
                        // finally still restores the report.
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    strRetPath = string.Empty;
                }
                finally
                {
                    //Restore the source at the end
                    oldID = sourceReport.ID;
                    sourceReport.MutateData(true);
                    ChangeOrganizerID(oldID, sourceReport.ID, sourceReport.Name);
                    bool tempOpenAsReadOnly = sourceReport.IsOpenAsReadOnly;
                    sourceReport.IsOpenAsReadOnly = false;
                    sourceReport.IsOpened = false;
                    sourceReport.DisposeData();
                    sourceReport.Release();
                    if (!tempOpenAsReadOnly)
                        sourceReport.DeleteBackup();
                }

                CloseAllUsedDocuments();
            }
            return strRetPath;
        }


        #region -- GENERIC SECTION --
        /// <summary>
        /// Tries Name_0, Name_1 and so on in ProjectLocation with the document's own file extension
        /// and returns only the suffix of the first unused one, e.g. Loom_0 and Loom_1 existing
        /// gives "_2"; the check looks in ProjectLocation, not in the source file's parent folder.
        /// </summary>
        private string GetFreeDocumentName(IFlexStudioDocument document)
        {
            string newName = document.Name;
            int index = 0;
            bool retry = true;

            // The loop has no upper bound; it ends at the first index whose file does not exist.
            while (retry == true)
            {
                retry = false;
                newName = document.Name + "_" + index.ToString();
                if (FlexIOBase.FileExists(FlexIOBase.BuildPath(ProjectLocation, $"{newName}.{document.GetFileExtension()}")))
                {
                    retry = true;
                }

                if (retry == true)
                {
                    index++;
                }
            }

            return "_" + index.ToString();
        }

        /// <summary>
        /// Checks the document and then each related document in order and stops at the first
        /// failure, reporting it through the out values: msgErrKey carries a message key (left
        /// empty for a null document or one that cannot be saved in non-commercial mode) and
        /// msgDocKey the document name. Returns true with both keys empty when every check passes.
        /// </summary>
        public bool CanReviseDocument(IFlexStudioDocument document, out string msgErrKey, out string msgDocKey)
        {
            bool retVal = true;
            List<IFlexStudioDocument> revisionDocuments = new List<IFlexStudioDocument>();
            msgErrKey = string.Empty;
            msgDocKey = string.Empty;

            revisionDocuments.Add(document);
            // A null entry among the related documents fails the first check and leaves msgDocKey
            // null.
            revisionDocuments.AddRange(GetRelatedDocuments(document).Values);

            foreach (IFlexStudioDocument revDoc in revisionDocuments)
            {
                if (revDoc == null || !revDoc.CanSaveInNonCommercial())
                {
                    retVal = false;
                    msgErrKey = string.Empty;
                    msgDocKey = revDoc?.Name;
                    break;
                }
                if (!FlexIOBase.FileExists(revDoc.Path))
                {
                    retVal = false;
                    msgErrKey = "CannotReviseDocumentNotExist";
                    msgDocKey = revDoc.Name;
                    break;
                }
                if (revDoc.Project?.IsFilesystemReadOnly ?? false)
                {
                    retVal = false;
                    msgErrKey = "CannotReviseDocumentFilesystemReadOnly";
                    msgDocKey = revDoc.Name;
                    break;
                }
                if (revDoc.IsOpened)
                {
                    retVal = false;
                    msgErrKey = "CantReviseDocumentOpened";
                    msgDocKey = revDoc.Name;
                    break;
                }
                // Lock is tried last and only for documents whose read did not fail; a non-null
                // return is reported under CantReviseDocumentLocked.
                if (revDoc.ReaderStatus != DataReaderStatus.Failed && revDoc.Lock() != null)
                {
                    retVal = false;
                    msgErrKey = "CantReviseDocumentLocked";
                    msgDocKey = revDoc.Name;
                    break;
                }
            }

            //release documents
            foreach (IFlexStudioDocument revDoc in revisionDocuments)
            {
                // Release is called on every gathered document, including those after the failing
                // one that were never locked, so each lock taken by the checks above is matched by
                // a Release.
                revDoc?.Release();
            }

            return retVal;
        }

        /// <summary>
        /// Returns the new FlexRevision once every document in the tree has been copied and
        /// registered, or null when CreateRevision or any copy fails; on failure the revision is
        /// removed and disposed and the entities added during the call are rolled back.
        /// RevisionCreatedHandler runs only on success, and a non-null progressFilter turns
        /// progress events on.
        /// </summary>
        public FlexRevision CreateNewRevision(IFlexStudioDocument document, Action<IFlexStudioDocument, FlexRevision> RevisionCreatedHandler = null, string progressFilter = null)
        {
            FlexRevision result = null;
            //gather the documents to revise
            List<IFlexStudioDocument> revisionDocuments = new List<IFlexStudioDocument>();
            revisionDocuments.Add(document);
            revisionDocuments.AddRange(GetRelatedDocuments(document).Values);

            // store the already existing objects on the project, to remove the new ones on failure
            List<string> existingObjectsParentIDs = new List<string>(AddedEntities.ToList().ConvertAll(doc => doc.CommonProps.ParentID));

            // The number has to be free for every gathered document, not only the main one; e.g.
            // with a highest existing revision of 2.3 the result is 3.0 and the revision is named
            // Loom[3.0].
            Version revNr = GetFreeRevisionNr(revisionDocuments);
            result = CreateRevision(document.Name + "[" + revNr.ToString(2) + "]", document, revNr);

            if (result == null)
            {
                return null;
            }
            double maxProgressStatus = 1;
            double progressStatus = 1;
            // The progress total is the related-document count plus one for the document itself;
            // the counter starts at 1 and each copy posts the current value before incrementing,
            // so with three related documents and no nesting the events read 1/4, 2/4, 3/4 and
            // 4/4.
            maxProgressStatus = GetRelatedDocuments(document as FlexBaseOrganizer).Count + 1;
            // Handed to CreateNewRevisedDocuments by value; a workspace or workdesk replaces it
            // there with the map from its own mutation, so this empty instance is used only when
            // the top document is of another type.
            Dictionary<string, string> mutatedData = new Dictionary<string, string>();

            //duplicate documents
            if (CreateNewRevisedDocuments(document, revNr, result, 
                                          maxProgressStatus, ref progressStatus, mutatedData, progressFilter) == true)
            {
                RevisionCreatedHandler?.Invoke(document, result);
            }
            else
            {
                // Rollback: the revision is removed from the project and disposed before the
                // entity cleanup.
                RemoveRevision(result);
                result.Dispose();
                // remove generated objects on failure
                foreach (ICommonDocProps objectToRemove in AddedEntities.ToArray())
                {
                    // An entity counts as new when its ParentID was not in the snapshot, so
                    // entries sharing a ParentID with a pre-existing entity stay, and only
                    // document entities are disposed; iterating a copy lets entries be removed
                    // from AddedEntities inside the loop.
                    if (!existingObjectsParentIDs.Contains(objectToRemove.CommonProps.ParentID))
                    {
                        AddedEntities.Remove(objectToRemove);
                        if (objectToRemove is IFlexStudioDocument)
                        {
                            (objectToRemove as IFlexStudioDocument).Dispose();
                        }
                    }
                }
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Dispatches on the document's runtime type, copies it with the matching copy method,
        /// reads the copy back under its new name and registers it with the revision; workspaces
        /// and workdesks then recurse into their related documents. Returns false at the first
        /// failed copy, read or registration, leaving earlier registrations for the caller to roll
        /// back, and returns true without copying anything for a type that matches no branch.
        /// </summary>
        private bool CreateNewRevisedDocuments(IFlexStudioDocument document, Version revNr, FlexRevision rev,
                                               double dProgressMax, ref double dProgressStatus, Dictionary<string, string> mutatedData, string progressFilter)
        {
            string strDocPath;
            if (document is FlexWorkspace)
            {
                // The out argument replaces this call's mutatedData, so the recursive calls below
                // hand the designer's mutation map to each related nailboard, cable drawing or
                // report.
                strDocPath = CreateDesignerRevision(document as FlexBaseDesigner, revNr, out mutatedData);
                if (progressFilter != null)
                {
                    // Posted before the empty-path check, so a failed copy still advances the
                    // progress; the post-increment divides by the current value and then adds one.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (double)dProgressStatus++ / dProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], progressFilter);
                }
                if (strDocPath == string.Empty)
                {
                    return false;
                }
                else
                {
                    // Only the file name without extension reaches the constructor; Read(Common)
                    // must succeed and the object must not already be among GetWorkspaces(),
                    // otherwise it is disposed and the copy counts as failed.
                    FlexWorkspace revDoc = new FlexWorkspace(FlexIOBase.GetFileNameWithoutExt(strDocPath), this);
                    if (revDoc.Read(DataReaderRequest.Common) == true && !GetWorkspaces().Contains(revDoc))
                    {
                        FlexVariant oldVariant = GetVariant(document);
                        AddWorkspaceRevision(revDoc, rev);
                        AddedEntities.Add(revDoc);
                        // Children are revised only after the parent is registered, and the first
                        // failing child stops the rest without undoing siblings already added.
                        foreach (IFlexStudioDocument orgDoc in GetRelatedDocuments(document as FlexBaseOrganizer).Values)
                        {
                            if (orgDoc != null)
                            {
                                if (!CreateNewRevisedDocuments(orgDoc, revNr, rev, dProgressMax, ref dProgressStatus, mutatedData, progressFilter))
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        revDoc.Dispose();
                        return false;
                    }
                }
            }
            else if (document is FlexWorkdesk)
            {
                // Same steps as the workspace branch, using the workdesk list and
                // AddWorkdeskRevision.
                strDocPath = CreateDesignerRevision(document as FlexBaseDesigner, revNr, out mutatedData);
                if (progressFilter != null)
                {
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (double)dProgressStatus++ / dProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], progressFilter);
                }
                if (strDocPath == string.Empty)
                {
                    return false;
                }
                else
                {
                    FlexWorkdesk revDoc = new FlexWorkdesk(FlexIOBase.GetFileNameWithoutExt(strDocPath), this);
                    if (revDoc.Read(DataReaderRequest.Common) == true && !GetWorkdesks().Contains(revDoc))
                    {
                        FlexVariant oldVariant = GetVariant(document);
                        AddWorkdeskRevision(revDoc, rev);
                        AddedEntities.Add(revDoc);
                        foreach (IFlexStudioDocument orgDoc in GetRelatedDocuments(document as FlexBaseOrganizer).Values)
                        {
                            if (orgDoc != null)
                            {
                                if (!CreateNewRevisedDocuments(orgDoc, revNr, rev, dProgressMax, ref dProgressStatus, mutatedData, progressFilter))
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        revDoc.Dispose();
                        return false;
                    }
                }
            }
            else if (document is FlexNailboard)
            {
                // Nailboards receive the map from the enclosing designer call, or the caller's
                // empty map, and have no children to recurse into.
                strDocPath = CreateNailboardRevision(document as FlexNailboard, revNr, mutatedData);
                if (progressFilter != null)
                {
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (double)dProgressStatus++ / dProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], progressFilter);
                }
                if (strDocPath == string.Empty)
                {
                    return false;
                }
                else
                {
                    FlexNailboard revDoc = new FlexNailboard(FlexIOBase.GetFileNameWithoutExt(strDocPath), this);
                    if (revDoc.Read(DataReaderRequest.Common) == true && !GetNailboards().Contains(revDoc))
                    {
                        FlexVariant oldVariant = GetVariant(document);
                        AddNailboardRevision(revDoc, rev);
                        AddedEntities.Add(revDoc);
                    }
                    else
                    {
                        revDoc.Dispose();
                        return false;
                    }
                }
            }
            else if (document is FlexCableDrawing)
            {
                // Cable drawings and reports follow the nailboard pattern with their own copy
                // method, project list and registration call.
                strDocPath = CreateCableDrawingRevision(document as FlexCableDrawing, revNr, mutatedData);
                if (progressFilter != null)
                {
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (double)dProgressStatus++ / dProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], progressFilter);
                }
                if (strDocPath == string.Empty)
                {
                    return false;
                }
                else
                {
                    FlexCableDrawing revDoc = new FlexCableDrawing(FlexIOBase.GetFileNameWithoutExt(strDocPath), this);
                    if (revDoc.Read(DataReaderRequest.Common) == true && !GetCableDrawings().Contains(revDoc))
                    {
                        FlexVariant oldVariant = GetVariant(document);
                        AddCableDrawingRevision(revDoc, rev);
                        AddedEntities.Add(revDoc);
                    }
                    else
                    {
                        revDoc.Dispose();
                        return false;
                    }
                }
            }
            else if (document is FlexReport)
            {
                // Last typed branch; any other document type falls through to return true.
                strDocPath = CreateReportRevision(document as FlexReport, revNr, mutatedData);
                if (progressFilter != null)
                {
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Progress_Value, this, (double)dProgressStatus++ / dProgressMax, Singleton<LRS>.Instance["PleaseWait", "PleaseWait"], progressFilter);
                }
                if (strDocPath == string.Empty)
                {
                    return false;
                }
                else
                {
                    FlexReport revDoc = new FlexReport(FlexIOBase.GetFileNameWithoutExt(strDocPath), this);
                    if (revDoc.Read(DataReaderRequest.Common) == true && !GetReports().Contains(revDoc))
                    {
                        FlexVariant oldVariant = GetVariant(document);
                        AddReportRevision(revDoc, rev);
                        AddedEntities.Add(revDoc);
                    }
                    else
                    {
                        revDoc.Dispose();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts one major above the highest revision already recorded for the first document,
        /// then raises the minor until no gathered document has a Name[major.minor] file in
        /// ProjectLocation. Example: revisions 1.0 and 2.3 give 3.0, and if Loom[3.0] exists for
        /// any document the result becomes 3.1. Null or empty input returns 0.0.
        /// </summary>
        private Version GetFreeRevisionNr(List<IFlexStudioDocument> revisionDocuments)
        {
            int revMajor = 0;
            int revMinor = 0;
            bool retry = true;
            Version retVal = new Version(revMajor, revMinor);

            if (revisionDocuments == null || revisionDocuments.Count == 0)
            {
                return retVal;
            }

            IFlexStudioDocument firstDocument = revisionDocuments[0];

            // Only the first document's revisions set the base, so revisions of related documents
            // affect the result only through the file check below.
            List<FlexRevision> documentRevisions = GetRevisions(firstDocument);
            foreach (FlexRevision actRev in documentRevisions)
            {
                // Version comparison orders by major first, then minor.
                if (actRev.RevisionNumber > retVal)
                {
                    retVal = actRev.RevisionNumber;
                }
            }

            // The minor of the existing highest is dropped: 2.3 leads to 3.0, not 2.4.
            revMajor = retVal.Major + 1;
            revMinor = 0;
            retVal = new Version(revMajor, revMinor);

            while (retry == true)
            {
                retry = false;

                foreach (IFlexStudioDocument revDoc in revisionDocuments)
                {
                    // Every document is checked before retrying, and one existing file moves the
                    // whole set to the next minor, so all copies share one number.
                    if (FlexIOBase.FileExists(FlexIOBase.BuildPath(ProjectLocation, revDoc.Name + "[" + retVal.ToString(2) + "]." + revDoc.GetFileExtension())))
                    {
                        retry = true;
                    }
                }

                if (retry == true)
                {
                    revMinor++;
                    retVal = new Version(revMajor, revMinor);
                }
            }

            return retVal;
        }
        #endregion


        #region -- DESIGNER SECTION --
        /// <summary>
        /// Writes the designer to Name[major.minor] beside its source and returns that file name,
        /// or empty on any failure; mutatedData receives the map returned by MutateData(false), and
        /// stays a new empty map when the designer is null or opened, fails to read or is neither a
        /// workspace nor a workdesk.
        /// </summary>
        private string CreateDesignerRevision(FlexBaseDesigner sourceDesigner, Version revNr, out Dictionary<string, string> mutatedData)
        {
            string strRetPath = string.Empty;
            mutatedData = new Dictionary<string, string>();
            if (sourceDesigner != null && !sourceDesigner.IsOpened)
            {
                Log.WriteVerbose("CreateNewRevision, Type: {0}, Name: {1}, ID: {2}", sourceDesigner.ToString(), sourceDesigner.Name, sourceDesigner.ID);

                if (sourceDesigner.ReaderStatus != DataReaderStatus.Metadata &&
                    sourceDesigner.ReaderStatus != DataReaderStatus.Full)
                {
                    // A failed full read returns empty before any graphics control is created.
                    if (sourceDesigner.Read(DataReaderRequest.Full) == false)
                    {
                        return string.Empty;
                    }
                    GraphicsControl_New graphCtrl = null;
                    if (sourceDesigner is FlexWorkspace)
                    {
                        graphCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(QUADATO.Harness.Graphics.GraphicsControls.GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE, DriverType.OpenGL, AntialiasingType.None) as GraphicsControl_New;
                    }
                    else if (sourceDesigner is FlexWorkdesk)
                    {
                        graphCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(QUADATO.Harness.Graphics.GraphicsControls.GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK, DriverType.OpenGL, AntialiasingType.None) as GraphicsControl_New;
                    }
                    else
                    {
                        // A designer that is neither a workspace nor a workdesk gets the same
                        // teardown as in finally and returns empty; MutateData has not run yet, so
                        // no ID needs restoring.
                        if (sourceDesigner.CurrentView != null)
                            sourceDesigner.CurrentView.Dispose();
                        sourceDesigner.CurrentView = null;
                        bool tempOpenAsReadOnly = sourceDesigner.IsOpenAsReadOnly;
                        sourceDesigner.IsOpenAsReadOnly = false;
                        sourceDesigner.IsOpened = false;
                        sourceDesigner.DisposeData();
                        sourceDesigner.Release();
                        if (!tempOpenAsReadOnly)
                            sourceDesigner.DeleteBackup();
                        return string.Empty;
                    }

                    graphCtrl.Camera = sourceDesigner.Camera;
                    // Camera and LoadingContext are handed over and the control becomes
                    // CurrentView before ForceInit, and ForceInit runs before the scene is filled.
                    graphCtrl.LoadingContext = sourceDesigner.LoadingContext;
                    sourceDesigner.CurrentView = graphCtrl;
                    graphCtrl.ForceInit();
                    if (sourceDesigner.RenderableRoot != null)
                    {
                        // we need the loader from the currentView that is used for drawing later
                        (sourceDesigner.CurrentView as GraphicsControl_New).SceneNode.Loader = 
                            (sourceDesigner.RenderableRoot as BaseRenderable_New).Node.Loader;
                        // Process_Dirty is held false while the children move into the scene and
                        // set true afterwards; UpdateScene(true) then runs whether or not there
                        // was a root.
                        RenderableConfig.Process_Dirty = false;
                        IRenderable sceneNode = graphCtrl.Scene;
                        foreach (IRenderable child in sourceDesigner.RenderableRoot.Children)
                        {
                            sceneNode.Add(child);
                        }
                        sourceDesigner.RenderableRoot = null;
                        RenderableConfig.Process_Dirty = true;
                    }
                    graphCtrl.UpdateScene(true);
                }

                string oldID = sourceDesigner.ID;
                // Unlike the drawing and nailboard copies, the designer mutates without an
                // incoming map and returns its own, which later reaches its related documents
                // through CreateNewRevisedDocuments.
                mutatedData = sourceDesigner.MutateData(false);
                ChangeOrganizerID(oldID, sourceDesigner.ID, sourceDesigner.Name);

                //save original revisiontext to restore it later
                string origRevisionText = sourceDesigner.RevisionText;
                try
                {
                    // For example dir/Loom.ext with revision 3.0 becomes Loom[3.0].ext in the same
                    // folder; no access marker check is made before this write.
                    strRetPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceDesigner.Path) + "[" + revNr.ToString(2) + "]", FlexIOBase.GetExtension(sourceDesigner.Path));
                    string strFullPath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceDesigner.Path), strRetPath);

                    //check revision text property
                    if (origRevisionText.IsNullOrEmpty())
                    {
                        // Only an empty text is replaced, e.g. with "3.0"; finally puts the
                        // original back, so the source keeps its own value.
                        sourceDesigner.RevisionText = revNr.ToString(2);
                    }

                    if (!sourceDesigner.Write(strFullPath))
                        strRetPath = string.Empty;
                }
                catch (Exception)
                {
                    strRetPath = string.Empty;
                }
                finally
                {
                    // Revision text is restored before MutateData(true), so the source ends with
                    // its original text even after a failed write or an exception.
                    sourceDesigner.RevisionText = origRevisionText;

                    //Restore the source at the end
                    oldID = sourceDesigner.ID;
                    sourceDesigner.MutateData(true);
                    ChangeOrganizerID(oldID, sourceDesigner.ID, sourceDesigner.Name);
                    if (sourceDesigner.CurrentView != null)
                        sourceDesigner.CurrentView.Dispose();
                    sourceDesigner.CurrentView = null;
                    bool tempOpenAsReadOnly = sourceDesigner.IsOpenAsReadOnly;
                    sourceDesigner.IsOpenAsReadOnly = false;
                    sourceDesigner.IsOpened = false;
                    sourceDesigner.DisposeData();
                    sourceDesigner.Release();
                    if (!tempOpenAsReadOnly)
                        sourceDesigner.DeleteBackup();
                }

                // Reached only when the designer passed the null and opened checks and neither
                // early return before the try block was taken.
                CloseAllUsedDocuments();
            }
            return strRetPath;
        }

        /// <summary>
        /// Copies a nailboard to Name[major.minor] like CreateDesignerRevision, but mutates with
        /// the designer's map and needs an access marker for the target, returning empty without
        /// one. The map is also set as OldNewSourceIDs only for the write and set back to null in
        /// finally.
        /// </summary>
        private string CreateNailboardRevision(FlexNailboard sourceNB, Version revNr, Dictionary<string, string> mutatedDesignerData)
        {
            string strRetPath = string.Empty;
            if (sourceNB != null && !sourceNB.IsOpened)
            {
                Log.WriteVerbose("CreateNewRevision, Type: {0}, Name: {1}, ID: {2}", sourceNB.ToString(), sourceNB.Name, sourceNB.ID);

                if (sourceNB.ReaderStatus != DataReaderStatus.Failed)
                {
                    sourceNB.Lock();
                }

                //Release the acquired resources (Mem stream to Access document)
                sourceNB.Release();

                if (sourceNB.ReaderStatus != DataReaderStatus.Metadata &&
                    sourceNB.ReaderStatus != DataReaderStatus.Full)
                {
                    // A failed full read returns empty after Lock and Release have already been
                    // called.
                    if (sourceNB.Read(DataReaderRequest.Full) == false)
                    {
                        return string.Empty;
                    }

                    IGraphicsControl graphCtrl = null;
                    graphCtrl = QUADATO.Harness.Common.Singleton<GraphicCtrlLoader>.Instance.GetNewControl(QUADATO.Harness.Graphics.GraphicsControls.GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_2D_NAILBOARD, DriverType.OpenGL, AntialiasingType.None);
                    graphCtrl.Camera = sourceNB.Camera;
                    sourceNB.CurrentView = graphCtrl;

                    IRenderable sceneNode = graphCtrl.Scene;
                    foreach (IRenderable child in sourceNB.RenderableRoot.Children)
                    {
                        sceneNode.Add(child);
                    }
                    sourceNB.RenderableRoot = null;
                    RenderableConfig.Process_Dirty = true;
                }

                string oldID = sourceNB.ID;
                sourceNB.MutateData(false, mutatedDesignerData);
                // Assigned after MutateData and before Write, and cleared in finally.
                sourceNB.OldNewSourceIDs = mutatedDesignerData;
                ChangeOrganizerID(oldID, sourceNB.ID, sourceNB.Name);

                string origRevisionText = sourceNB.RevisionText;
                try
                {
                    strRetPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceNB.Path) + "[" + revNr.ToString(2) + "]", FlexIOBase.GetExtension(sourceNB.Path));
                    string strFullPath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceNB.Path), strRetPath);

                    if (FileManager.CanCreateAccessMarkerFile(strFullPath))
                    {
                        sourceNB.CommonProps.ExtPreview = true;

                        //check revision text property
                        if (origRevisionText.IsNullOrEmpty())
                        {
                            // As with designers, only an empty revision text is filled in, and the
                            // original is restored in finally.
                            sourceNB.RevisionText = revNr.ToString(2);
                        }

                        if (!sourceNB.Write(strFullPath))
                            strRetPath = string.Empty;
                    }
                    else
                    {
                        // This return skips the CloseAllUsedDocuments call below; finally still
                        // restores the nailboard.
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    strRetPath = string.Empty;
                }
                finally
                {
                    sourceNB.RevisionText = origRevisionText;
                    sourceNB.OldNewSourceIDs = null;
                    //Restore the source at the end
                    oldID = sourceNB.ID;
                    sourceNB.MutateData(true);
                    ChangeOrganizerID(oldID, sourceNB.ID, sourceNB.Name);
                    if (sourceNB.CurrentView != null)
                        sourceNB.CurrentView.Dispose();
                    sourceNB.CurrentView = null;
                    bool tempOpenAsReadOnly = sourceNB.IsOpenAsReadOnly;
                    sourceNB.IsOpenAsReadOnly = false;
                    sourceNB.IsOpened = false;
                    sourceNB.DisposeData();
                    sourceNB.Release();
                    if (!tempOpenAsReadOnly)
                        sourceNB.DeleteBackup();
                }

                // Called through CurrentProject here, not on this project as in the other copy
                // methods.
                CurrentProject.CloseAllUsedDocuments();
            }
            return strRetPath;
        }
        #endregion
    }
}
