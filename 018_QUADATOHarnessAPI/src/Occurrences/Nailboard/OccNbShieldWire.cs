/*
 * Wraps a nailboard shield wire for API callers and navigates the model tree around it. Through
 * its model object, it reaches up to the parent conductive shield and down to its connected pins.
 * The factory maps each model object back to its API wrapper. User-defined properties are not
 * offered on this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    
    public class OccNbShieldWire : BaseNbOccurrence
    {
	    internal OccNbShieldWire(string id) : base(id)
	    {
	    }
	    
	    /// <summary>
	    /// Looks up the wire's first parent that is an OccNCableForkShield and returns its API
	    /// wrapper. The explicit cast throws if the factory returns a different wrapper type.
	    /// </summary>
	    public OccNbShield ConductiveShield
	    {
		    get
		    {
			    OccNbShield result;
			    try
			    {
				    OccNShieldWire occNShieldWire = base.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNShieldWire;
				    OccNCableForkShield occNCableForkShield = occNShieldWire.Parents.OfType<OccNCableForkShield>().FirstOrDefault<OccNCableForkShield>();
				    if (occNCableForkShield == null)
				    {
					    // With no such parent, the lookup fails rather than returning null.
					    throw new ObjectInvalidException("Parent conductive shield not found.", null);
				    }
				    result = (OccNbShield)this._occFactory.GetApiOccurrence(occNCableForkShield);
				    base.HpdAccessEnd(occNShieldWire);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return result;
		    }
	    }
	    
	    public override IList<UserDefinedProperty> UserDefinedProperties
	    {
		    get
		    {
			    // Both accessors always throw PropertyIsNotEnabledException, so user-defined
			    // properties are neither readable nor writable on shield wires.
			    throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.", null), null);
		    }
		    set
		    {
			    throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.", null), null);
		    }
	    }

        public IEnumerable<OccNbPin> GetConnectedPins()
        {
            IEnumerable<OccNbPin> result;
            try
            {
                OccNShieldWire occNShieldWire = base.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNShieldWire;
                // This query is lazy. Children is read and the factory runs only when the caller
                // enumerates the result, which happens after HpdAccessEnd and outside this try
                // block.
                IEnumerable<OccNbPin> enumerable = from p in occNShieldWire.Children.OfType<OccNPin>()
                    select this._occFactory.GetApiOccurrence(p) as OccNbPin;
                base.HpdAccessEnd(occNShieldWire);
                result = enumerable;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
        }
    }
}
