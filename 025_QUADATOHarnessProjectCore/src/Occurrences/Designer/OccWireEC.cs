/*
 * Concrete wire occurrence that adds read-only electrical properties from the Wire library entity
 * (resistivity, voltage, current, strands, insulation) to the length and imprint handling it
 * inherits. It implements the wire, cable-subpart and flexible-length interfaces with fixed
 * answers: no nodes, pins, control points, subparts or parent, and a zero radius. It reports
 * itself as a top entity. Every length query resolves to the inherited Length, narrowed to float.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
  /// <summary>
  /// Calnezo Wire occurrence representation.
  /// </summary>
  [SerializedClass("o3_wireEC")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsWireAccessory")]
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.DimensionalRepresentation, ApiName = "OccWdWireAccessory")]
  [Serializable]
  public class OccWireEC : OccWireBaseEC, IOccWire, IOccCablesSubpart, IFlexibleLength
  {
      #region [ Construction ]
      /// <summary>
      /// Default constructor.
      /// </summary>
      public OccWireEC():
          this(null){}

      /// <summary>
      /// Constructor.
      /// <param name="organizer">Organizer which manages this wire.</param>
      /// </summary>
      public OccWireEC(FlexBaseOrganizer organizer):
          this(organizer, string.Empty, 0, null){}

      /// <summary>
      /// All parameters constructor.
      /// </summary>
      public OccWireEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length):
      base(organizer, libID, libVersion, length)
      {
          // Set after the base constructor has run, marking the occurrence as a wire.
          _type = OCC_TYPE.wWIRE;
      }

      #endregion
      #region [ Properties ]

      #region [ PropertyGrid ]

      /// <summary>
      /// These library-backed readers have no null guard, so they require the linked library entity
      /// to be a Wire.
      /// </summary>
      [ApiProperty(ApiName = "Resistivity",
                   PropertyType = "ResistivityProperty",
                   IsReadOnly = true,
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistivity/*")]
      [Editable(Name = PropertyGridResources.pgnResistivity, Description = PropertyGridResources.pgdResistivity, Category = PropertyGridResources.pgcAdvanced, 
                    UnitClass = Common.UNIT_CLASS.RESISTIVITY)]
      public ValueHolder Resistivity => LibEntity.Resistivity.ValueHolder;
      
      [ApiProperty(ApiName = "MaxVoltage",
                   PropertyType = "VoltageProperty",
                   IsReadOnly = true,
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*")]
      [Editable(Name = PropertyGridResources.pgnMaxVoltage, Description = PropertyGridResources.pgdMaxVoltage, Category = PropertyGridResources.pgcAdvanced, 
                    UnitClass = Common.UNIT_CLASS.VOLTAGE)]
      public ValueHolder MaxVoltage => LibEntity.Voltage.ValueHolder;
      
      [ApiProperty(ApiName = "MaxCurrent",
                   PropertyType = "CurrentProperty",
                   IsReadOnly = true,
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxCurrent/*")]
      [Editable(Name = PropertyGridResources.pgnMaxCurrent, Description = PropertyGridResources.pgdMaxCurrent, Category = PropertyGridResources.pgcAdvanced, 
                    UnitClass = Common.UNIT_CLASS.CURRENT)]
      public ValueHolder MaxCurrent => LibEntity.Current.ValueHolder;

      [ApiProperty(ApiName = "Strands",
                   PropertyType = "TextProperty",
                   IsReadOnly = true,
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Strands/*")]
      [Editable(Name = PropertyGridResources.pgnStrands, Description = PropertyGridResources.pgdStrands, Category = PropertyGridResources.pgcAdvanced)]
      public string Strands => LibEntity.Strands.ValueHolder.StrVal;

      /// <summary>
      /// Convert.ToBoolean on the stored number gives false only for 0; for example, 1 and 0.5 both
      /// read as true.
      /// </summary>
      [ApiProperty(ApiName = "Insulation",
                   PropertyType = "BooleanProperty",
                   IsReadOnly = true,
                   DataRequest = ApiDataReaderRequest.Read,
                   DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Insulation/*")]
      [Editable(Name = PropertyGridResources.pgnInsulation, Description = PropertyGridResources.pgdInsulation, Category = PropertyGridResources.pgcGeneral)]
      public bool Insulation => Convert.ToBoolean(LibEntity.Insulation.ValueHolder.NumVal); 
     
     #endregion
     #region [ Additional Interface Wrapping ]
     /// <summary>
     /// The interface members from here on return fixed neutral values (false, null, zero or empty
     /// collections), so callers must cope with null from the ones that return null.
     /// </summary>
     public bool IsTwisted()
     {
         return false;
     }

     public Property CoreDiameterProperty => LibEntity.CoreSize;     

     public OccWireTerminal GetWireTerminal(IOccPin pin)
     {
         return null;
     }

     public ValueHolder GetStripLength(IOccPin pin)
     {
         return null;
     }

     public ValueHolder GetConnectionLength(OccControlPoint point)
     {
         return null;
     }

     public ValueHolder GetAddOnLength(IOccPin pin)
     {
         return null;
     }

     public Property OutsideDiameterProperty => LibEntity.OutsideDiameter;

     /// <summary>
     /// The library value is a double narrowed to float, so it may lose precision.
     /// </summary>
     public float MinBendCoeficient => (float) LibEntity.MaxBendRadius.ValueHolder.NumVal;

     public OccNode GetNode(IOccPin pin)
     {
         return null;
     }

     public bool HasControlPoint(string occID)
     {
         return false;
     }

     /// <summary>
     /// Each call builds a new zero holder in the Length unit of the current settings, so callers
     /// can change it without affecting this wire.
     /// </summary>
     public ValueHolder GetTwistedLength()
     {
         return new ValueHolder(0, Settings.GetUnits().Length);
     }

     public ValueHolder GetUntwistedLength(IOccPin pin)
     {
         return new ValueHolder(0, Settings.GetUnits().Length);
     }

     public List<OccNode> GetNodes()
     {
         return new List<OccNode>();
     }

     public IOccCablesSubpart GetParentEntity()
     {
         return null;
     }

     public IEnumerable<BaseOccurrence> GetEndingPins()
     {
         return new List<BaseOccurrence>();
     }

     public Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure()
     {
         return new Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>>();
     }

     public IEnumerable<IOccCablesSubpart> GetSubparts(bool recursive)
     {
         return Enumerable.Empty<IOccCablesSubpart>();
     }

     public IOccCable GetTopCable()
     {
         return null;
     }

     public float GetAddOnLength()
     {
         return 0;
     }

     public float GetSideLength(OccControlPoint fromPoint)
     {
         return 0;
     }

     /// <summary>
     /// Goes with GetParentEntity and GetTopCable returning null: the wire stands alone rather than
     /// inside a cable.
     /// </summary>
     public bool IsTopEntity()
     {
         return true;
     }

     /// <summary>
     /// All four control points are null, and Radius is 0.
     /// </summary>
     public OccControlPoint OuterPoint1 => null;

     public OccControlPoint OuterPoint2 => null;

     public OccControlPoint InnerPoint1 => null;

     public OccControlPoint InnerPoint2 => null;

     public float Radius => 0;
     #endregion
     #region [ For TreeView ]
     /// <summary>
     /// Gives the tree view no ending entries for this wire.
     /// </summary>
     public IEnumerable<ControlPathEndingInfo> GetEndingInfos()
     {
         return Enumerable.Empty<ControlPathEndingInfo>();
     }
     #endregion

     #endregion

      #region [ Length Stuff ]

      /// <summary>
      /// A new holder is built on each read from ComputePartialLength, so the number passes through
      /// float and is labelled with the default length unit; for example, a stored 1234.56789 comes
      /// back as about 1234.5679.
      /// </summary>
      public ValueHolder RawLength_VH => new ValueHolder(ComputePartialLength(), Settings.GetUnits().GetDefaultUnit(Common.UNIT_CLASS.LENGTH));

      /// <summary>
      /// Returns the whole stored Length cast to float; a wire without a length holder gives 0.
      /// </summary>
      public float ComputePartialLength()
      {
          return (float)Length;
      }

     /// <summary>
     /// Ignores slave and used and returns this wire's own length, so recursion ends here.
     /// </summary>
     public float RecurseLength(IFlexibleLength slave, Dictionary<string, BaseOccurrence> used)
     {
         return (float)Length;
     }
     #endregion

     /// <summary>
     /// Returns 0 when atNode is null or has no StripLength; otherwise returns the node's value
     /// cast to float. The method is virtual, so derived wires can supply their own rule.
     /// </summary>
     public virtual float GetStripLengthAtNode(OccNode atNode)
     {
         return atNode?.StripLength == null ? 0 : (float)atNode.StripLength.NumVal; 
    }

    }  
}
