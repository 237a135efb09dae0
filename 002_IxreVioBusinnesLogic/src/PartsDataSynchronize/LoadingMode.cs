/*
 * Three scopes for parts data loading: the selection only, the whole typical or the whole
 * workbook.
 */
namespace IxreVio.BusinnesLogic.PartsDataSynchronize
{
    public enum LoadingMode
    {
        SelectedOnly,
        WholeTypical,
        WholeWorkbook
    }
}
