/*
 * Describes an import wizard form. It is configured through Set with a mapping, callbacks for row
 * processing, clear-all, setup and after-import, a task list and a graphics control. It is then
 * shown with ShowWizard or ShowWizardWithPreparedData.
 */
using System;

using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.ProjectCore {
    public interface IImportForm {
        /// <summary>
        /// Zobrazi importni wizard
        /// </summary>
        /// <returns>status vykonani prikazu</returns>
        CommandStatus ShowWizard();

        /// <summary>
        /// Zobrazi importni wizard s vyplnenou cestou k souboru (v mem):
        /// </summary>
        /// <returns>status vykonani prikazu</returns>
        CommandStatus ShowWizardWithPreparedData();

        /// <summary>
        /// getDeletedCnt is a Func&lt;int&gt;, so the form obtains the deleted count from the
        /// caller by calling it, rather than receiving a fixed number.
        /// </summary>
        void Set(ImportMapping mapp, ProcessRowDelegate ImportAction, VoidDelegate clearallAction,
            SetUpImportDelegate setupAction, VoidDelegate AfterImportAction,
            Func<int> getDeletedCnt, TaskList tasks, bool showOPtions,
            IGraphicsControl ctrl);
        ImportEntSettings ImportSettings { get; }
    }

    /// <summary>
    /// Bundle variant adds SetBndl, which takes only a mapping and a row action.
    /// </summary>
    public interface IImportFormBndl : IImportForm {
        void SetBndl(ImportMapping mapp, ProcessRowDelegate ImportAction);
    }
}
