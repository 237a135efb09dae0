/*
 * Exposes a nailboard fuse occurrence's response time and rated current as API property objects.
 * Both getters follow one pattern: open access to the core occurrence for this object's ID, cast
 * it to OccNFuse, wrap the raw value, then end access. Exceptions thrown anywhere in that
 * sequence, a failed cast included, are passed to ResolveAllExceptions with the not-initialized
 * and invalid-object types, and its result is thrown.
 */
using System;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbFuse class,
    /// </summary>
    public class OccNbFuse : BaseNbSpecialComponent
    {
        internal OccNbFuse(string id) : base(id)
        {
        }

        /// <summary>
        /// Time to respond of fuse.
        /// </summary>
        public TimeProperty TimeToRespond
        {
            get
            {
                TimeProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new TimeProperty(((OccNFuse)hpdObject).TimeToRespond);
                    // A new TimeProperty is built on every read, so two reads give two separate
                    // objects.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    // Callers never see the raw exception here; they receive whatever
                    // ResolveAllExceptions builds from it and the two listed types.
                    throw ResolveAllExceptions(e, typeof(Exceptions.HpdApiNotInitializedException), typeof(Exceptions.ObjectInvalidException));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets max current in occurrence.
        /// </summary>
        public CurrentProperty RatedCurrent
        {
            get
            {
                CurrentProperty retVal;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new CurrentProperty(((OccNFuse)hpdObject).RatedCurrent);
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
