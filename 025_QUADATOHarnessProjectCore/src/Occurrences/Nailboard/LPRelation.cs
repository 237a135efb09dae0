#region Using directives
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;

#endregion

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
    /// In Nailboard construction controlled point (occurrence) is relation. Between 2D and 3D element.
	/// </summary>
	[Serializable]
	[SerializedClass("lprelation")]
    public class LPRelation : LPInfo
	{

		/// <summary>
		/// GUID of work (pcb) part controlled with control point (2D Core).
		/// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("gw")]
        public string GUIDWork;

		/// <summary>
        /// GUID of nail (3D Core) controlling control point.
		/// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("gn")]
        public string GUIDNail;
		
        /// <summary>
        /// Flag signalizes that point is a clip.
        /// In a subassembly, from left and right connector to a cable, there are two clips rendered from leading points.
        /// We need to know which one is clip to adopt appropriate behavior in Core3D.
        /// </summary>
		[QUADATO.Harness.Common.Persistence.Serialized("isclip")]
        public bool IsClipPoint;

        /// <summary>
        /// Create new instance of LPRelation.
        /// </summary>
        public LPRelation()
            : base()
        {
        }

        /// <summary>
        /// Create new instance of LPRelation.
        /// </summary>
        /// <param name="guidNail"></param>
        /// <param name="guidWork"></param>
        /// <param name="position"></param>
        /// <param name="rotation"></param>
        /// <param name="guid3D"></param>
        /// <param name="guid2D"></param>
        /// <param name="isClipPt"></param>
        public LPRelation(string guidNail, string guidWork, string guid3D, string guid2D,
                          QUADATO.Harness.MathLib.Point3 position, float rotation, bool isClipPt)
            : base(guid3D, guid2D, position, rotation)
        {
            // GUIDNail identifies the 3D nail and GUIDWork the 2D work part; the base constructor
            // stores the 3D/2D ids, position and rotation.
            GUIDNail = guidNail;
            GUIDWork = guidWork;
            // Core3D uses this flag to tell the two clips made from leading points apart.
            IsClipPoint = isClipPt;
        }

    }
}
