/*
 * Lets the user choose a part and writes it into the part data block at the selected cell of the
 * active typical sheet. Run first resolves the target cell and then takes a part, either one
 * preset by the Run(PartInfo, DialogResult) overload or one chosen in the database selection
 * dialog. It then reads the existing block to see whether it holds formulas and asks, or reuses a
 * preset answer, how much to write. The whole-block path reads full part data from the server
 * behind a wait dialog. Failures are logged and shown as warnings rather than passed to the
 * caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.BusinnesLogic.PartsDataSynchronize;
using IxreVio.Excel.Interface;
using IxreVio.Resources;
using Connector;
using IxreVio.Common;
using log4net;
using System.Windows.Forms;

namespace IxreVio.BusinnesLogic.PartSelecion
{
    ///<summary>
    /// select part data and saves its number to part block.
    /// </summary>
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public class PartSelectionAction
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IQuadatoService ixreVioServer;
        private readonly IExcelApplication excelApplication;
        private readonly ITypicalSettings typicalSettings;
        private readonly IUserDecider _userDecider;
        private PartInfo _partInfo;
        private PartInfo _partInfoSelected;
        private ConfirmationOptions _confirmOptions;
        private DialogResult _dialogResponse;
        /// <summary>
        /// True by default, so the confirmation question is asked. The Run(PartInfo, DialogResult)
        /// overload clears it, and nothing sets it back, so later Run() calls on the same instance
        /// reuse _dialogResponse.
        /// </summary>
        private bool _showConfirmationOptionDialog = true;

        public PartSelectionAction(IQuadatoService ixreVioServer, IExcelApplication excelApplication, ITypicalSettings typicalSettings, IUserDecider userDecider)
        {
            this.ixreVioServer = ixreVioServer;
            this.excelApplication = excelApplication;
            this.typicalSettings = typicalSettings;
            _userDecider = userDecider;
        }

        /// <summary>
        /// Presets the part and the answer to the confirmation question, then runs the same flow. A
        /// non-null part skips the database selection, while a null one still opens it.
        /// </summary>
        public void Run(PartInfo partInfoSelected, DialogResult dialogRespone)
        {
            _dialogResponse = dialogRespone;
            _partInfoSelected = partInfoSelected;
            _showConfirmationOptionDialog = false;
            Run();
        }

        public void Run()
        {
            try
            {
                // The target cell is resolved before any selection, so an error here ends Run
                // before any dialog or server call.
                var partNumberCellsCollector = new PartNumberCellsCollector();
                var cellInformation = partNumberCellsCollector.GetSelectedCellForPartSelectionDialog(
                    new TypicalWorksheet(excelApplication.ActiveSheet, typicalSettings));

                var partDataPropertiesReader = new PartDataPropertiesReader(ixreVioServer);
                var partDataPropertiesInserter = new PartDataPropertiesInserter();
                // The selection dialog opens only when no part is preset. A part chosen in an
                // earlier call stays in the field and is reused.
                if (_partInfoSelected == null)
                {
                    _partInfo = new PartInfo(string.Empty, string.Empty);
                    _partInfoSelected = partDataPropertiesReader.SelectFromDatabase(_partInfo);
                }

                // A null selection ends Run without touching the sheet.
                if (_partInfoSelected == null)
                    return;

                // Key reads the existing block at the cell given by Value. Its HasFormula flag
                // decides which question is asked and whether No cancels.
                var partDataBlock = cellInformation.Key.ReadPartDataBlock(cellInformation.Value);

                _confirmOptions = GetChangesConfirmationOption(partDataBlock.HasFormula);
                if (_confirmOptions == ConfirmationOptions.Cancel)
                    return;

                if (_confirmOptions == ConfirmationOptions.PartNumberOnly)
                {
                    partDataPropertiesInserter.WriteProperties(_partInfoSelected, cellInformation.Key, cellInformation.Value);
                }
                else
                {
                    // The whole-block path reads complete part data from the server. The finally
                    // marks the wait dialog finished even if the read or the write throws, before
                    // the catch below shows the warning.
                    var processWaitDialog = new WaitDialog();
                    processWaitDialog.Display(Strings.PartSelectionProgressTitle);
                    try
                    {
                        var partData = partDataPropertiesReader.ReadFromDatabase(_partInfoSelected);
                        partDataPropertiesInserter.WriteProperties(partData, cellInformation.Key, cellInformation.Value);
                    }
                    finally
                    {
                        processWaitDialog.FinishedProcessing = true;
                    }
                }
            }
            catch (InvalidPartNumberCellException e)
            {
                _log.Error(MethodBase.GetCurrentMethod().Name, e);
                _userDecider.ShowWarning(e.Message);
            }
            catch (Exception e)
            {
                _log.Error(MethodBase.GetCurrentMethod().Name, e);
                _userDecider.ShowWarning(e.Message);
            }
        }

        /// <summary>
        /// Any answer other than No keeps WholePartBlock. No on a block without formulas gives
        /// PartNumberOnly, and No on a block with formulas gives Cancel, so Run returns and writes
        /// nothing.
        /// </summary>
        private ConfirmationOptions GetChangesConfirmationOption(bool partBlockHasFormula)
        {
            var result = ConfirmationOptions.WholePartBlock;

            var message = Strings.PartSelectionConfirm;
            if (partBlockHasFormula)
                message = Strings.PartSelectionFormulaConfirm;

            DialogResult dialogResult;
            if (_showConfirmationOptionDialog)
                dialogResult = _userDecider.QuestionBox(message);
            else
                dialogResult = _dialogResponse;
            if (dialogResult == DialogResult.No)
            {
                result = ConfirmationOptions.PartNumberOnly;
                if (partBlockHasFormula)
                    result = ConfirmationOptions.Cancel;
            }

            return result;
        }

        public enum ConfirmationOptions
        {
            PartNumberOnly,
            WholePartBlock,
            Cancel
        }
    }
}
