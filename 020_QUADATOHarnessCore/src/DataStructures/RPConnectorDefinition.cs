/*
 * Holds the settings of a connector: shape, flat flag, body and pin sizes, body and pin colors,
 * pin count and pin name prefix, plus the inherited ID and ShowBeforePlace flag. It converts these
 * to and from an RPConnectorInput in the same way as the cable definition. Static helpers build
 * the size and count properties used by the field initializers. Two more helpers derive pin
 * geometry from a pin size.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using System.Drawing;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.DataStructures
{
    [System.Serializable, SerializedClassAttribute("rpcdef")]
    public class RPConnectorDefinition : RPEntityBase
   {
      [SerializedAttribute("sh")]
      public RPConnectorShape Shape = RPConnectorShape.Cylinder;

      [SerializedAttribute("siz")]
      public Property Size = GetSizeProperty(0.01);

      [SerializedAttribute("col")]
      public FlexColor Color = FlexColor.DarkBlue;

      [SerializedAttribute("colp")]
      public FlexColor ColorPin = FlexColor.LightBlue;

      [SerializedAttribute("sizp")]
      public Property SizePin = GetPinSizeProperty(0.005);

      [SerializedAttribute("flat")]
      public bool Flat;

      [SerializedAttribute("pc")]
      public Property PinCount = GetPinCountProperty(2);

      /// <summary>
      /// The LRS singleton's indexer is called with "PinPrefix" and "Pin" each time an instance is
      /// created.
      /// </summary>
      [SerializedAttribute("pn")]
      public string PinNamePrefix = Singleton<LRS>.Instance["PinPrefix", "Pin"];

      /// <summary>
      /// The initializer replaces the freshly generated ID with this one, so the copy keeps the
      /// same identity. Size, SizePin and PinCount are cloned; the other fields are assigned
      /// directly.
      /// </summary>
      public override object Clone()
      {
         return new RPConnectorDefinition
                {
                    PinNamePrefix = PinNamePrefix,
                    Color = Color,
                    ID = ID,
                    ShowBeforePlace = ShowBeforePlace,
                    Shape = Shape,
                    Flat = Flat,
                    Size = Size.Clone(),
                    ColorPin = ColorPin,
                    SizePin = SizePin.Clone(),
                    PinCount = PinCount.Clone()
                };
      }

      /// <summary>
      /// Each nullable input field overrides its default only when it has a value, and the checks
      /// are independent of each other. For example, an input with only PinCount = 6 gives a 6-pin
      /// cylinder connector with a 0.01 body and a 0.005 pin size.
      /// </summary>
      public static RPConnectorDefinition FromInput(RPConnectorInput inp)
      {
         var res = new RPConnectorDefinition();
         if (inp.Flat.HasValue)
         {
            res.Flat = inp.Flat.Value;
         }
         if (inp.Color.HasValue)
         {
            res.Color = new FlexColor(inp.Color.Value);
         }
         if (inp.ColorPin.HasValue)
         {
            res.ColorPin = new FlexColor(inp.ColorPin.Value);
         }

         // Without a valid GuidVer, the ID generated by the base constructor is kept.
         if ((inp.GuidVer != null) && inp.GuidVer.IsValid())
         {
            res.ID = inp.GuidVer.ToGuidVer();
         }

         if (inp.Shape.HasValue)
         {
            res.Shape = inp.Shape.Value;
         }
         if (inp.ShowBeforePlace.HasValue)
         {
            res.ShowBeforePlace = inp.ShowBeforePlace.Value;
         }
         if (inp.PinNamePrefix != null)
         {
            res.PinNamePrefix = inp.PinNamePrefix;
         }
         if (inp.Size.HasValue)
         {
            // Only the number changes; the PropDef and UNIT.MILLIMETER from GetSizeProperty stay.
            res.Size.ValueHolder.NumVal = inp.Size.Value;
         }
         if (inp.SizePin.HasValue)
         {
            res.SizePin.ValueHolder.NumVal = inp.SizePin.Value;
         }
         if (inp.PinCount.HasValue)
         {
            res.PinCount.ValueHolder.NumVal = inp.PinCount.Value;
         }
         return res;
      }

      /// <summary>
      /// PinCount is cast from a double NumVal to int, which truncates, so 3.7 becomes 3. The sizes
      /// are narrowed to float.
      /// </summary>
      public RapidTypeInput ToInput()
      {
         return new RPConnectorInput
                {
                    PinNamePrefix = PinNamePrefix,
                    Color = Color,
                    GuidVer = new LibraryPartInput(ID),
                    ShowBeforePlace = ShowBeforePlace,
                    Shape = Shape,
                    Flat = Flat,
                    Size = (float)Size.ValueHolder.NumVal,
                    ColorPin = ColorPin,
                    SizePin = (float)SizePin.ValueHolder.NumVal,
                    PinCount = (int)PinCount.ValueHolder.NumVal
                };
      }

      /// <summary>
      /// Gives a length-class, DOUBLE-typed property in UNIT.MILLIMETER. GetPinSizeProperty builds
      /// exactly the same shape.
      /// </summary>
      public static Property GetSizeProperty(double value)
      {
         return new Property(
             new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DOUBLE),
             new ValueHolder(value, UNIT.MILLIMETER));
      }

      public static Property GetPinSizeProperty(double value)
      {
         return new Property(
             new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DOUBLE),
             new ValueHolder(value, UNIT.MILLIMETER));
      }

      /// <summary>
      /// The count is held in a DOUBLE-typed property, which is why ToInput casts NumVal back to
      /// int.
      /// </summary>
      public static Property GetPinCountProperty(int value)
      {
         return new Property(
             new PropDef(UNIT_CLASS.COUNT, string.Empty, PROP_TYPE.DOUBLE),
             new ValueHolder(value));
      }

      /// <summary>
      /// Half the pin size: 0.005 gives 0.0025.
      /// </summary>
      public static float GetPinRadius(float pinSize)
      {
         return pinSize * 0.5f;
      }

      /// <summary>
      /// The components are 2, 0.2 and 0.3 times the pin size, so 0.005 gives (0.01, 0.001,
      /// 0.0015).
      /// </summary>
      public static Vector3 GetFlatPinSize(float pinSize)
      {
         return new Vector3(2f * pinSize, 0.2f * pinSize, 0.3f * pinSize);
      }
   }
}
