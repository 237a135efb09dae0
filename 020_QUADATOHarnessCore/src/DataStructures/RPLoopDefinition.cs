/*
 * Serialized loop definition with a diameter and a loop count, converted to and from an
 * RPLoopInput; values left unset on the input keep the Loop class defaults.
 */
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.DataStructures
{
    [SerializedClass("rploopdef")]
    [System.Serializable]
    public class RPLoopDefinition : RPEntityBase
    {
        [SerializedAttribute("d")]
        public float Diameter = Loop.DefaultDiameter;

        [SerializedAttribute("loopn")]
        public int LoopNumber = Loop.DefaultLoopNumber;

        public RPLoopDefinition()
        {
            // Every new instance bumps ID.Version through the build-version helper, so the
            // inherited ID changes even before FromInput or Clone overwrite it.
            ID.Version = Utils.Utils.IncrementBuildVersion(ID.Version);
        }

        /// <summary>
        /// Only values present on the input replace the defaults; the ID is replaced only when
        /// GuidVer is non-null and valid, otherwise the incremented ID from the constructor stays.
        /// </summary>
        public static RPLoopDefinition FromInput(RPLoopInput inp)
        {
            RPLoopDefinition loopDef = new RPLoopDefinition();
            if (inp.Diameter.HasValue)
                loopDef.Diameter = inp.Diameter.Value;
            if (inp.LoopNumber.HasValue)
                loopDef.LoopNumber = inp.LoopNumber.Value;
            if (inp.ShowBeforePlace.HasValue)
                loopDef.ShowBeforePlace = inp.ShowBeforePlace.Value;
            if (inp.GuidVer != null && inp.GuidVer.IsValid())
                loopDef.ID = inp.GuidVer.ToGuidVer();
            return loopDef;
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the copy ends up with this
        /// instance's ID rather than the incremented one.
        /// </summary>
        public override object Clone()
        {
            return new RPLoopDefinition()
            {
                Diameter = Diameter,
                LoopNumber = LoopNumber,
                ShowBeforePlace = ShowBeforePlace,
                ID = ID,
            };
        }

        /// <summary>
        /// Every value is filled in, so passing the result back to FromInput restores diameter,
        /// loop number and ShowBeforePlace.
        /// </summary>
        public RapidTypeInput ToInput()
        {
            return new RPLoopInput()
            {
                Diameter = Diameter,
                LoopNumber = LoopNumber,
                GuidVer = new LibraryPartInput(ID),
                ShowBeforePlace = ShowBeforePlace,
            };
        }
    }
}
