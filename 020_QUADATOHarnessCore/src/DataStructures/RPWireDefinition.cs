/*
 * Wire definition holding a core size, an outer diameter and a colour, with conversion to and from
 * the RPWireInput record. FromInput starts from the field defaults and overwrites only the values
 * the input carries, while ToInput always fills every field.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Drawing;

namespace QUADATO.Harness.Core.DataStructures
{
   /// <summary>
   /// Wire Definition class
   /// </summary>
   [Serializable, SerializedClass("rpwdef")]
   public class RPWireDefinition : RPEntityBase
   {
      #region Properties
      /// <summary>
      /// Length property with default value 5e-7 and unit NONE; FromInput and ToInput read and
      /// write its ValueHolder.NumVal directly.
      /// </summary>
      [Serialized("cs")]
      public Property CoreSize = new Property(new PropDef(QUADATO.Harness.Common.UNIT_CLASS.LENGTH, String.Empty, QUADATO.Harness.Common.PROP_TYPE.DIN), new ValueHolder(5e-7, QUADATO.Harness.Common.UNIT.NONE));

      [Serialized("od")]
      public Property OuterDiameter = new Property(new PropDef(QUADATO.Harness.Common.UNIT_CLASS.LENGTH, String.Empty, QUADATO.Harness.Common.PROP_TYPE.DIN), new ValueHolder(0.001, QUADATO.Harness.Common.UNIT.NONE));

      [Serialized("col")]
      public FlexColor Color = FlexColor.DarkBlue;
      #endregion
      #region Implementation

      public override object Clone()
      {
         // Both properties go through their own Clone rather than being shared by reference, while
         // Color, ID and ShowBeforePlace are assigned directly.
         return new RPWireDefinition
         {
            Color = Color,
            ID = ID,
            ShowBeforePlace = ShowBeforePlace,
            CoreSize = CoreSize.Clone(),
            OuterDiameter = OuterDiameter.Clone()
         };
      }

      #region Serialization

      public static RPWireDefinition FromInput(RPWireInput inp)
      {
         var rpWireDef = new RPWireDefinition();

         // The ID is taken only when a GuidVer is present and valid; otherwise the new definition
         // keeps its default ID.
         if (inp.GuidVer != null && inp.GuidVer.IsValid())
         {
            rpWireDef.ID = inp.GuidVer.ToGuidVer();
         }

         if (inp.ShowBeforePlace.HasValue)
         {
            rpWireDef.ShowBeforePlace = inp.ShowBeforePlace.Value;
         }

         if (inp.Color.HasValue)
         {
            rpWireDef.Color = new FlexColor(inp.Color.Value);
         }

         if (inp.CoreSize.HasValue)
         {
            rpWireDef.CoreSize.ValueHolder.NumVal = inp.CoreSize.Value;
         }

         if (inp.OuterDiameter.HasValue)
         {
            rpWireDef.OuterDiameter.ValueHolder.NumVal = inp.OuterDiameter.Value;
         }

         return rpWireDef;
      }

      public RapidTypeInput ToInput()
      {
         // Numeric values are cast to nullable float, and Color is converted to
         // System.Drawing.Color through an explicit cast from FlexColor.
         return new RPWireInput
         {
            Color = (System.Drawing.Color)Color,
            GuidVer = new LibraryPartInput(ID),
            ShowBeforePlace = ShowBeforePlace,
            CoreSize = (float?)CoreSize.ValueHolder.NumVal,
            OuterDiameter = (float?)OuterDiameter.ValueHolder.NumVal
         };
      }

      #endregion

      #endregion
   }
}
