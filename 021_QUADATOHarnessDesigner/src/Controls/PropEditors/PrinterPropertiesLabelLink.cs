/*
 * A property-bar link that prepares a printer-properties command for a nailboard print frame.
 * SetValue enables the link only when the values hold exactly one entry and an OccNPrintFrame is
 * found among them. A click creates a CmdN2DPrintProperties for that frame and raises
 * ValueChanged. The property bar can then fetch the stored command through PrepareCommand.
 */
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.ProjectCore;

    public sealed class PrinterPropertiesLabelLink: LabelLinkStd, IPropertyBarControlCMD
        {
        /// <summary>
        /// Holds the command from the most recent click. PrepareCommand hands it out, and it is
        /// null until the first click.
        /// </summary>
        private Command _command;
        OccNPrintFrame _occPrintFrame;
        private bool _readOnly;

        public PrinterPropertiesLabelLink()
            {
            Text = Singleton<LRS>.Instance["PropGrid", "pgnPrinterProperties", "Printer Properties"];
            AutoSize = true;
            }

        protected override void OnClick(EventArgs e)
            {
            base.OnClick(e);

            // A click with no frame loaded builds nothing and raises no event.
            if (_occPrintFrame != null)
                {
                _command = new CmdN2DPrintProperties(_occPrintFrame);
                // The command is stored before the event fires, so a handler calling
                // PrepareCommand receives it.
                ValueChanged.Fire(this, EventArgs.Empty);
                }
            }

        #region IPropertyBarControlCMD Members

        public event EventHandler ValueChanged;

        public void SetValue(object[] vals, object[] senders)
            {
            _occPrintFrame = (from v in vals where v is OccNPrintFrame select v as OccNPrintFrame).FirstOrDefault();
            // The link is read-only unless there is exactly one value and it is a print frame: two
            // frames selected, or one non-frame value, disable it.
            _readOnly = vals == null || vals.Length != 1 || _occPrintFrame == null;
            Enabled = !_readOnly;
            }

        public bool ReadOnly
            {
            get { return _readOnly; }
            // The setter is ignored, so read-only state comes only from the selection given to
            // SetValue.
            set { ; }
            }

        public IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl)
            {
            return _command;
            }

        #endregion
        }
    }
