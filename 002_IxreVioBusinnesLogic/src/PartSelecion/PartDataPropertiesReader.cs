/*
 * Thin wrapper over IQuadatoService for part lookup: SelectFromDatabase returns whatever the part
 * selection dialog yields, and ReadFromDatabase fetches part data and discards the service's
 * message.
 */
using Connector;

namespace IxreVio.BusinnesLogic.PartSelecion
{
    public class PartDataPropertiesReader
    {
        private readonly IQuadatoService _ixreVioServer;

        public PartDataPropertiesReader(IQuadatoService ixreVioServer)
        {
            _ixreVioServer = ixreVioServer;
        }

        public PartInfo SelectFromDatabase(PartInfo partInfo)
        {
            return _ixreVioServer.ShowPartSelectionDialog(partInfo);
        }
        public PartData ReadFromDatabase(PartInfo partInfo)
        {
            string message = string.Empty;
            return _ixreVioServer.GetPartDataFromDatabase(partInfo, out message);
        }
    }
}
