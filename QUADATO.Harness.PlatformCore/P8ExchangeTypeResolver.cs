// Which exchange file kind a path is (021 P8ImportProjectSelection,
// PlatformProjectLoader): the platform's project files (.elk, .ell) or the exchange package (.hpdex).
using System;
using System.IO;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.PlatformCore
{
    public static class P8ExchangeTypeResolver
    {
        public static P8ExchangeFileType GetType(string path)
        {
            string extension = Path.GetExtension(path ?? string.Empty).TrimStart('.');
            if (extension.Equals("elk", StringComparison.OrdinalIgnoreCase) || extension.Equals("ell", StringComparison.OrdinalIgnoreCase))
                return P8ExchangeFileType.ELK_ELL;
            if (extension.Equals(Pxf.PXFExportImport.PackageExtension, StringComparison.OrdinalIgnoreCase))
                return P8ExchangeFileType.ELE_HPDEX;
            return P8ExchangeFileType.Undefined;
        }
    }
}
