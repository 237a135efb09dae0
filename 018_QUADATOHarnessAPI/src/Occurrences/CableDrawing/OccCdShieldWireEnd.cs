namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
   using System;
   using System.Linq;

   using QUADATO.Harness.API.ApiProperties;
   using QUADATO.Harness.API.Common.Enums;
   using QUADATO.Harness.API.Exceptions;
   using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

   /// <summary>
   /// OccCdShieldWireEnd class represents end of shield wire in cable drawing.
   /// </summary>
   public class OccCdShieldWireEnd : BaseCdOccurrence
   {
      #region Constructors
      internal OccCdShieldWireEnd(string id)
         : base(id)
      {
      }
      #endregion
      #region Public Properties
      /// <summary>
      /// Gets the related shield end to this shield wire end.
      /// </summary>
      /// <value>
      /// The shield end.
      /// </value>
      public OccCdShieldEnd RelatedShieldEnd
      {
         get
         {
            OccCdShieldEnd occ;
            try
            {
               // A shield wire end is backed by a node; the cast yields null if the occurrence is
               // another kind.
               var hpdNode = HpdAccessBegin(ApiDataReaderRequest.Common) as OccCNode;
               var parentShield = this.GetHpdParentShield(hpdNode);

               if (parentShield == null)
                  throw new ObjectInvalidException("Parent shield not found.");

               var nodes = parentShield.Children.OfType<OccCNode>();

               // A shield wire must have exactly two nodes, its start and its end; any other count
               // is treated as invalid.
               if (nodes.Count() != 2)
                  throw new ObjectInvalidException("Ends of shield wire not found.");

               // The related end is the node of the same kind under the parent shield: a start
               // node maps to the shield's start node, an end node to its end node.
               var relatedEnd = hpdNode switch
               {
                  OccCNodeStart _ => nodes.OfType<OccCNodeStart>().FirstOrDefault(),
                  OccCNodeEnd _ => (OccCNode)nodes.OfType<OccCNodeEnd>().FirstOrDefault(),
                  _ => throw new ObjectInvalidException(null)
               };

               // The cast throws if the factory returns something other than a shield end.
               occ = (OccCdShieldEnd)this._occFactory.GetApiOccurrence(relatedEnd);

               HpdAccessEnd(hpdNode);
            }
            catch (Exception ex)
            {
               throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return occ;
         }
      }

      /// <summary>
      /// Gets or sets the user-defined properties.
      /// </summary>
      /// <value>
      /// The user-defined properties.
      /// </value>
      public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
      {
         get
         {
            // Both accessors always throw, so this type never exposes or accepts user-defined
            // properties.
            throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment."));
         }
         set
         {
            throw ExceptionResolver.ResolveAllExceptions(new PropertyIsNotEnabledException("Property is not enabled for editing at this moment."));
         }
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// Gets the 'parent' shield wire to this end.
      /// Shield wire which contains shield from which was this object 'asked for'.
      /// </summary>
      /// <returns></returns>
      public OccCdShieldWire GetWire()
      {
         OccCdShieldWire wire;

         try
         {
            var hpdNode = HpdAccessBegin(ApiDataReaderRequest.Common) as OccCNode;
            // Only the first shield wire parent is used; if there is none, the factory is called
            // with null.
            var shieldWire = hpdNode.Parents.OfType<OccCCableShieldWire>().FirstOrDefault();
            wire = this._occFactory.GetApiOccurrence(shieldWire) as OccCdShieldWire;
            HpdAccessEnd(hpdNode);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }

         return wire;
      }

      /// <summary>
      /// Gets the parent shield to this end.
      /// Shield from which was this object 'asked for'.
      /// </summary>
      /// <returns></returns>
      public OccCdShield GetShield()
      {
         OccCdShield shield;

         try
         {
            var hpdNode = HpdAccessBegin(ApiDataReaderRequest.Common) as OccCNode;
            // The result is null when the factory's object is not an OccCdShield.
            shield = this._occFactory.GetApiOccurrence(this.GetHpdParentShield(hpdNode)) as OccCdShield;
            HpdAccessEnd(hpdNode);
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }

         return shield;
      }
      #endregion
      #region Private Methods
      private OccCShield GetHpdParentShield(OccCNode node)
      {
         try
         {
            // The shield is found two levels up: node to shield wire to shield. Either step may
            // yield null.
            var wire = node.Parents.OfType<OccCCableShieldWire>().FirstOrDefault();
            return wire?.Parents.OfType<OccCShield>().FirstOrDefault();
         }
         catch (Exception ex)
         {
            throw ExceptionResolver.ResolveAllExceptions(ex);
         }
      }
      #endregion
   }
}
