/*
 * Reads 3D files into scene nodes one file at a time, with optional progress and cancellation.
 * Import3D is an iterator, so nothing runs until the caller enumerates it. Each file is read with
 * settings from Settings.Common, then simplified, named and scaled when it is not a CAD format. It
 * is then written and re-read through the caller's serializer before being yielded. Model progress
 * events from the Import engine and per-file progress both feed a shared IProgress. A cancel or
 * any exception goes through CancelImport, which closes the progress and the log groups and ends
 * the sequence.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.MathLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Registered as a singleton, so OperationResult, _progress and _progressID carry over between
    /// imports, and OperationResult describes the latest one.
    /// </summary>
    [IoCRegister(typeof(IImport3D), LifeDefinition.Singleton)]
    public class Importer3DGeometry: IImport3D
    {
        public ExchangeResult OperationResult { get; private set; }

        /// <summary>
        /// Set on each call: true only when more than one path is passed. For example, three paths
        /// give true and one path gives false, so a single file shows no file-level progress.
        /// </summary>
        private bool _showMainProgress;
        /// <summary>
        /// The progress slot that model-level events report to. It is only allocated when
        /// file-level progress is shown.
        /// </summary>
        private int _progressID;
        private IProgress _progress;

        public Importer3DGeometry()
        {
            _showMainProgress = true;
        }

        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public virtual IEnumerable<SceneNode> Import3D(IList<string> paths, LoadingContext context, Style defaultStyle, Func<ISceneNodeSerializer> getSerializer, Func<ISceneNodeSerializer, QUADATO.Harness.Graphics.Interfaces.ISceneLoader> getLoader, bool saveBrep)
        {
            int filesTotal = paths.Count;
            _showMainProgress = paths.Count > 1;

            Log.StartTaskGroup("Importing " + filesTotal + " file(s)");

            Import? importManager = null;


            // Stays Error while files are being produced and becomes Ok only after the loop, so a
            // caller that stops enumerating early never sees Ok.
            OperationResult = ExchangeResult.Error;
            if (ShowProgress)
            {
                _progress = SimpleIoCContainer.GetInstance<IProgress>();
                _progress.BeginProgress(LRS.Instance["Importing", "Importing"], isCancelEnabled: true);
            }

            if (ShowMainProgress)
            {
                _progressID = _progress.AddProgress();
                System.Threading.Thread.Sleep(100);//give the progress thread time to update GUI
            }

            importManager = new Import();
            importManager.OnProgressChanged += new ProgressChangedHandler(Import_OnModelProgressChanged);

            for (int i = 0; i < filesTotal; i++)
            {
                string filename = paths[i];

                // Read fills this with the imported root. CancelImport disposes it when this file
                // is abandoned.
                SceneNode? undoneNode = null;
                OnFileProgressChanged(i, filesTotal, filename);

                // Checked before each file, so a cancel from the dialog takes effect before the
                // next read starts.
                if (ShouldCancel)
                {
                    CancelImport(undoneNode);
                    yield break;
                }


                Log.StartTaskGroup(Path.GetFileName(filename));


                SceneNode? importedNode;
                ISceneNodeSerializer serializer = getSerializer();

                try
                {

                    //---import the model...
                    ImportSettings importSettings = new();

                    importSettings.importSurfaces = Settings.Common.ImportSurfaces;
                    importSettings.recognizeMultiBody = Settings.Common.RecognizeMultiBodySolid;

                    //names to import as

                    importSettings.defaultSolidName = Settings.Common.DefaultNameSolid;
                    importSettings.defaultSurfaceName = Settings.Common.DefaultNameSurface;
                    importSettings.defaultProductName = Settings.Common.DefaultNameProduct;

                    importSettings.saveBrep = saveBrep;

                    importSettings.unit = GetNonCadUnit();

                    importSettings.quality = Settings.Common.ImportQuality;

#pragma warning disable CA1416 // This call site is reachable on all platforms. '_import' is unsupported on: 'windows'
                    importManager.Read(context, filename, ref undoneNode, serializer, importSettings);
#pragma warning restore CA1416 // This call site is reachable on all platforms. '_import' is unsupported on: 'windows'

                    // A root that Read leaves null is handled the same way as a cancel.
                    if (ShouldCancel || undoneNode == null)
                    {
                        CancelImport(undoneNode);
                        yield break;
                    }

                    // The model is the root's first child. If the root has no children, this stays
                    // null and null is yielded for that file.
                    importedNode = undoneNode.SubNodes.FirstOrDefault();

                    if (importedNode != null)
                    {
                        ImportNodeSimplifier.Simplify1(importedNode, defaultStyle);

                        importedNode.Name = Path.GetFileName(filename);

                        // Only non-CAD formats get Settings.ImportScale, applied about the origin.
                        // CAD files are left unscaled.
                        if (!ExchangeManager.IsCAD(filename))
                        {
                            importedNode.ScaleBy(Settings.ImportScale, Point3.Zero);
                        }

                        // The node is written out and the in-memory copy is disposed. The caller
                        // gets the first node read back from the serializer, with a loader built
                        // from that same serializer.
                        serializer.Serialize(undoneNode, true, false, true);
                        importedNode.Dispose();
                        importedNode = null;

                        importedNode = serializer.Deserialize(context, false, null, true, true).FirstOrDefault();
                        importedNode.Loader = getLoader(serializer);
                    }

                }
                catch (QUADATO.Harness.Exchange.ImportExportException ex)
                {
                    // Every abort path, including these failure catches, ends with OperationResult
                    // set to Cancel by CancelImport.
                    CancelImport(undoneNode);

                    FlexMessageBox.Error("Commands", "ioImportFailed", filename);

                    Log.Error($"Importer3DGeometry - ImportExportException {ex.Message}; {ex.Code} - {ex.Description}");

                    yield break;
                }
                catch (QUADATO.Harness.Exchange.CanceledImportException)
                {
                    CancelImport(undoneNode);

                    yield break;
                }
                catch (Exception ex)
                {
                    CancelImport(undoneNode);

                    FlexMessageBox.Error("Commands", "ioImportFailed", filename);

                    Log.Error($"Importer3DGeometry - General Exception {ex.ToString()}");

                    yield break;
                }

                // Execution pauses here until the caller asks for the next node, so this file's
                // log group is only closed then.
                yield return importedNode;

                Log.EndTaskGroup();
            }


            if (ShowProgress)
            {
                _progress.EndProgress();
            }

            Log.EndTaskGroup();

            OperationResult = ExchangeResult.Ok;
        }

        /// <summary>
        /// Ends two log task groups, the per-file group and the outer import group, and closes the
        /// progress dialog if there is one.
        /// </summary>
        private void CancelImport(SceneNode root)
        {
            OperationResult = ExchangeResult.Cancel;

            if(root is not null)
            {
                root.Dispose();
            }

            if (_progress is not null)
            {
                _progress.EndProgress();
            }

            Log.Write("Import cancelled.");
            Log.EndTaskGroup();
            Log.EndTaskGroup();
        }

        /// <summary>
        /// Maps the stored ImportUnit setting by the cases below: 1 millimetre, 2 metre, 3
        /// centimetre, 4 inch, 5 foot, 6 yard. Any other value gives UNITS_UNDEFINED.
        /// </summary>
        private static Units GetNonCadUnit()
        {
            switch(Settings.Common.ImportUnit)
            {
                case 3:
                    return Units.UNIT_CENTIMETER;
                case 2:
                    return Units.UNIT_METER;
                case 1:
                    return Units.UNIT_MILLIMETER;
                case 4:
                    return Units.UNIT_INCH;
                case 5:
                    return Units.UNIT_FOOT;
                case 6:
                    return Units.UNIT_YARD;
                default:
                    return Units.UNITS_UNDEFINED;
            }
        }

        /// <summary>
        /// Called with the file index before each file is read, so three files report 0, 1/3 and
        /// 2/3 in progress slot 0.
        /// </summary>
        protected virtual void OnFileProgressChanged(int filesProcessed, int filesTotal, string filename)
        {
            if (ShowMainProgress)
            {
                _progress.DoProgress(filesProcessed / (float)filesTotal, IOTools.GetFile(filename), 0);
            }
        }

        /// <summary>
        /// Forwards engine progress to the _progressID slot. A cancel in the dialog is passed to
        /// the engine through e.Cancel.
        /// </summary>
        protected virtual void Import_OnModelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!ShowProgress)
                return;

            _progress.DoProgress(e.Current / (float)e.Total, e.ItemText, _progressID);
            if (_progress.IsCancelled)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A subclass can return false to import without a progress dialog. That also turns
        /// file-level progress off.
        /// </summary>
        protected virtual bool ShowProgress => true;

        protected virtual bool ShowMainProgress => ShowProgress && _showMainProgress;

        protected IProgress Progress => _progress;

        /// <summary>
        /// With no progress object there is no dialog to cancel from, so this returns false.
        /// </summary>
        protected virtual bool ShouldCancel
        {
            get
            {
                if (_progress == null)
                    return false;
                return _progress.IsCancelled;
            }
        }

        protected virtual bool ShowMinorProgress => ShowProgress;
    }
}
