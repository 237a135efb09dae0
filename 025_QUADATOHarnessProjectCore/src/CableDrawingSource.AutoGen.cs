/*
 * Describes one cable-drawing source: the cable unit is the reported object and its designer the
 * parent, plus a change time taken from the designer or passed in.
 */
using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.ProjectCore
{
  [Serializable]
  [SerializedClass("cdsource")]
  public class CableDrawingSource : BaseDataSource
  {
      public CableDrawingSource()
      {
      }

      /// <summary>
      /// The arrange type argument is not stored; the change time argument is kept as the
      /// source's change time.
      /// </summary>
      public CableDrawingSource(string sourceObjectID, string sourceObjectName, DerivationSourceDataType type,
          string parentID, string parentName, DerivationSourceDataType parentType, string elConfigId, ArrangeType arrangeType, DateTime lastModifiedSource)
          : base(sourceObjectID, sourceObjectName, type, parentID, parentName, parentType, elConfigId)
      {
          // The base constructor chain leaves the change time at its default, so it is set here
          // afterwards.
          _lastModifiedSource = lastModifiedSource;
      }

      public CableDrawingSource(string sourceObjectID, string sourceObjectName, DerivationSourceDataType type)
              : base(sourceObjectID, sourceObjectName, type)
      {
      }

      /// <summary>
      /// The designer ID and name come from the cable unit; the designer object supplies only its
      /// last-modified time, which becomes the source's change time.
      /// </summary>
      public CableDrawingSource(WCableUnit cableUnit, FlexDesigner designer, string elConfig)
          :base(cableUnit.CableUnitID, cableUnit.CableUnitName, DerivationSourceDataType.HarnessOrCableUnit, cableUnit.DesignerID, cableUnit.DesignerName, DerivationSourceDataType.Designer, elConfig)
      {
          _lastModifiedSource = designer.CommonProps.LastModified;
      }
  }
}
