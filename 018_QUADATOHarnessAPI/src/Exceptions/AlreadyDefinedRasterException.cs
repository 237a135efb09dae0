using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during setting of a raster when a raster is already defined in a drawing or page.
    /// Methods, that throws this exception are:
    /// </summary>
    /// <seealso cref="Cable.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Connector.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Bundle.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Branchpoint.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Wire.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="WireTerminal.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Plug.SetRaster(DataStructures.Raster)"/>
    /// <seealso cref="Seal.SetRaster(DataStructures.Raster)"/>
    public class AlreadyDefinedRasterException : HpdApiException
    {
        /// <summary>
        /// Default message for the optional parameter, so callers that pass no text still get a
        /// message saying a drawing holds at most one raster.
        /// </summary>
        private const string ExceptionMessage = "Raster with positions is already defined in this drawing. Each drawing can contain just one raster.";

        /// <summary>
        /// Constructor is internal so only this library raises it. The (message, innerException)
        /// signature lets the exception resolver rebuild it by reflection.
        /// </summary>
        internal AlreadyDefinedRasterException(string message = ExceptionMessage,
            Exception innerException = null) :
            base(message, innerException)
        {
        }
    }
}
