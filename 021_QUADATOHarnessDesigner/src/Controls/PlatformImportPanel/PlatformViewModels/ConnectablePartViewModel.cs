/*
 * Row view model for a function line in the import grid; it adds only the two constructors to its
 * base.
 */
using QUADATO.Harness.PlatformCore.DataModels;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public class ConnectablePartViewModel : FunctionViewModelBase
    {
        public ConnectablePartViewModel()
        {
            
        }

        public ConnectablePartViewModel(FunctionLine dataModel) : base(dataModel)
        {
        }
    }
}
