/*
 * Persistable, rankable list of CamBool entries. Clone builds a new CameraList with each element's
 * Clone() result added in the same order, and the copy starts with no DataChanged subscribers.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Graphicals;
namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("CamList")]
    public class CameraList : RankableFlexList<CamBool>, ICloneable
    {
        public object Clone()
        {
            CameraList cameraList = new CameraList();
            foreach (CamBool item in this)
            {
                cameraList.Add(item.Clone());
            }

            return cameraList;
        }
    }
}
