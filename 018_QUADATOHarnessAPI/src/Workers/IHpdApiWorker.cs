using System;
using System.Windows.Forms;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives.Forms;

namespace QUADATO.Harness.API.Workers
{
    /// <summary>
    /// Internal worker contract for the host's project and document operations.
    /// </summary>
    internal interface IHpdApiWorker
    {
        /// <summary>
        /// The project that open and close calls act on.
        /// </summary>
        Project CurrentProject { get; set; }
        /// <summary>
        /// Open the project and update the already instantiated one.
        /// </summary>
        /// <param name="fileName">Project file path.</param>
        /// <returns>Instantiated project.</returns>
        Project OpenProject(string fileName);

        /// <summary>
        /// Close current project.
        /// </summary>
        /// <returns>True, if closed, false otherwise.</returns>
        bool CloseProject();

        /// <summary>
        /// Open the document
        /// </summary>
        /// <param name="flexEntity">flex entity to open.</param>
        /// <param name="readOnly">Open document in read-only mode.</param>
        void OpenDocument(IFlexStudioDocument flexEntity, bool readOnly);

        /// <summary>
        /// Close the document
        /// </summary>
        /// <param name="apiDocument">document to close.</param>
        /// <param name="hpdObj">document to close.</param>
        void CloseDocument(Document apiDocument, IFlexStudioDocument hpdObj);

        /// <summary>
        /// Close the API
        /// </summary>
        /// <returns>true if closed successfully, false otherwise</returns>
        bool CloseApi();

        /// <summary>
        /// Invokes an operation in a new thread, showing meanwhile a progress window.
        /// While the operation is executing, a thread will iterate on a countdown.
        /// The purpose is to show activity sign to the user with an estimation on the operation duration.
        /// When the operation ends, the thread stops.
        /// </summary>
        /// <param name="title">Title for the progress window</param>
        /// <param name="method">Operation to perform</param>
        /// <param name="data">Possible input data for the operation</param>
        /// <returns>Possible output data from the operation</returns>
        /// <remarks>If a specific estimate for the operation duration is available, avoid the use of ProgressForm and use the operational thread back facility provided by primitives.</remarks>
        object Progress(string title, QUADATO.Harness.Primitives.Forms.ProgressForm.ObjectDelegate method, params object[] data);

        /// <summary>
        /// Save document modifications
        /// </summary>
        /// <param name="hpdObj">document to save.</param>
        void SaveDocument(IFlexStudioDocument hpdObj);

        /// <summary>
        /// Update report
        /// </summary>
        /// <param name="report">document to save.</param>
        void UpdateReport(FlexReport report);
    }
}
