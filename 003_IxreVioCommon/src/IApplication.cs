/*
 * Contract for an application process that can be shown, restored to normal, released and told to
 * start the IxreVio service.
 */
namespace IxreVio.Common
{
    public interface IApplication
    {
        uint ProcessId { get; }

        bool Visible { get; set; }

        void SetWindowStateToNormal();             

        void Release();

        void StartIxreVioService();      
    }
}
