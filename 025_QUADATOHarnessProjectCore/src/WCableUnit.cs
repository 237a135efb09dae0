/*
 * Value type describing a cable unit offered as a drawing source, along with its designer's name,
 * ID and arrange type. IDrawingSourceInfo sees the cable unit's name and ID. CableDrawingSource
 * copies its IDs and names from it.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    public struct WCableUnit : IDrawingSourceInfo
    {
        public string CableUnitName;

        public string CableUnitID;

        public string DesignerName { get; set; }

        public string DesignerID { get; set; }

        public bool IsValid;

        /// <summary>
        /// Defaults to false when the constructor's last argument is omitted.
        /// </summary>
        public bool Use;

        public ArrangeType DesignerArrangeType;

        /// <summary>
        /// Every field and both auto-properties must be assigned here, since this is a struct
        /// constructor.
        /// </summary>
        public WCableUnit(string name, string id, string designerName, string designerId, ArrangeType designerArrangeType, bool isValid, bool use = false)
        {
            CableUnitName = name;
            CableUnitID = id;
            DesignerName = designerName;
            DesignerID = designerId;
            DesignerArrangeType = designerArrangeType;
            Use = use;
            IsValid = isValid;
        }

        /// <summary>
        /// Drawing source name.
        /// </summary>
        public string DrawingSourceName
        {
            get
            {
                return CableUnitName;
            }
        }

        /// <summary>
        /// Drawing source identifier.
        /// </summary>
        public string DrawingSourceID
        {
            get
            {
                return CableUnitID;
            }
        }
    }
}
