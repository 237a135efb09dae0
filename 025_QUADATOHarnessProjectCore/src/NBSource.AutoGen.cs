/*
 * Describes one nailboard source and adds the designer's arrange type to the base record. The type
 * is serialized under "atype".
 */
using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.ProjectCore
{
  [Serializable]
  [SerializedClass("nbsource")]
  public class NBSource : BaseDataSource
  {
    [Serialized("atype")]
    protected ArrangeType _arrangeType;
    public NBSource()
      : base()
    {
    }
    public NBSource(string sourceObjectID, string sourceObjectName, DerivationSourceDataType type)
      :base(sourceObjectID, sourceObjectName, type){}

      /// <summary>
      /// Unlike the matching CableDrawingSource constructor, this one keeps both the change time
      /// and the arrange type.
      /// </summary>
      public NBSource(string sourceObjectID, string sourceObjectName, DerivationSourceDataType type, 
          string parentID, string parentName, DerivationSourceDataType parentType, string elConfigId, ArrangeType arrangeType, DateTime lastModifiedSource)
          : base(sourceObjectID, sourceObjectName, type, parentID, parentName, parentType, elConfigId)
      {
          _lastModifiedSource = lastModifiedSource;
          _arrangeType = arrangeType;
      }

      public ArrangeType ArrangeType
      {
          get { return _arrangeType; }
          set { _arrangeType = value; }
      }

  }
}
