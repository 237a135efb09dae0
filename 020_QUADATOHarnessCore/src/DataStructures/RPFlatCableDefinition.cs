/*
 * Holds the settings of a flat ribbon cable: width, height, wire count, one color and a wire name
 * prefix, plus the inherited ID and ShowBeforePlace flag. It converts these to and from an
 * RPFlatCableInput. FromInput overlays only the supplied input fields onto a default instance;
 * ToInput writes every field back with numeric casts.
 */
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.DataStructures
{
    [System.Serializable, SerializedClassAttribute("rpftdef")]
    public class RPFlatCableDefinition : RPEntityBase
   {
      [SerializedAttribute("sizw")]
      public Property SizeWidth = new Property(
          new PropDef(UNIT_CLASS.LENGTH, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(0.01, UNIT.MILLIMETER));

      [SerializedAttribute("sizh")]
      public Property SizeHeigth = new Property(new PropDef(UNIT_CLASS.LENGTH, string.Empty,
              PROP_TYPE.DOUBLE),
          new ValueHolder(0.001, UNIT.MILLIMETER));

      [SerializedAttribute("wc")]
      public Property WireCount = new Property(
          new PropDef(UNIT_CLASS.COUNT, string.Empty, PROP_TYPE.DOUBLE),
          new ValueHolder(10));

      [SerializedAttribute("col")]
      public FlexColor Color = FlexColor.LightBlue;

      [SerializedAttribute("wn")]
      public string WireNamePrefix = Singleton<LRS>.Instance["WirePrefix", "Wire"];

      /// <summary>
      /// The base constructor's fresh ID is overwritten by the initializer, so the copy shares this
      /// ID. The three Property fields each go through Clone.
      /// </summary>
      public override object Clone()
      {
         return new RPFlatCableDefinition
                {
                    WireNamePrefix = WireNamePrefix,
                    Color = Color,
                    ID = ID,
                    ShowBeforePlace = ShowBeforePlace,
                    SizeHeigth = SizeHeigth.Clone(),
                    SizeWidth = SizeWidth.Clone(),
                    WireCount = WireCount.Clone()
                };
      }

      /// <summary>
      /// The input's CableColor sets the Color field. Null fields keep the defaults, so an input
      /// with only SizeWidth = 0.02 gives a 10-wire, 0.001-high, light blue cable.
      /// </summary>
      public static RPFlatCableDefinition FromInput(RPFlatCableInput inp)
      {
         var res = new RPFlatCableDefinition();
         // An absent or invalid GuidVer leaves the generated ID unchanged.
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
            res.Color = new FlexColor(inp.CableColor.Value);
         }
         if (inp.WireNamePrefix != null)
         {
            res.WireNamePrefix = inp.WireNamePrefix;
         }
         if (inp.WireCount.HasValue)
         {
            // Writing NumVal keeps the COUNT PropDef from the field initializer.
            res.WireCount.ValueHolder.NumVal = inp.WireCount.Value;
         }
         if (inp.SizeHeigth.HasValue)
         {
            res.SizeHeigth.ValueHolder.NumVal = inp.SizeHeigth.Value;
         }
         if (inp.SizeWidth.HasValue)
         {
            res.SizeWidth.ValueHolder.NumVal = inp.SizeWidth.Value;
         }
         return res;
      }

      /// <summary>
      /// WireCount is truncated to int and the sizes are narrowed to float. Color goes back out as
      /// CableColor, mirroring FromInput.
      /// </summary>
      public RPFlatCableInput ToInput()
      {
         return new RPFlatCableInput
                {
                    WireNamePrefix = WireNamePrefix,
                    CableColor = Color,
                    GuidVer = new LibraryPartInput(ID),
                    ShowBeforePlace = ShowBeforePlace,
                    SizeHeigth = (float)SizeHeigth.ValueHolder.NumVal,
                    SizeWidth = (float)SizeWidth.ValueHolder.NumVal,
                    WireCount = (int)WireCount.ValueHolder.NumVal
                };
      }
   }
}
