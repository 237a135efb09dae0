using System;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Represents a <see cref="Connector"/> library object.
    /// <br/>This class does not define derived properties. Please refer to <see cref="BaseLibConnectableObject" /> for more information.
    /// </summary>
    /// <seealso cref="BaseLibConnectableObject" />
    public class LibConnector : BaseLibConnectableObject
    {
        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibConnector"/> class.
        /// </summary>
        /// <param name="connector">The connector.</param>
        internal LibConnector(Core.LibEntities.Entities.Connector connector) : base(connector)
        {

        }

        //---------------------------------------------------------------------
        private Core.LibEntities.Entities.Connector CreateLibEntity()
        {
            // The part is looked up in the active library provider by the GUID and version pair of
            // this part, and the result is cast to a Connector.
            var connector = (Core.LibEntities.Entities.Connector)GetActiveLibraryProvider().GetPart(new GUIDVer(GuidVer.GUID, GuidVer.Version)).ToLibEntity();
            // The argument true is passed to Load so that the connector's details are filled in
            // before use.
            connector.Load(true);
            return connector;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="LibConnector"/> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal LibConnector(GenericPart part) : base(part)
        {

        }
    }
}
