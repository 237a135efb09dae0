/*
 * Represents a shield wire inside a cable drawing as a wire occurrence whose library identity and
 * selection transfer come from the shield it belongs to. Both constructors set the occurrence type
 * to the shield-wire kind. The LibID getter prefers the LibID of the shield that
 * CableDrawingUtilities finds. Selecting the wire hands the selection on to its OccCShield parent.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
   [SerializedClass("occccabshwire")]
   public class OccCCableShieldWire : OccCCableWireBase, IUVPNBWireOccurrence, IUVPNBWireBaseWithProperty, IUVPNBLibOccurrence,
      IUVPNBOccurrence, IUVPOccurrence, IUVPLibProperties, IUVPPlatformIdentifiable
   {
      public OccCCableShieldWire() : base()
      {
         InitializeFields();
      }

      public OccCCableShieldWire(FlexCableDrawing organizer) : base(organizer)
      {
         InitializeFields();
      }

      private void InitializeFields()
      {
         // Both constructors call this, so the type is set whichever one builds the object.
         _type = OCC_TYPE.cSHIELDWIRE;
      }

      public override OCC_TYPE TreeViewType { get { return Type; } }
      
      public override bool TransferSelection { get { return true; } }

      public override string LibID
      {
         get
         {
            // Reads come from the owning shield when one is found, but the setter writes only the
            // wire's own base value, so a value set here is returned only while no shield is
            // found.
            var shield = CableDrawingUtilities.ShieldWireGetShield(this);

            if (shield != null)
               return shield.LibID;

            return base.LibID;
         }
         set
         {
            base.LibID = value;
         }
      }
      

      public override List<BaseOccurrence> GetTransferSelectionTo()
      {
         // Only OccCShield parents count; when none is found the result is an empty list rather
         // than null.
         var shield = Parents.OfType<OccCShield>().SingleOrDefaultSafe();

         if (shield != null)
            return new List<BaseOccurrence> { shield };

         return new List<BaseOccurrence>();
      }
      
   }
}
