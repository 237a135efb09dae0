// The graphical editor's exporter of pages (DXF/DWG and other graphic formats), as the export
// service sees it: the status it ends an export with.
internal static class IXGedGraphicExporter
{
    internal enum EStatus
    {
        eStatusOk,
        eStatusError,
        eStatusInvalidParam,
        eStatusNullPointer,
        eStatusComError,
        eStatusBufferOverflow,
        eStatusNotImplemented,
        eStatusDataMissing,
        eStatusIllegalObject,
        eStatusAbortion,
        eStatusNotFound,
        eStatusWrongDLLVersion,
        eStatusAccessDenied,
        eStatusNotSupported,
        eStatusCOMException,
        eStatusFileWriteError,
        eStatusFileReadError,
        eStatusFileOpenError,
        eStatusServiceNotAvailable,
        eStatusLicenseExceeded,
        eStatusLicenseGeneral,
        eStatusCancel,
        eStatusMemoryOverflow
    }
}
