/*
 * Turns connection-point rows and bundle rows into bundle import items and collects them in one
 * list in _data, reporting progress along the way. The import itself is done by the
 * Old.CmdD3DImportBundles worker that CreateWorker builds.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Import.ImportItems;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.Import
{
    public class CmdD3DImportBundles : CmdD3DImportObsolete<BundleBaseImportItem>
    {
        public CmdD3DImportBundles(FlexDesigner workspace) : base(workspace)
        {
            _fform = new FakeImportBundleForm();
        }

        protected override CmdD3DImportBaseObsolete CreateWorker()
        {
            return new Old.CmdD3DImportBundles(Designer, _fform, _studioTasks, ImportInfoTasks);
        }

        public void SetDataToProcess(IEnumerable<string[]> cpData, IEnumerable<string[]> bundleData)
        {
            ChangeProgressInteval(_progPart[0], _progPart[1]);

            // Select is deferred, so the 0.5 progress step is reported before any row is
            // converted; both sets are actually converted in the ToList below.
            var bcpi = cpData.Select(ConvertRow<BundleCPImportItem>);

            SetPartialProgress(.5f);

            // Connection-point items come first in the list, followed by the bundle items.
            _data = bcpi.Concat<BundleBaseImportItem>(bundleData.Select(ConvertRow<BundleImportItem>)).ToList();

            SetPartialProgress(1);

            if (ShouldCancel())
            {
                Break();
                return;
            }
        }

        /// <summary>
        /// A single row is always read as a connection-point item.
        /// </summary>
        protected override BundleBaseImportItem ConvertRow(string[] dataRow)
        {
            return ConvertRow<BundleCPImportItem>(dataRow);
        }

        private T ConvertRow<T>(string[] line) where T : BundleBaseImportItem, new()
        {
            T pair = new T();
            // Load fills the newly created item from the row's values.
            pair.Load(line);
            return pair;
        }

        public string GetCPColKey()
        {
            return "point_start_index";
        }

        /// <summary>
        /// GetNeededCols lists the connection-point columns and GetNeededColsBndl lists the bundle
        /// columns, each taken from its own item type.
        /// </summary>
        public override string[] GetNeededCols()
        {
            return GetNeededCols<BundleCPImportItem>();
        }

        public string[] GetNeededColsBndl()
        {
            return GetNeededCols<BundleImportItem>();
        }

    }
}
