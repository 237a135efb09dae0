/*
 * Shared base for wire-like occurrences. It keeps a per-occurrence length in a serialized
 * ValueHolder and an imprint string, and reads everything else (color, core size, outside
 * diameter, material code, bend radius) from the linked Wire library entity. Edits through Length,
 * Length_VH or Imprint mark the document dirty, and Imprint also resets the tree view name.
 * ShowProperty forces a fixed set of grid entries on or off before deferring to the base.
 * TransferPropertiesToTargetOccurrence copies length and imprint to another wire occurrence.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Base class for wires and accessories.
    /// </summary>
    public abstract class OccWireBaseEC : BaseEncapsulatedOcc, IOccPropertyTransfer
    {
        #region [ Serialized Properties ]

        /// <summary>
        /// Holds the wire length with its unit; it stays null when no length is passed to the
        /// constructor, until Length is set.
        /// </summary>
        [Serialized("vh")]
        protected ValueHolder _vh = null;

        #endregion
        #region [ Construction ]
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OccWireBaseEC():
            this(null){}

        /// <summary>
        /// Constructor.
        /// <param name="organizer">Organizer which manages this wire.</param>
        /// </summary>
        public OccWireBaseEC(FlexBaseOrganizer organizer):
            this(organizer, string.Empty, 0, null){}

        /// <summary>
        /// Serialized imprint override; the empty string means none has been set, so the Imprint
        /// getter fills it from the library wire.
        /// </summary>
        [Serialized("imprint")]
        protected string _imprint = string.Empty;

        /// <summary>
        /// All parameters constructor.
        /// </summary>
        public OccWireBaseEC(FlexBaseOrganizer organizer, string libID, int libVersion, ValueHolder length):
        base(organizer, libID, libVersion)
        {
            // A null length leaves _vh null; otherwise a Clone of the caller's holder is stored
            // rather than the caller's instance.
            if (length != null)
                _vh  = length.Clone();
        }
        #endregion

        #region [ Properties ]
        #region [ Property Grid specifics ]

        [ApiProperty(ApiName = "Color",
                     PropertyType = "ColorProperty",
                     IsReadOnly = true,
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ColorRO/*")]
        [Editable(Name = PropertyGridResources.pgnColor, Description = PropertyGridResources.pgdColor, Category = PropertyGridResources.pgcGeneral)]
        public FlexColor PG_Color
        {
            // Narrows the multi-color value of Color to a single FlexColor with an explicit cast;
            // like Color, it needs a Wire library entity.
            get { return (FlexColor) Color; }
        }

        [ApiProperty(ApiName = "Length",
                     PropertyType = "LengthProperty",
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]
        [Editable(Name = PropertyGridResources.pgnLength, Description = PropertyGridResources.pgdLength, Category = PropertyGridResources.pgcGeneral, 
                    UnitClass = Common.UNIT_CLASS.LENGTH)]
        public ValueHolder Length_VH
        {
            get { return _vh; }
            // Stores the assigned holder itself rather than a copy; null is accepted and makes
            // Length read 0.
            set
            {
                SetDocumentDirty();
                _vh = value;
            }
        }
      
        /// <summary>
        /// Returns the very same holder as Length_VH; no rounding happens at this level.
        /// </summary>
        public ValueHolder NonRoundedLength_VH => Length_VH;

        /// <summary>
        /// This property and OutsideDiameter read the library wire with no null guard, so they
        /// require LibEntity to be a Wire.
        /// </summary>
        [ApiProperty(ApiName = "CrossSection",
                     PropertyType = "AreaProperty",
                     IsReadOnly = true,
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*")]
        [Editable(Name = PropertyGridResources.pgnCoreSize, Description = PropertyGridResources.pgdCoreSize, Category = PropertyGridResources.pgcGeneral, 
                    UnitClass = Common.UNIT_CLASS.AREA)]
        public ValueHolder CoreDiameter => LibEntity.CoreSize.ValueHolder;


        [ApiProperty(ApiName = "OutsideDiameter",
                     PropertyType = "LengthProperty",
                     IsReadOnly = true,
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*")]
        [Editable(Name = PropertyGridResources.pgnOutsideDiameter, Description = PropertyGridResources.pgdOutsideDiameter, Category = PropertyGridResources.pgcGeneral, 
                    UnitClass = Common.UNIT_CLASS.LENGTH)]
        public ValueHolder OutsideDiameter =>  LibEntity.OutsideDiameter.ValueHolder;

        [ApiProperty(ApiName = "Imprint",
                     PropertyType = "TextProperty",
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Imprint/*")]
        [Editable(Name = PropertyGridResources.pgnImprint, Description = PropertyGridResources.pgdImprint, Category = PropertyGridResources.pgcAdvanced)]
        public string Imprint
        {
            get 
            {
                // Lazy default: while _imprint is the empty string, each read copies the library
                // wire's imprint into it. Once a non-empty value is cached, later library changes
                // are not picked up. If no library wire is found, the default is empty too, and
                // the lookup repeats on the next read.
                if (_imprint == string.Empty)
                    _imprint = GetDefaultImprint();

                return _imprint;
            }
            // Assigning the empty string clears the override, so the next read takes the library
            // default again.
            set
            {
                _imprint = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        /// <summary>
        /// Uses ?. on LibEntity only, so it yields null when there is no library wire; the members
        /// after LibEntity are read without a guard.
        /// </summary>
        [ApiProperty(ApiName = "MaterialCode",
                     PropertyType = "TextProperty",
                     IsReadOnly = true,
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaterialCode/*")]
        [Editable(Name = PropertyGridResources.pgnMaterialCode, Description = PropertyGridResources.pgdMaterialCode, Category = PropertyGridResources.pgcAdvanced, 
                    ReadOnly = true)]
        public string MaterialCode => LibEntity?.MaterialCode.ValueHolder.StrVal;

        /// <summary>
        /// Published as MinBendRadiusFactor with a ratio unit class but read from the library's
        /// MaxBendRadius property; null when there is no library wire.
        /// </summary>
        [ApiProperty(ApiName = "MinBendingRadiusFactor",
                     PropertyType = "DecimalProperty",
                     IsReadOnly = true,
                     DataRequest = ApiDataReaderRequest.Read,
                     DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*")]
        [Editable(Name = PropertyGridResources.pgnMaxBendRadius, Description = PropertyGridResources.pgdMaxBendRadius, Category = PropertyGridResources.pgcAdvanced, 
                    UnitClass = Common.UNIT_CLASS.RATIO)]
        public ValueHolder MinBendRadius_VH => LibEntity?.MaxBendRadius.ValueHolder;


        #endregion
        #region [ Base Stuff Wrapping ]
        /// <summary>
        /// Casts the library color to FlexColor and then to FlexMultiColor; a missing library wire
        /// throws here before any cast.
        /// </summary>
        public FlexMultiColor Color => (FlexMultiColor) (FlexColor) LibEntity.Color;             
        #endregion
        #region [ Library Entity ]
        /// <summary>
        /// Null when the linked library entity is missing or is not a Wire; members that read it
        /// without ?. then throw NullReferenceException.
        /// </summary>
        protected Wire LibEntity => GetLibEntity() as Wire;

        /// <summary>
        /// Reads 0 while there is no holder; a write makes one in the default length unit, as the
        /// factory does, and marks the document dirty as the Length_VH setter does.
        /// </summary>
        public virtual double Length
        {
            // Example: with no holder the getter returns 0; after Length = 2.5 the holder exists
            // and the getter returns 2.5.
            get => Length_VH?.NumVal ?? 0;
            set
            {
                SetDocumentDirty();
                if (this._vh == null)
                    this._vh = new ValueHolder(0, Settings.GetUnits().GetDefaultUnit(Common.UNIT_CLASS.LENGTH));
                this._vh.NumVal = value;
            }
        }

        #endregion
        #region [ Not Supported ]
        /// <summary>
        /// These three members carry no data here: they always read the empty string, and their
        /// setters discard the value.
        /// </summary>
        public string ColorCode => String.Empty;

        public string ElClass
        {
            get => String.Empty;
            set {}
        }

        public string SeparationCode
        {
            get => String.Empty;
            set {}
        }
        
         #endregion
        #endregion

        #region [ Default Data Retrievation ]

         private string GetDefaultImprint()
         {
             // Reads the library wire once; a null wire gives the empty string, which leaves
             // Imprint's lazy default unset.
             var wire = LibEntity;
             return wire != null ? wire.Imprint.ValueHolder.StrVal : string.Empty;
         }       

        
        #endregion

        #region [ OccWireBase ]

        /// <summary>
        /// The explicit checks run before the base, so these names are shown or hidden whatever the
        /// base decides: per-item cost and weight are hidden, while per-unit ones are shown. Names
        /// not listed here fall back to base.ShowProperty.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if ("CostPerItem" == name) 
                return false;
            if ("WeightPerItem" == name) 
                return false;
            if ("CostPerItem_RP" == name) 
                return false;
            if ("WeightPerItem_RP" == name) 
                return false;

            if ("CostPerUnit" == name) 
                return true;
            if ("WeightPerUnit" == name) 
                return true;
            if ("MaterialCode" == name) 
                return true;
            if ("Imprint" == name) 
                return true;
            if ("OutsideDiameter" == name) 
                return true;
            if ("CoreSize" == name) 
                return true;
            
            return base.ShowProperty(name);
        }
        #endregion

        #region [ IOccPropertyTransfer ]

        public virtual void TransferPropertiesToTargetOccurrence(IOccPropertyTransfer targetOccurrence)
        {
            // Only targets that are also OccWireBaseEC receive anything; other
            // IOccPropertyTransfer targets are left unchanged.
            if (targetOccurrence is OccWireBaseEC targetWire)
            {
                // Clones the holder, so source and target never share one; a null source length
                // sets the target's to null. Going through the property setter marks the document
                // dirty.
                targetWire.Length_VH = Length_VH?.Clone();
                // Reading Imprint first materialises the library default, so a source whose
                // library wire has an imprint passes an explicit string rather than an empty one.
                targetWire.Imprint = Imprint;
            }
        }

        #endregion
    }  
}
