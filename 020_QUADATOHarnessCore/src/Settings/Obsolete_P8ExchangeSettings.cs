/*
 * Keeps the serialized class name "p8exsettings" known while holding no data of its own. Its
 * constructor only registers five old field names, each with a type, and the handler it creates is
 * exposed as an IVersionDeserializer.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Platform;


namespace QUADATO.Harness.Core.Settings
{
    #region old class definition
    [SerializedClass("p8exsettings")]
    public class Obsolete_P8ExchangeSettings : IWithRemovedFieldsGhost
        {
            private readonly RemovedFieldHandler _removedFieldHandler;

            #region IWithRemovedFieldsGhost - Implementierung
            public IVersionDeserializer RemovedFieldHandler { get { return _removedFieldHandler; } }
            #endregion

            public Obsolete_P8ExchangeSettings()
            {
                //old fields of P8ExchangeSettings

                _removedFieldHandler = new RemovedFieldHandler();
              
                
                // The handler is assigned above, so it already exists when these registrations
                // run.
                this.AddRemovedField("p8path", typeof(string), null, null);
                this.AddRemovedField("casesen", typeof(object), null, null);
                this.AddRemovedField("dtm", typeof(DateTime), null, null);
                this.AddRemovedField("p8wires", typeof(List<object>), null, null);
                this.AddRemovedField("p8conns", typeof(List<object>), null, null);
                

            }
        }
    #endregion
}
