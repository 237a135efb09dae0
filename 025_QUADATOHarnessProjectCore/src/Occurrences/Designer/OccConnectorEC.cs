/*
 * Represents a connector-type occurrence that takes its data from a linked library entity. The
 * constructors tag it as a connector occurrence. RefDes exposes the inherited Name under its own
 * property-grid label, and ShowProperty hides Name so it is not listed twice.
 * ConnectableObjectType classifies the current library entity by its runtime type.
 * ConnectableObjectType_PG passes that enum to the LRS singleton to get its display text.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  /// <summary>
  /// Calnezo Connector occurrence representation.
  /// </summary>
  [SerializedClass("o3_connEC")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsConnectorAccessory")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.DimensionalRepresentation, ApiName = "OccWdConnectorAccessory")]
  [Serializable]
  public class OccConnectorEC : OccPartBaseEC
  {
      #region [ Construction ]

      /// <summary>
      /// Default constructor.
      /// </summary>
      public OccConnectorEC():
          this(null){}

      /// <summary>
      /// Constructor.
      /// </summary>
      public OccConnectorEC(FlexBaseOrganizer organizer):
          this(organizer, string.Empty, 0){}

      /// <summary>
      /// Constructor with all parameters.
      /// </summary>
      public OccConnectorEC(FlexBaseOrganizer organizer, string libID, int libVersion):
          base(organizer, libID, libVersion)
      {
         // Set after the base constructor has run, so every constructor chain ends with this
         // occurrence type, whatever the base assigned.
         _type = OCC_TYPE.wCONNECTOR; 
      }

      #endregion

      #region [ Properties ]
      #region [ Property Grid ]

      [ApiProperty(ApiName = "RefDes",
                   PropertyType = "TextProperty",
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RefDes/*")]
      [Editable(Name = PropertyGridResources.pgnREFDES,
                Description = PropertyGridResources.pgdREFDES,
                Category = PropertyGridResources.pgcGeneral)]
      [ForceRefresh]
      public string RefDes
      {
          // RefDes stores nothing itself; reads and writes go straight to the inherited Name, so
          // both always hold the same value.
          get { return base.Name; }
          set { base.Name = value; }
      }

      /// <summary>
      /// Recomputed on every read: the library entity is classified again, and the enum is looked
      /// up under the PropGrid key.
      /// </summary>
      [Editable(Name = PropertyGridResources.pgnConnectorType,
                Description = PropertyGridResources.pgdConnectorType,
                Category = PropertyGridResources.pgcGeneral)]      
      public string ConnectableObjectType_PG => Singleton<LRS>.Instance.GetEnum("PropGrid", ConnectableObjectType);   

      #endregion
      #region [ Public Stuff ]
      public ConnectableObjectType ConnectableObjectType => GetConnectableObjectType(GetLibEntity());

      public override bool ShowProperty(string name)
      {
          // A property the base hides stays hidden, so this override can only hide more, never
          // show more.
          if (!base.ShowProperty(name))
              return false;
          
          // hide Name, it is shown as RefDes
          if (nameof(Name) == name)
              return false;

          return true;
      }
      #endregion
      #region [ Private Stuff ]

        private ConnectableObjectType GetConnectableObjectType(LibEntity le)
        {
            // Type patterns are tested top to bottom and the first match wins, so an entity
            // matching several cases gets the earliest one; a null entity matches no type pattern
            // and lands in default.
            switch (le)
            {
                case Connector _:
                    return ConnectableObjectType.Connector;
                case Terminal _:
                    return ConnectableObjectType.Terminal;
                case ConnectableObject _:
                    // ConnectableObject entities not caught by the cases above are also reported
                    // as connectors.
                    return ConnectableObjectType.Connector;
                case WireTerminal _:
                    return ConnectableObjectType.WireTerminal;
                case SensorSwitchPushbutton _:
                    return ConnectableObjectType.SensorSwitchPushbutton;
                case RelayContactor _:
                    return ConnectableObjectType.RelayContactor;
                case SignalDevice _:
                    return ConnectableObjectType.SignalDevice;
                default:
                    // Unrecognised types call FailByPET with this occurrence's Name; if that call
                    // returns, Connector is used as the fallback.
                    RedPillMod.FailByPET("Unknown Connectable entity type! [{0}]".FormatMe(Name));
                    return ConnectableObjectType.Connector;
            }
        }
      #endregion
      #endregion
  }  
}
