/*
 * Splice form of a special-component definition. Its overrides hand code that holds the base type
 * a new default RPSpliceDefinition, an empty RPSpliceInput, or a new Splice entity.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.DataStructures
{
    [System.Serializable, SerializedClassAttribute("rpsdef")]
    public class RPSpliceDefinition : RPSpecialComponentDefinition
   {
        public RPSpliceDefinition()
        {
        }
        /// <summary>
        /// Passes the input to the RPSpecialComponentDefinition constructor and adds no handling of
        /// its own.
        /// </summary>
        public RPSpliceDefinition(RPSpliceInput input) : base(input)
      {
      }

      public override RPSpecialComponentDefinition CreateInstance()
      {
         return new RPSpliceDefinition();
      }
      public override RPPinCarrierInput CreateInputInstance()
      {
         return new RPSpliceInput();
      }

      public override SpecialComponentBase GetEntity()
      {
         return new Splice();
      }
    }
}
