/*
 * Declares the application-wide settings: personal and Quadato data/document folders, mouse zoom
 * direction, category tree levels, maximum image width, default component sizes and identity.
 * Implementations must also support cloning. Most entries can be read and set, but the project
 * separators and the UI testing flag can only be read.
 */
namespace QUADATO.Harness.Core.Settings.Interfaces
{
    using QUADATO.Harness.Core.DataStructures;
    using QUADATO.Harness.Core.Library;
    using QUADATO.Harness.Core.Platform;
    using QUADATO.Harness.Core.Props;

    using System;
    using System.Reflection;

    [Obfuscation]
    public interface IGlobalSettings : ICloneable
    {
        string PersonalDir { get; set; }

        bool InvertMouseZoom { get; set; }

        string WidthHandleName { get; set; }

        CategoryViewSettings CategoryTreeLevels { get; set; }

        int MaxImageWidth { get; set; }

        /// <summary>
        /// Read-only, so callers can read the separator object but cannot assign a different one
        /// through this interface.
        /// </summary>
        P8Separators P8ProjectSeparators { get; }

        string Path_QuadatoData { get; set; }

        string Path_QuadatoDocuments { get; set; }

        /// <summary>
        /// The five Defaults_ entries each hold a ValueHolder, one for each component kind.
        /// </summary>
        ValueHolder Defaults_CapacitorSize { get; set; }

        ValueHolder Defaults_FuseSize { get; set; }

        ValueHolder Defaults_LightSize { get; set; }

        ValueHolder Defaults_ResistorSize { get; set; }

        ValueHolder Defaults_SpliceSize { get; set; }

        IdentitySettings Identity { get; set; }

		/// <summary>
		/// Is the UI Testing Mode active
		/// </summary>
		bool UITest { get; }

		void Save();
        void Reset();
    }
}
