/*
 * Exposes a nailboard resistor occurrence's resistance and power dissipation as API property
 * objects. Each getter opens access to the core occurrence for this object's ID, casts it to
 * OccNResistor, wraps the raw value and ends access. Exceptions from any of those steps, a failed
 * cast included, are passed to ResolveAllExceptions with the not-initialized and invalid-object
 * types, and the result is thrown.
 */
using System;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbResistor class
    /// </summary>
    public class OccNbResistor : BaseNbSpecialComponent
    {
        internal OccNbResistor(string id) : base(id)
        {
        }

        /// <summary>
        /// Resistance of resistor.
        /// </summary>
        public ResistanceProperty Resistance
        {
            get
            {
                ResistanceProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new ResistanceProperty(((OccNResistor)hpdObject).Resistance);
                    // A new ResistanceProperty is created per read; HpdAccessEnd is not reached
                    // when the cast or read throws.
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
        /// Power dissipation of resistor.
        /// </summary>
        public PowerProperty PowerDissipation
        {
            get
            {
                PowerProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new PowerProperty(((OccNResistor)hpdObject).PowerDissipation);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Only the two listed exception types are named to ResolveAllExceptions; every
                    // other error also passes through it before reaching the caller.
                    throw ResolveAllExceptions(e, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return retVal;
            }
        }
    }
}
