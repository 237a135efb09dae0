/*
 * Lets the user pick a library part through the library part browser instead of a form. The
 * categories filter, bookmarks and the hide-obsolete setting come from the request args and
 * settings. A chosen part becomes a GUIDVer; no choice yields Cancel, so the base raises an abort.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using System.Windows.Forms;

namespace QUADATO.Harness.Actuator.Operators.InputOperators.Dialog
{
    public class OpInputPartBrowser : OpInputDialogBase
    {
        #region Member constants

        private readonly GuidVerRequest.Args _args;
        /// <summary>
        /// Written by ShowDialog and read by GetSelectedInput, so it is valid only after the dialog
        /// ran.
        /// </summary>
        private GUIDVer _partGuidVer;

        #endregion

        public OpInputPartBrowser(ICommand requestor, GuidVerRequest.Args args)
            : base(requestor)
        {
            _args = args;
        }

        #region Methods
        protected override DialogResult ShowDialog()
        {
            var libPart = LibrarySystem.PartBrowser.GetPart(_args.Categories.ToQueryFilter(), "", _args.Bookmarks, true,
                false, StudioSettings.Instance.HideObsoletePart);
            if (libPart != null)
            {
                _partGuidVer = new GUIDVer(libPart.ID, libPart.Version);
                return DialogResult.OK;
            }
            // Clearing to Empty means a later read never returns a part from an earlier run.
            _partGuidVer = GUIDVer.Empty;
            return DialogResult.Cancel;
        }

        protected override Input GetSelectedInput()
        {
            return new LibraryPartInput(_partGuidVer);
        }
        #endregion
    }
}
