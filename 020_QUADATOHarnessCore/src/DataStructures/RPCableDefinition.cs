/*
 * Holds the settings of a round multi-wire cable and converts them to and from an RPCableInput.
 * The settings are diameter, wire count, wire core size, wire outer diameter, two colors and a
 * wire name prefix, plus the inherited ID and ShowBeforePlace flag. FromInput starts from a
 * default instance and overlays only the fields the input supplies. ToInput writes every setting
 * back into an input, casting the numbers to float or int.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.DataStructures
{
   [System.Serializable, SerializedClassAttribute("rcabwdef")]
   public class RPCableDefinition : RPEntityBase
   {
      /// <summary>
      /// The new object's base constructor generates a fresh ID, which the initializer then
      /// overwrites, so the clone keeps this instance's ID. Each Property goes through its own
      /// Clone call instead of being assigned directly.
      /// </summary>
      public override object Clone()
      {
         return new RPCableDefinition
                {
                    WireNamePrefix = WireNamePrefix,
                    CableDiameter = CableDiameter.Clone(),
                    WireCount = WireCount.Clone(),
                    WireCoreSize = WireCoreSize.Clone(),
                    WireOuterDiameter = WireOuterDiameter.Clone(),
                    CableColor = CableColor,
                    WireColor = WireColor,
                    ID = ID,
                    ShowBeforePlace = ShowBeforePlace
                };
      }

      /// <summary>
      /// Null input fields keep a new instance's defaults. For example, an input holding only
      /// WireCount = 4 gives a 4-wire cable with default sizes, colors and prefix, and a newly
      /// generated ID.
      /// </summary>
      public static RPCableDefinition FromInput(RPCableInput inp)
      {
         var res = new RPCableDefinition();
         // A missing or invalid GuidVer does not fail; the generated ID stays.
         if ((inp.GuidVer != null) && inp.GuidVer.IsValid())
         {
            res.ID = inp.GuidVer.ToGuidVer();
         }
         if (inp.ShowBeforePlace.HasValue)
         {
            res.ShowBeforePlace = inp.ShowBeforePlace.Value;
         }
         if (inp.CableColor.HasValue)
         {
            res.CableColor = new FlexColor(inp.CableColor.Value);
         }
         if (inp.WireColor.HasValue)
         {
            res.WireColor = new FlexColor(inp.WireColor.Value);
         }
         if (inp.WireNamePrefix != null)
         {
            res.WireNamePrefix = inp.WireNamePrefix;
         }
         if (inp.WireCoreSize.HasValue)
         {
            // Only NumVal is replaced, so the PropDef and unit from the field initializer are
            // kept.
            res.WireCoreSize.ValueHolder.NumVal = inp.WireCoreSize.Value;
         }
         if (inp.WireOuterDiameter.HasValue)
         {
            res.WireOuterDiameter.ValueHolder.NumVal = inp.WireOuterDiameter.Value;
         }
         if (inp.WireCount.HasValue)
         {
            res.WireCount.ValueHolder.NumVal = inp.WireCount.Value;
         }
         if (inp.CableDiameter.HasValue)
         {
            res.CableDiameter.ValueHolder.NumVal = inp.CableDiameter.Value;
         }
         return res;
      }


      /// <summary>
      /// The casts truncate: a WireCount NumVal of 2.9 becomes 2, and doubles lose precision as
      /// floats. FromInput(ToInput()) therefore may not give back exactly the same numbers.
      /// </summary>
      public RapidTypeInput ToInput()
      {
         return new RPCableInput
                {
                    WireNamePrefix = WireNamePrefix,
                    CableDiameter = (float)CableDiameter.ValueHolder.NumVal,
                    WireCount = (int)WireCount.ValueHolder.NumVal,
                    WireCoreSize = (float)WireCoreSize.ValueHolder.NumVal,
                    WireOuterDiameter = (float)WireOuterDiameter.ValueHolder.NumVal,
                    CableColor = CableColor,
                    WireColor = WireColor,
                    GuidVer = new LibraryPartInput(ID),
                    ShowBeforePlace = ShowBeforePlace
                };
      }

      [SerializedAttribute("siz")]
      public Property CableDiameter = new Property(
          new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(0.005, UNIT.MILLIMETER));

      [SerializedAttribute("wc")]
      public Property WireCount = new Property(
          new PropDef(UNIT_CLASS.COUNT, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(2));

      [SerializedAttribute("cs")]
      public Property WireCoreSize = new Property(
          new PropDef(UNIT_CLASS.AREA, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(0.0000005, UNIT.MILLIMETER));

      [SerializedAttribute("od")]
      public Property WireOuterDiameter = new Property(
          new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(0.001, UNIT.MILLIMETER));


      [SerializedAttribute("col")]
      public FlexColor CableColor = FlexColor.LightBlue;

      [SerializedAttribute("colw")]
      public FlexColor WireColor = FlexColor.DarkBlue;

      /// <summary>
      /// The LRS singleton's indexer is called with "WirePrefix" and "Wire" each time an instance
      /// is created.
      /// </summary>
      [SerializedAttribute("wn")]
      public string WireNamePrefix = Singleton<LRS>.Instance["WirePrefix", "Wire"];
   }
}
