/*
 * Wait dialog contract that displays an info text and holds a settable finished-processing flag.
 */
namespace IxreVio.BusinnesLogic
{
    public interface IWaitDialogWithInfo
    {
        void Display(string info);
        bool FinishedProcessing { get; set; }
    }
}
