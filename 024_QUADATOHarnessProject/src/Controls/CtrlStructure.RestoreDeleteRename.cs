/*
 * Handles the restore, promote, delete and rename actions for the entity selected in the
 * flxStructure grid. The promote, delete and rename entry points share one pattern: a _killClick
 * guard against re-entry, the entity from the selected row, a project lock through
 * OnBeforeProjectLocked, then dispatch on the entity's document type. Each delete helper gathers a
 * master document together with its revisions and their documents. It refuses if any of them is
 * opened, asks for confirmation and locks every item. It then either removes all of them from the
 * project and the grid, or releases all of them. Restore validates a backup through a temporary
 * instance before moving the backup file over the live document and re-reading it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Common = QUADATO.Harness.Common;
using Core = QUADATO.Harness.Core;
using IO = QUADATO.Harness.IO;
using ProjectCore = QUADATO.Harness.ProjectCore;
using Organization = QUADATO.Harness.ProjectCore.Organization;
using Primitives = QUADATO.Harness.Primitives;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Controls;

using QUADATO.Harness.Primitives.Grids.FlexGrid;

#region using alias

using Controls = QUADATO.Harness.Core.Controls;

#endregion

namespace QUADATO.Harness.Project.Controls
{
	/// <summary>
	/// Structure ctrl
	/// </summary>
	public partial class CtrlStructure : QUADATO.Harness.AppCore.Controls.CtrlApplicationInvoker
	{
		#region Implements ApplicationOperationBase virtual and abstract methods

		#region Internal methods
		#region Restore file/directory

		/// <summary>
		/// Returns true only when the backup was moved onto the document path and the full re-read
		/// succeeded. With beforeOpen set, the user is asked before restoring, and a missing backup
		/// or an opened document is skipped without any message. With beforeOpen clear, those cases
		/// are reported as errors.
		/// </summary>
		private bool RestoreFlexisDoc<T>(T flexEntity, bool beforeOpen) where T : ICommonDocProps, IProjectFilesAgent, IDisposable, new()
		{
			bool result = false;
			if (flexEntity != null)
			{
				if (!flexEntity.IsOpened)
				{
					string path = flexEntity.BackupPath;
					if (IO.FlexIOBase.FileExists(path))
					{
						bool restoreAllowed = true;

						if (beforeOpen)
						{
							// Lock followed at once by Release serves as a probe: a non-null
							// result means the document cannot be locked, so the restore is
							// skipped without asking. Otherwise the prompt shows the backup file's
							// last-modified time.
							string rslt = flexEntity.Lock();
							flexEntity.Release();
							string date = IO.FlexIOBase.GetFileTime(path, IO.FILE_TIME.LAST_MODIFIED).ToString();
							if (((rslt != null) || (Core.Controls.FlexMessageBox.Warning(Core.Controls.FlexMessageBox.Buttons.YES_NO, "Studio", new Core.Controls.MsgArgs("RestoreBeforeOpen", date)) == DialogResult.No)))
							{
								restoreAllowed = false;
							}
						}

						if (restoreAllowed)
						{
							this.Cursor = Cursors.AppStarting;
							Common.Log.WriteVerbose("RestoreEntity, Type: {0}, Name: {1}", flexEntity.ToString(), flexEntity.Name);
							// A fresh instance with the same name runs CheckBackup, so the live
							// entity is untouched until the backup is known to be good. The
							// temporary instance is disposed when the using block ends.
							using (T tmpFlexEntity = new T())
							{
								tmpFlexEntity.Name = flexEntity.Name;
								bool chckRslt = tmpFlexEntity.CheckBackup();
								this.Cursor = Cursors.Default;
								if (chckRslt)
								{
									// The live entity is locked only if it has been read, meaning
									// ReaderStatus is not Empty. An unread entity leaves rslt
									// null, which counts as success.
									string rslt = ((flexEntity.ReaderStatus != DataReaderStatus.Empty) ? flexEntity.Lock() : null);
									if (string.IsNullOrEmpty(rslt))
									{
										try
										{
											this.Cursor = Cursors.AppStarting;
											// The order matters: delete the current document, move
											// the backup onto its path with overwrite, then read
											// it fully. After the move the backup file no longer
											// exists at BackupPath.
											flexEntity.Delete();
											IO.FlexIOBase.MoveFile(path, flexEntity.Path, IO.OVER_MODE.OVERWRITE);
											result = flexEntity.Read(DataReaderRequest.Full);
											this.Cursor = Cursors.Default;
										}
										catch (Exception ex)
										{
											this.Cursor = Cursors.Default;
											Common.Log.WriteException(ex);
											Core.Controls.FlexMessageBox.Error("Studio", "RestoreError");
										}
									}
									else
									{
										Core.Controls.FlexMessageBox.Error("Studio", GetLockMsgArgs(rslt, flexEntity), new Core.Controls.MsgArgs("CannotBeRestore"));
									}
									// Release runs after both a successful restore and a failed
									// lock.
									flexEntity.Release();
								}
								else
								{
									Core.Controls.FlexMessageBox.Error("Studio", "BackupIsCorrupted");
								}
							}
						}
					}
					else
					{
						// A missing backup is only reported for an explicit restore, not for the
						// check made before opening.
						if (!beforeOpen)
						{
							Core.Controls.FlexMessageBox.Error("Studio", flexEntity.MsgPrefix + "BackupNotExist", IO.FlexIOBase.GetFileName(path));
						}
					}
				}
				else
				{
					if (!beforeOpen)
					{
						Core.Controls.FlexMessageBox.Error("Studio", new Core.Controls.MsgArgs("WorkspaceIsOpened", flexEntity.Name), new Core.Controls.MsgArgs("CloseRepeatRestore"));
					}
				}
			}

			return result;
		}

		#endregion
		#region Promote

		private void PromoteEntity()
		{
			// _killClick blocks nested clicks while the action runs. It is set here and cleared at
			// the end of the method.
			if (_killClick)
			{
				return;
			}
			_killClick = true;
			Common.Log.WriteVerbose("Promote+");
			// Only entities that implement IFlexStudioDocument are promoted. For any other
			// selection, only the log lines are written.
			if (GetDataEntityBySelRow() is IFlexStudioDocument entity)
			{
				// FailedFileLocked ends quietly. Any result other than Success or FailedFileLocked
				// is reported as a file-not-exist error.
				switch (OnBeforeProjectLocked())
				{
					case LockResult.FailedFileLocked:
						break;

					case LockResult.Success:
						PromotedDocumentAndAddToGrid(entity);
						ShowCommonDocProps();
						UpdateButtons();
						UpdateUpToDateStatus();
						break;

					default:
						Core.Controls.FlexMessageBox.Error("Studio", "CannotBePromotedFileNotExist");
						break;
				}
			}
			Common.Log.WriteVerbose("Promote-");
			_killClick = false;
		}

		#endregion
		#region Delete

		private void DeleteEntity()
		{
			if (_killClick) { return; }
			_killClick = true;
			Common.Log.WriteVerbose("DelEntity+");
			ICommonDocProps entity = GetDataEntityBySelRow();
			// The row count is taken before dispatch so a shrink of the grid can be detected
			// afterwards. For example, if 10 rows become 6, the current row moves up one and that
			// row's node is scrolled into view.
			int rowCount = flxStructure.Rows.Count;
			if (entity != null)
			{
				switch (OnBeforeProjectLocked())
				{
					case LockResult.FailedFileLocked:
						break;

					case LockResult.Success:
						// Types not listed here, such as Project, delete nothing but still refresh
						// the properties and buttons.
						switch (entity.Type)
						{
							case FlexDocType.Variant:
								DeleteVariant();
								break;

							case FlexDocType.Workspace:
								DeleteWorkspace();
								break;

							case FlexDocType.Workdesk:
								DeleteWorkdesk();
								break;

							case FlexDocType.Nailboard:
								DeleteNailboard();
								break;

							case FlexDocType.CableDrawing:
								DeleteCableDrawing();
								break;

							case FlexDocType.Report:
								DeleteReport();
								break;

							case FlexDocType.AttachedDoc:
								DeleteAttachedDoc();
								break;

							case FlexDocType.Revision:
								DeleteRevison();
								break;
						}
						if (rowCount != flxStructure.Rows.Count)
						{
							flxStructure.Row--;
						}
						flxStructure.Rows[flxStructure.Row].Node.EnsureVisible();
						ShowCommonDocProps();
						UpdateButtons();
						break;

					default:
						Core.Controls.FlexMessageBox.Error("Studio", "CannotBeDeletedFileNotExist");
						break;
				}
			}
			Common.Log.WriteVerbose("DelEntity-");
			_killClick = false;
		}

		private void DeleteVariant()
		{
			// Every delete helper works on RowSel and casts that row's UserData to the expected
			// document class.
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			FlexVariant entity = (FlexVariant)rowSel.UserData;
			string lockMsg;
			if (entity != null)
			{
				List<Core.Controls.MsgArgs> argsSure = new List<Core.Controls.MsgArgs>();
				// The variant's documents, filtered by licensing, are collected, and the variant
				// itself is appended last.
				List<IProjectFilesAgent> _entities = _flexPrj.GetVariantDocumentsFilteredByLicensing<IProjectFilesAgent>(entity);
				_entities.Add(entity);
				foreach (var item in _entities)
				{
					if (item.IsOpened)
						argsSure.Add(new Core.Controls.MsgArgs(((ICommonDocProps)item).MsgPrefix + "IsOpened", ((ICommonDocProps)item).Name));
				}

				// If any collected item is opened, nothing is locked. The warning lists each
				// opened item followed by CloseRepeatDelete.
				if (argsSure.Count == 0)
				{
					if (Core.Controls.FlexMessageBox.Warning(Core.Controls.FlexMessageBox.Buttons.YES_NO, "Studio", "SureDeleteVariant", entity.Name) == DialogResult.Yes)
					{
						Common.Log.WriteVerbose("DelVariant, Type: {0}, Name: {1}, ID: {2}", entity.ToString(), entity.Name, entity.ID);

						// Every item is locked even after one fails, so the error lists each lock
						// problem at once.
						foreach (var item in _entities)
						{
							lockMsg = item.Lock();
							if (!string.IsNullOrEmpty(lockMsg))
								argsSure.Add(GetLockMsgArgs(lockMsg, (ICommonDocProps)item));
						}

						if (argsSure.Count != 0)
						{
							argsSure.Add(new Core.Controls.MsgArgs("CannotBeDeleted"));
							Core.Controls.FlexMessageBox.Error("Studio", argsSure.ToArray());
						}

						// Deletion is all-or-nothing. With no lock errors, every item is removed
						// from the project and disposed. Otherwise every item is released,
						// including those whose lock failed.
						foreach (var item in _entities)
						{
							if (argsSure.Count == 0)
							{
								_flexPrj.RemoveDocument((ICommonDocProps)item);
								((IDisposable)item).Dispose();
							}
							else
							{
								item.Release();
							}
						}

						// SUB_DOC_ROOT_COUNT extra grid rows are removed on top of one row per
						// entity, starting at the variant's row. For example, 4 documents plus the
						// variant give 5 + SUB_DOC_ROOT_COUNT rows.
						if (argsSure.Count == 0)
							flxStructure.Rows.RemoveRange(rowSel.Index, _entities.Count + SUB_DOC_ROOT_COUNT);

						UpdateButtons();
					}
				}
				else
				{
					argsSure.Add(new Core.Controls.MsgArgs("CloseRepeatDelete"));
					Core.Controls.FlexMessageBox.Warning("Studio", argsSure.ToArray());
				}
			}
			else
				Core.Controls.FlexMessageBox.Error("Studio", new Core.Controls.MsgArgs("VariantIsOpened", entity.Name), new Core.Controls.MsgArgs("CloseRepeatDelete"));
		}

		private void DeleteRevison()
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			FlexRevision entity = (FlexRevision)rowSel.UserData;
			if (entity != null)
			{
				// The revision's documents are collected and the revision is appended last, then
				// the shared delete sequence runs.
				List<IFlexStudioDocument> _entities = _flexPrj.GetRevisionDocuments(entity);
				_entities.Add(entity);
				DeleteFlexDocumentIntern(entity, rowSel.Index, _entities, "SureDeleteRevision");
			}
			else
				Core.Controls.FlexMessageBox.Error("Studio", new Core.Controls.MsgArgs("RevisonIsOpened", entity.Name), new Core.Controls.MsgArgs("CloseRepeatDelete"));
		}

		private void DeleteWorkspace()
		{
			// Workspace and workdesk share DeleteDesigner and differ only in their message keys.
			DeleteDesigner("hxw", "SureDeleteWorkspace", "WorkspaceIsLocked", "WorkspaceIsOpened");
		}

		private void DeleteWorkdesk()
		{
			DeleteDesigner("hxd", "SureDeleteWorkdesk", "WorkdeskIsLocked", "WorkdeskIsOpened");
		}

		/// <summary>
		/// Items are collected as each revision followed by its documents, with the designer itself
		/// last.
		/// </summary>
		private void DeleteDesigner(string ext, string sureDelete, string isLockedWarn, string isOpenWarn)
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			FlexDesigner entity = (FlexDesigner)rowSel.UserData;
			if (entity != null)
			{
				List<IFlexStudioDocument> _entities = new List<IFlexStudioDocument>();
				foreach (FlexRevision rev in _flexPrj.GetRevisions(entity))
				{
					_entities.Add(rev);
					foreach (var doc in _flexPrj.GetRevisionDocuments(rev))
					{
						_entities.Add(doc);
					}
				}
				_entities.Add(entity);
				DeleteFlexDocumentIntern(entity, rowSel.Index, _entities, sureDelete);
			}
		}

		/// <summary>
		/// Shared delete sequence: opened check, confirmation naming masterDoc, lock all, then
		/// remove or release all. rowIdx is the master's row. entities.Count rows are removed from
		/// it, so the grid must hold one contiguous row per entity starting there.
		/// </summary>
		private void DeleteFlexDocumentIntern(IFlexStudioDocument masterDoc, int rowIdx, List<IFlexStudioDocument> entities, string lrsKeySureDelete)
		{
			string lockMsg;
			List<Core.Controls.MsgArgs> argsSure = new List<Core.Controls.MsgArgs>();

			foreach (var item in entities)
				if (item.IsOpened)
					argsSure.Add(new Core.Controls.MsgArgs(item.MsgPrefix + "IsOpened", item.Name));

			if (argsSure.Count == 0)
			{
				if (Core.Controls.FlexMessageBox.Warning(Core.Controls.FlexMessageBox.Buttons.YES_NO, "Studio", lrsKeySureDelete, masterDoc.Name) == DialogResult.Yes)
				{
					Common.Log.WriteVerbose("DelDocument, Type: {0}, Name: {1}, ID: {2}", masterDoc.ToString(), masterDoc.Name, masterDoc.ID);

					// As in DeleteVariant, all items are locked first so every conflict is
					// collected before any item is removed.
					foreach (var item in entities)
					{
						lockMsg = item.Lock();
						if (!string.IsNullOrEmpty(lockMsg))
							argsSure.Add(GetLockMsgArgs(lockMsg, item));
					}

					if (argsSure.Count != 0)
					{
						argsSure.Add(new Core.Controls.MsgArgs("CannotBeDeleted"));
						Core.Controls.FlexMessageBox.Error("Studio", argsSure.ToArray());
					}

					foreach (var item in entities)
					{
						if (argsSure.Count == 0)
						{
							_flexPrj.RemoveDocument(item);
							item.Dispose();
						}
						else
						{
							item.Release();
						}
					}

					// Rows are removed only after every document has left the project.
					if (argsSure.Count == 0)
						flxStructure.Rows.RemoveRange(rowIdx, entities.Count);

					UpdateButtons();
					// Returns whether or not the deletion went ahead; the user saying No skips
					// this block.
					return;

				}
			}
			else
			{
				argsSure.Add(new Core.Controls.MsgArgs("CloseRepeatDelete"));
				Core.Controls.FlexMessageBox.Warning("Studio", argsSure.ToArray());
			}
		}

		/// <summary>
		/// The nailboard, cable drawing and report helpers collect items the same way as
		/// DeleteDesigner and differ only in the entity class and confirmation key.
		/// </summary>
		private void DeleteNailboard()
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			FlexNailboard entity = (FlexNailboard)rowSel.UserData;
			if (entity != null)
			{
				List<IFlexStudioDocument> _entities = new List<IFlexStudioDocument>();
				foreach (FlexRevision rev in _flexPrj.GetRevisions(entity))
				{
					_entities.Add(rev);
					foreach (var doc in _flexPrj.GetRevisionDocuments(rev))
					{
						_entities.Add(doc);
					}
				}
				_entities.Add(entity);
				DeleteFlexDocumentIntern(entity, rowSel.Index, _entities, "SureDeleteNailboard");
			}
		}

		private void DeleteCableDrawing()
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			Organization.FlexCableDrawing entity = (Organization.FlexCableDrawing)rowSel.UserData;
			if (entity != null)
			{
				List<IFlexStudioDocument> _entities = new List<IFlexStudioDocument>();
				foreach (FlexRevision rev in _flexPrj.GetRevisions(entity))
				{
					_entities.Add(rev);
					foreach (var doc in _flexPrj.GetRevisionDocuments(rev))
					{
						_entities.Add(doc);
					}
				}
				_entities.Add(entity);
				DeleteFlexDocumentIntern(entity, rowSel.Index, _entities, "SureDeleteCableDrawing");
			}
		}

		private void DeleteReport()
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			ProjectCore.FlexReport entity = (ProjectCore.FlexReport)rowSel.UserData;
			if (entity != null)
			{
				List<IFlexStudioDocument> _entities = new List<IFlexStudioDocument>();
				foreach (FlexRevision rev in _flexPrj.GetRevisions(entity))
				{
					_entities.Add(rev);
					foreach (var doc in _flexPrj.GetRevisionDocuments(rev))
					{
						_entities.Add(doc);
					}
				}
				_entities.Add(entity);
				DeleteFlexDocumentIntern(entity, rowSel.Index, _entities, "SureDeleteReport");
			}
		}

		/// <summary>
		/// An attached document has no revisions. Only the single entity is confirmed, locked and
		/// removed, and the opened check is not done here.
		/// </summary>
		private void DeleteAttachedDoc()
		{
			Row rowSel = flxStructure.Rows[flxStructure.RowSel];
			FlexAttachedDoc entity = (FlexAttachedDoc)rowSel.UserData;
			if (Core.Controls.FlexMessageBox.Warning(Core.Controls.FlexMessageBox.Buttons.YES_NO, "Studio", "SureDeleteAttachedDoc", entity.Name) == DialogResult.Yes)
			{
				Common.Log.WriteVerbose("DelAttachDoc, Type: {0}, Name: {1}, ID: {2}", entity.ToString(), entity.Path, entity.ID);
				// The lock is taken only when the document has been read; an unread document
				// counts as unlocked.
				string lockMsg = ((entity.ReaderStatus != DataReaderStatus.Empty) ? entity.Lock() : null);
				if (string.IsNullOrEmpty(lockMsg))
				{
					// The entity is recorded in DeletedEntities before it is removed from the
					// project and its single grid row is dropped. It is disposed last.
					_flexPrj.DeletedEntities.Add(entity);
					_flexPrj.RemoveAttachedDoc(entity);
					flxStructure.Rows.Remove(rowSel);
					entity.Dispose();
				}
				else
				{
					// A lock result equal to the literal "???" selects the lock-error text, and
					// any other non-empty result selects the is-locked text.
					Core.Controls.FlexMessageBox.Error("Studio", (lockMsg != "???")
						? new Core.Controls.MsgArgs("AttachedDocIsLocked", entity.Name)
						: new Core.Controls.MsgArgs("AttachedDocLockErr", entity.Name),
						new Core.Controls.MsgArgs("CannotBeDeleted"));
				}
				UpdateButtons();
			}
		}

		#endregion
		#region Rename

		/// <summary>
		/// Same guard and lock pattern as DeleteEntity. Revision and other unlisted types are not
		/// renamed.
		/// </summary>
		private void RenameEntity()
		{
			if (_killClick) { return; }
			_killClick = true;
			Common.Log.WriteVerbose("RenameEntity+");
			ICommonDocProps entity = GetDataEntityBySelRow();
			if (entity != null)
			{
				switch (OnBeforeProjectLocked())
				{
					case LockResult.FailedFileLocked:
						break;

					case LockResult.Success:
						switch (entity.Type)
						{
							case FlexDocType.Project:
								RenameProject();
								break;

							case FlexDocType.Variant:
								RenameVariant();
								break;

							case FlexDocType.Workspace:
								RenameWorkspace();
								break;

							case FlexDocType.Workdesk:
								RenameWorkdesk();
								break;

							case FlexDocType.Nailboard:
								RenameNailboard();
								break;

							case FlexDocType.CableDrawing:
								RenameCableDrawing();
								break;

							case FlexDocType.Report:
								RenameReport();
								break;

							case FlexDocType.AttachedDoc:
								RenameAttachedDoc();
								break;
						}
						break;

					default:
						Core.Controls.FlexMessageBox.Error("Studio", "CannotBeRenamedFileNotExist");
						break;
				}
			}
			Common.Log.WriteVerbose("RenameEntity-");
			_killClick = false;
		}

		private void RenameProject()
		{
			FlexProject prj = (FlexProject)flxStructure.Rows[flxStructure.RowSel].UserData;
			if (prj != null)
			{
				// The dialog receives the project path and the message keys for an existing or
				// impossible name. Only an OK result passes the new name to OnProjectNameChanged,
				// which does the actual rename.
				NewEntityName form = new NewEntityName(prj.Path, "ProjectAlreadyExists", "ProjectCannotBeRenamed");
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					string name = form.GetName();
					Common.Log.WriteVerbose("RenameProj, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", prj.ToString(), prj.Name, name, prj.ID);
					OnProjectNameChanged(name);
				}
			}
		}
        #endregion
        #endregion

        #endregion
    }
}
