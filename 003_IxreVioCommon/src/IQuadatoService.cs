/*
 * Groups contracts for working with installed Quadato applications: describing and finding
 * installations, checking bitness, and holding the bin directory setting. They also cover driving
 * an extensible application process with add-ins, reporting generation progress, checking
 * filtering-scheme support and supplying process parameters. IExtensibleApplication adds add-in
 * loading, the main window handle, the product code and a VBA check on top of IApplication.
 * IProcess exposes such an application alongside Start.
 */
namespace IxreVio.Common
{
    using System;
    using Connector;

    public interface IQuadatoApplication
    {
        string Name { get; }
        string Version { get; }
        string Bitnesse { get; }
        string BinDirectory { get; }
        string DisplayedName { get; }
        string InstallationLanguage { get; }
    }

    public interface IQuadatoSettings
    {
        string PieightBinDirectory { get; set; }
    }

    public interface IExtensibleApplication : IApplication
    {
        System.Collections.Generic.IList<IApplicationAddin> Addins { get; }
        IntPtr MainWindowHandle { get; }
        bool LoadAddin(IApplicationAddin addin);       
        string ProductCode { get; }
        bool VbaIsInstalled();
    }

    public interface IGenerationProgress
    {
        void Worked();
        void SetTaskName(string name);
    }

    public interface IInstalledQuadatoApplications
    {
        System.Collections.Generic.IList<IQuadatoApplication> GetInstalledApplications();
        bool Is64BitVersion(string quadatoPath);
    }

    public interface IProPanelFilteringSchemePlatformSupport
    {
        bool AreSchemesSupportedForCurrentQuadatoVersion();
    }

    public interface IProcess
    {
        void Start();
        IExtensibleApplication Application { get; }
    }

    public interface IProcessParameter
    {
        string Value { get; }
        string ToString();
    }
}
