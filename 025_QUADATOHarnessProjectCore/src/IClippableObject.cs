using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Interface for clippable objects
    /// </summary>
    public interface IClippableObject
    {
        /// <summary>
        /// Id of an item
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Checks if given grip (midpl or O) is marked as clippable and returns the grip index.
        /// </summary>
        /// <param name="gripOpt">grip option</param>
        /// <returns>Grip Index or -1 if the given grip is not clippable</returns>
        int ClippableGripIndex(Grip2DOption gripOpt);

        /// <summary>
        /// Clips the item to the given master (tansform item according to its clippable grip and given clip point opf the master)
        /// </summary>
        /// <param name="occMaster">Master object to clip to</param>
        /// <param name="clpIndex">Clip point of the master</param>
        /// <param name="autoMethod">Clipping is done by automatically synchronizing to movement of the master (as opposed to just reset to master transformation)</param>
        /// <param name="forceTransl">Translation is acquired from master transformation</param>
        void ClipMe(IDrawingGraphicalOccurrence occMaster, int clpIndex, bool autoMethod = true, bool forceTransl = false);

        /// <summary>
        /// Removes a clip relation to a group member given by the group member index
        /// </summary>
        /// <param name="grpClpSlaveIndex">Group member index</param>
        void RemoveClipRelation(int grpClpSlaveIndex);

        /// <summary>
        /// Addes a clip relation to a group member given by the group member index
        /// </summary>
        /// <param name="occMaster">Master object</param>
        /// <param name="clpMasterIndex">Clip point of the master</param>
        /// <param name="grpClpSlaveIndex">Group member index</param>
        void AddClipRelation(IDrawingGraphicalOccurrence occMaster, int clpMasterIndex, int grpClpSlaveIndex);
    }
}
