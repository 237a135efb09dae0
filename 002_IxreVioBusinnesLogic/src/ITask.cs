/*
 * Contract for a task run one step at a time, with a step count, a finished flag and an event
 * raised through the DescriptionChanged delegate.
 */
namespace IxreVio.BusinnesLogic
{
    public delegate void DescriptionChanged(object sender, DescriptionChangedArgs args);

    public interface ITask
    {
        int CountOfSteps { get; }
        bool Finished { get; }
        void PerformStep();
        string Description { get; set; }
        string CurrentStepDescription { get; }
        event DescriptionChanged OnDescriptionChanged;
    }
}
