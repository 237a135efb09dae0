/*
 * Base for function-line rows; it takes the original part number from the FunctionLine.
 */
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class FunctionViewModelBase : ObjectViewModelBase
    {
        #region Constructors

        protected FunctionViewModelBase()
        {
        }

        protected FunctionViewModelBase(BaseLine dataModel) : base(dataModel)
        {
        }

        #endregion

        #region Private Properties
        
        private FunctionLine FunctionModel => DataModel as FunctionLine;

        #endregion

        #region Public Properties

        /// <summary>
        /// Requires DataModel to be a FunctionLine; otherwise FunctionModel is null and reading
        /// this property throws a NullReferenceException.
        /// </summary>
        public override string OriginalPartNumber => FunctionModel.PartNumber;

        #endregion
    }
}
