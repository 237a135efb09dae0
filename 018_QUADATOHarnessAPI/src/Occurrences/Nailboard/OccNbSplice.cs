/*
 * Exposes a nailboard splice occurrence and its splice type through the API, meeting the I2DSplice
 * interface.
 */
using System;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.LibEntities.Entities;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbSplice class
    /// </summary>
    public class OccNbSplice : BaseNbSpecialComponent, I2DSplice
    {

        internal OccNbSplice(string id) : base(id)
        {
        }
        /// <summary>
        /// Type of the splice.
        /// </summary>
        public ApiSpliceType SpliceType
        {
            get
            {
                ApiSpliceType retVal;
                try
                {
                    ProjectCore.Occurrences.BaseOccurrence hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value comes from the library entity behind the occurrence, not the
                    // occurrence itself: GetLibEntity is cast with 'as' to Splice, and its stored
                    // number is converted to int and then to ApiSpliceType. If the entity is not a
                    // Splice, 'as' yields null, the member access throws, and that error is
                    // resolved in the catch.
                    retVal = (ApiSpliceType)(int)(hpdObject.GetLibEntity() as Splice).SpliceType.ValueHolder.NumVal;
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
