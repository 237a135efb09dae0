/*
 * Exposes a nailboard capacitor occurrence's maximum voltage and capacity through the API as
 * property objects. Each getter opens access to the core occurrence for this object's ID, casts it
 * to OccNCapacitor, wraps the raw value in an API property type and ends access. Any exception
 * raised on the way, a failed cast included, is handed to ResolveAllExceptions together with the
 * not-initialized and invalid-object exception types, and what that returns is thrown.
 */
using System;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbCapacitor class
    /// </summary>
    public class OccNbCapacitor : BaseNbSpecialComponent
    {
        /// <summary>
        /// The ID goes to the base class and is the only state kept here; every property read looks
        /// the occurrence up again from it.
        /// </summary>
        internal OccNbCapacitor(string id) : base(id)
        {
        }

        /// <summary>
        /// Max voltage of capacitor.
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                VoltageProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new VoltageProperty(((OccNCapacitor)hpdObject).MaxVoltage);
                    // HpdAccessEnd is reached only after the value has been read and wrapped, so
                    // it is skipped when either step throws.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ResolveAllExceptions(e, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets capacity of occurrence..
        /// </summary>
        public CapacitanceProperty Capacity
        {
            get
            {
                CapacitanceProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new CapacitanceProperty(((OccNCapacitor)hpdObject).Capacity);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ResolveAllExceptions(e, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return retVal;
            }
        }
    }
}
