/*
 * Wraps one end node of a nailboard shield wire and navigates from it to the wire, to the owning
 * conductive shield, and to the matching end of that shield. The path runs node → first
 * OccNShieldWire parent → first OccNCableForkShield parent, and GetHpdParentShield holds that walk
 * for reuse. Each public member fetches the model node, walks the tree, and maps the result
 * through the occurrence factory. User-defined properties are not offered on this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    
    public class OccNbShieldWireEnd : BaseNbOccurrence
    {
	    internal OccNbShieldWireEnd(string id) : base(id)
	    {
	    }
	    
	    /// <summary>
	    /// Finds the shield end that matches this wire end: a start node maps to the shield's start
	    /// node, and an end node maps to the shield's end node.
	    /// </summary>
	    public OccNbShieldEnd RelatedShieldEnd
	    {
		    get
		    {
			    OccNbShieldEnd result;
			    try
			    {
				    OccNNode occNNode = base.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNNode;
				    BaseOccurrence baseOccurrence = this.GetHpdParentShield(occNNode);
				    if (baseOccurrence == null)
				    {
					    throw new ObjectInvalidException("Parent shield not found.", null);
				    }
				    IEnumerable<OccNNode> enumerable = baseOccurrence.Children.OfType<OccNNode>();
				    // The shield must have exactly two node children. One or three children throws
				    // before any matching is tried.
				    if (enumerable.Count<OccNNode>() != 2)
				    {
					    throw new ObjectInvalidException("Ends of shield wire not found.", null);
				    }
				    OccNNode occNNode2;
				    // The start-node test runs first. A node that is neither an OccNNodeStart nor
				    // an OccNNodeEnd throws an ObjectInvalidException without a message.
				    if (occNNode is OccNNodeStart)
				    {
					    occNNode2 = enumerable.OfType<OccNNodeStart>().FirstOrDefault<OccNNodeStart>();
				    }
				    else if (occNNode is OccNNodeEnd)
				    {
					    occNNode2 = enumerable.OfType<OccNNodeEnd>().FirstOrDefault<OccNNodeEnd>();
				    }
				    else
				    {
					    throw new ObjectInvalidException(null, null);
				    }
				    // The explicit cast throws if the factory returns a wrapper that is not an
				    // OccNbShieldEnd.
				    result = (OccNbShieldEnd)this._occFactory.GetApiOccurrence(occNNode2);
				    base.HpdAccessEnd(occNNode);
			    }
			    catch (Exception ex)
			    {
				    throw ExceptionResolver.ResolveAllExceptions(ex, null);
			    }
			    return result;
		    }
	    }

        public OccNbShieldWire GetWire()
        {
            OccNbShieldWire result;
            try
            {
                OccNNode occNNode = base.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNNode;
                // Takes the first OccNShieldWire parent, or null when there is none.
                OccNShieldWire hpdObject = occNNode.Parents.OfType<OccNShieldWire>().FirstOrDefault<OccNShieldWire>();
                // The as-cast yields null, rather than throwing, when the factory's wrapper is not
                // an OccNbShieldWire.
                OccNbShieldWire result2 = this._occFactory.GetApiOccurrence(hpdObject) as OccNbShieldWire;
                base.HpdAccessEnd(occNNode);
                result = result2;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
        }
        
        public OccNbShield GetShield()
        {
            OccNbShield result;
            try
            {
                OccNNode occNNode = base.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNNode;
                // Whatever GetHpdParentShield returns, including null when no shield is found,
                // goes straight to the factory, unlike RelatedShieldEnd, which checks for null
                // first.
                result = (this._occFactory.GetApiOccurrence(GetHpdParentShield(occNNode)) as OccNbShield);
                base.HpdAccessEnd(occNNode);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
        }
        
        public override IList<UserDefinedProperty> UserDefinedProperties
	    {
		    get
		    {
			    // Both accessors always throw PropertyIsNotEnabledException, as on the shield
			    // wire.
			    throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.", null), null);
		    }
		    set
		    {
			    throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.", null), null);
		    }
	    }
        
        /// <summary>
        /// Performs the two-step walk up from a node to its shield. It returns null when the node
        /// has no OccNShieldWire parent or the wire has no OccNCableForkShield parent.
        /// </summary>
        private OccNCableForkShield GetHpdParentShield(OccNNode node)
        {
            OccNCableForkShield result;
            try
            {
                OccNShieldWire occNShieldWire = node.Parents.OfType<OccNShieldWire>().FirstOrDefault<OccNShieldWire>();
                result = ((occNShieldWire != null) ? occNShieldWire.Parents.OfType<OccNCableForkShield>().FirstOrDefault<OccNCableForkShield>() : null);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex, null);
            }
            return result;
        }
    }
}
