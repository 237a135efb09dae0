/*
 * Adds a second pass for bundle rows to the non-interactive import form. Bundle items are kept
 * apart; once ordinary rows finish uncanceled, the counters reset and bundle rows go through the
 * delegate from SetBndl.
 */
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Events;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public class FakeImportBundleForm : FakeImportForm, QUADATO.Harness.ProjectCore.IImportFormBndl
    {
        private ProcessRowDelegate _procRowBndl;
        private List<string[]> _dataBndl=new List<string[]>();
        private float _prgbase;

        public override void AddDataRow(ImportItems.BaseImportItem rowdata)
        {
            // Bundle rows are stored without the tab stripping applied to other rows.
            if (rowdata is ImportItems.BundleImportItem)
                _dataBndl.Add((rowdata as ImportItems.BundleImportItem).ToStringArray());
            else
                base.AddDataRow(rowdata);
        }

        protected override void ProcessData(List<string[]> data)
        {
            base.ProcessData(data);
            if (_canceled)
                return;
            Success = 0;
            Failed = 0;
            _prgbase = 0.5f;
            ProcessData(_dataBndl, _procRowBndl);
        }

        protected override void SetProgress(float val)
        {
            // Halves progress: the first pass spans 0 to 0.5, bundle rows 0.5 to 1; the second of
            // four bundle rows gives 0.5 + 0.5 × 0.5 = 0.75.
            base.SetProgress(_prgbase + val * 0.5f);
        }

        public void SetBndl(ImportMapping mapp, ProcessRowDelegate ImportAction)
        {
            _procRowBndl = ImportAction;
        }
    }
}
