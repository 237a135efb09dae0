namespace QUADATO.Harness.API.Plugins.Enums
{
    /// <summary>
    /// Identifies the module that called the API
    /// </summary>
    public enum ApiCaller
    {
        /// <summary>
        /// Harness proD.
        /// </summary>
        HarnessProD,

        /// <summary>
        /// External application.
        /// </summary>
        ExternalApplication
    }
}
