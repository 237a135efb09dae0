/*
 * Contract for checking, editing and closing the documents open for LibEntity objects, for listing
 * open documents, and for closing them by a CloseBehavior or with a prompt.
 */
using QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.Interfaces
{
	public interface IDocumentManager
	{
		bool IsLibEntityOpened(LibEntity entity);

		bool RequestLibEntityClose(LibEntity entity);

		void EditLibEntity(LibEntity entity, bool isNewDoc, bool modified, bool saveRequired);

		IEnumerable<IDocument> GetOpenedDocuments();

		bool CloseDocuments(IEnumerable<IDocument> documents, CloseBehavior behavior);

		bool CloseAllDocumentsWithPrompt();
	}
}
