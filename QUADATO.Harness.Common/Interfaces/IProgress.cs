namespace QUADATO.Harness.Common.Interfaces
{
    /// <summary>
    /// A progress display: begun with a caption, advanced with a fraction (0..1) and a text, ended.
    /// Several progress bars can share it: AddProgress gives the id that DoProgress names.
    /// </summary>
    public interface IProgress
    {
        void BeginProgress(string caption, bool isCancelEnabled = false);

        void DoProgress(float value, string text, int progressId = 0);

        void EndProgress();

        int AddProgress();

        float GetProgress();

        void SetCancelable(bool cancelable);

        bool IsCancelled { get; }
    }
}
