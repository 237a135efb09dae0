/*
 * Value type describing a harness offered as a drawing source, along with its designer.
 * NailboardSourceList.Set reads Use and DesignerID to choose between a normal and a deleted
 * harness. A deleted harness takes its designer's name and arrange type from here.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System;

namespace QUADATO.Harness.ProjectCore
{
    [Serializable]
    public struct WHarness : IDrawingSourceInfo
    {
        public string HarnessName;

        public string HarnessID;

        public string DesignerName { get; set; }

        public string DesignerID { get; set; }

        /// <summary>
        /// Defaults to false when the constructor's last argument is omitted. Only used harnesses
        /// reach the nailboard.
        /// </summary>
        public bool Use;

        public ArrangeType DesignerArrangeType;

        /// <summary>
        /// Unlike WCableUnit, it carries no validity flag.
        /// </summary>
        public WHarness(string name, string id, string designerName, string designerId, ArrangeType designerArrangeType, bool use = false)
        {
            HarnessName = name;
            HarnessID = id;
            DesignerName = designerName;
            DesignerID = designerId;
            DesignerArrangeType = designerArrangeType;
            Use = use;
        }

        /// <summary>
        /// Drawing source name.
        /// </summary>
        public string DrawingSourceName
        {
            get
            {
                return HarnessName;
            }
        }

        /// <summary>
        /// Drawing source identifier.
        /// </summary>
        public string DrawingSourceID
        {
            get
            {
                return HarnessID;
            }
        }
    }
}
