/*
 * Virtual dummy pin, whose displayed name and full pin name are both its connection point
 * designation string. The name setter ignores assignments. Its color is kept in a serialized
 * PinInfo, and its add-on length is exposed through the API as FixedExtraLength. Init sets up the
 * pin info, length and designation only when the organizer is a designer. Property visibility is
 * decided first by OccDummyPin.DisplayProperty, with the base class used as a fallback.
 */
using System;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsAuxiliaryVirtualPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "OccWdAuxiliaryVirtualPin", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ParentRefDes", "PreferedPlating", "CavitySize", "StripLength", "MultiWireTerminal", "FunctionDefinitionName", "Customized" })]
    [ApiPropertyRedefine(ApiName = "FixedExtraLength", PropertyType = "LengthProperty", Style = PropertyStyle.Default,
        IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, IsRpEnabled = GenerateRpProperty.None,
        IsRpReadOnly = true, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/FixedExtraLength/*", HpdName = "AddOnLength")]
    [SerializedClass("o3_dpinvirt")]
    public class OccDummyPinVirtual : OccVirtualPin, IUVPDOccPin
    {
        // Serialized under "dp_pi". It holds the pin's color and descriptive data, and Color reads
        // and writes through it.
        [Serialized("dp_pi")]
        protected PinInfo _pi;
        /// <summary>Initializes a new instance of the OccDummyPinVirtual class per deserialization.</summary>
        public OccDummyPinVirtual() 
        {
            Init();
        }
        public OccDummyPinVirtual(FlexBaseOrganizer organizer) : base(organizer) 
        {
            Init();
        }
        /// <summary>
        /// Initializer for all constructors
        /// </summary>
        protected void Init()
        {
            // The length, pin info and designations are created only for a designer organizer. A
            // new PinInfo is made only when none exists, so data already present in _pi is kept.
            // The default color comes from the designer's DummyPinColor setting.
            this._type = OCC_TYPE.wDUMMY_PIN;
            if (_organizer is FlexDesigner)
            {
                _addOnLength = new ValueHolder(0, _organizer.Project.Settings.Units.Length);
                if (_pi == null) _pi = new PinInfo(this.Name, this.Name, false, false, false, 0, "", ((FlexDesigner)_organizer).Settings.DummyPinColor, 0, 0, PinType.Undefined);
                // The pin's own name becomes its single connection point designation. Name and
                // FullPinName are then derived from that designation.
                _connectionPointDesignations = new StringList(this._name.Enumerate());
            }
        }
        [ApiProperty(ApiName = "Color", PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Read, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*")]
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public override FlexColor Color
        {
            get
            {
                // Without pin info the color reads as FlexColor(0), and a write is ignored without
                // marking the document dirty.
                if (PinInfo != null) return PinInfo.Color;
                else return new FlexColor(0);
            }
            set
            {
                if (PinInfo != null)
                {
                    PinInfo.Color = value;
                    SetDocumentDirty();
                }
            }
        }
        [Editable(Name = "pgnAddOnLength", Description = "pgdAddOnLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder AddOnLength
        {
            set
            {
                // Marks the document dirty and refreshes the tree-view name after storing the new
                // length.
                _addOnLength = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
            get
            {
                // Reads through GetAddOnLength, so the stored holder is returned wrapped as a
                // length-class property.
                return (GetAddOnLength().ValueHolder);
            }
        }
        public override string Name
        {
            get
            {
                return ConnectionPointDesignationsString;
            }
            set
            {
                //do nothing
            }
        }
        [Editable(Name = "pgnFullPinName", Description = "pgdFullPinName", Category = "pgcGeneral", ReadOnly = true)]
        public override string FullPinName
        {
            get
            {
                return ConnectionPointDesignationsString;
            }
        }
        public override Property GetAddOnLength()
        {
            return new Property(UNIT_CLASS.LENGTH, _addOnLength);
        }
        public override PinInfo PinInfo
        {
            get
            {
                return _pi;
            }
            set
            {
                _pi = value;
            }
        }
        public override bool MultiWireTerminal
        {
            // Always reports false. Assignments are ignored.
            get { return false; }
            set { return; }
        }
        public override bool ShowProperty(string name)
        {
            // DisplayProperty gives a three-way answer: true or false decides the property
            // directly, and null defers to the base class.
            bool? tmp = OccDummyPin.DisplayProperty(name);
            if (tmp == null) return base.ShowProperty(name);
            else return tmp.Value;
        }
        public override void BeforeSerialize()
        {
            base.BeforeSerialize();
        }
    }
}
