/*
 * Implements a label occurrence that hangs on a wire or cable and shows text built from its
 * library template. GenerateLabelText finds the master occurrence through the parent organizer's
 * relations and fills the template's $...$ placeholders from that master, its top cable and its
 * end pins. LabelText regenerates and caches the text on every read unless CustomizedText is set.
 * Colour and line width live in serialized fields, and the colour is mirrored to and from the
 * renderable while graphics are attached. ToFlatPoint turns the label into a flat label that
 * carries the same library reference, colour, name and width.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.CodeGenAttributes;
using System.Linq;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    [Serializable]
    [ApiClass(ApiName = "OccWsLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, GenerateAccessEnd = false)]
    [ApiClass(ApiName = "OccWdLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation, GenerateAccessEnd = false)]
    [ApiClass(ApiName = "BaseWsLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "BaseWdLabel", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Documentation)]
    [SerializedClass("o3_label")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "MaxDiameter_VH" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D", "Supplier", "Manufacturer", "InBom", "P8Exportable", "PathInterpolationRadius_VH", "PathInterpolationRadiusReal_VH", "Width_VH", "CustomizedText", "Color", "Anchored" }, IgnoreOnlyInClassApiNames = new[] { "OccWsLabel", "OccWdLabel" })]
    [ApiPropertyRedefine(ApiName = "Width", PropertyType = "LengthProperty", DocumentationPath = @"docs/members[@name='Properties']/Size/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = false, HpdName = "Width_VH", DataRequest = ApiDataReaderRequest.Read)]
    [ApiPropertyRedefine(ApiName = "Color", PropertyType = "ColorProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*", IsReadOnly = false, HpdName = "Color", DataRequest = ApiDataReaderRequest.Read)]
    public class OccLabel : OccTie, ITypedGraphOcc<R3DFlexiblePointBase>, ILibraryPart, IOccLabel {
        /// <summary>
        /// Hodnota textu Labelu
        /// </summary>
        [SerializedAttribute("lbl3dtext")]
        protected string _text;

        /// <summary>
        /// Text Labelu je customizovany
        /// </summary>
        [SerializedAttribute("lbltxtcust")]
        protected bool _customizedText;

        /// <summary>
        /// Barva kótovacího prvku
        /// </summary>
        [SerializedAttribute("tc")]
        protected FlexColor _col;

        /// <summary>
        /// sirka linky
        /// </summary>
        [SerializedAttribute("w")] protected ValueHolder _width;

        #region Methods

        /// <summary>
        /// Vygeneruje text vodice/kabelu ve labelu
        /// </summary>
        /// <param name="label"><see cref="IOccLabel"/></param>
        /// <returns>Vysledny text</returns>
        public static string GenerateLabelText(IOccLabel label) {
            var result = "";
            // With no parent organizer no relations can be resolved, so the result is an empty
            // string rather than the raw template.
            if (((BaseOccurrence)label).GetParentOrganizer() == null) return "";
            var lif = label.GetLibEntity() as Label;
            var lbltxt = lif.LabelText.ValueHolder.StrVal;
            // Only a template that contains '$' goes through substitution; any other template is
            // returned as it is.
            if (lbltxt.Contains("$")) {
                // Masters linked by the label relation are preferred; if there are none, any wire
                // master of the label is used instead.
                var masters = ((BaseOccurrence)label).GetParentOrganizer().GetMasterOccs((BaseOccurrence)label, RelationType.RelLabel);
                if (masters.Count == 0) {
                    masters = ((BaseOccurrence)label).GetParentOrganizer().GetMasterOccsIs<IOccWire, BaseOccurrence>((BaseOccurrence)label).ToList();
                }

                // With no master at all, the template is returned unchanged, placeholders
                // included.
                if (masters.Count == 0) return lbltxt;
                // f always stays the first master and supplies $NAME$ and the pin data, while occ
                // may be redirected to a top cable for the cable-level placeholders.
                BaseOccurrence f = masters[0];
                BaseOccurrence occ = masters[0];

                if (occ.ObjectIs<IOccWire>() && (occ as IOccWire).Independent == false && (occ as OccWire) != null && (occ as OccWire).GetTopCable() != null) {
                    occ = (occ as OccWire);
                }

                if (occ.ObjectIs<IOccCablesSubpart>()) {
                    occ = (f as IOccCablesSubpart).GetTopCable() as BaseOccurrence;
                }

                // A flat cable master is used directly and not replaced by a parent cable.
                if (occ.ObjectIs<OccFlatCable>()) {
                    occ = f;
                }

                if (occ == null) occ = f;
                LibEntity par = occ.GetLibEntity();
                // The version placeholder becomes empty when the chosen occurrence has no library
                // entity.
                string version = par == null ? "" : par.Version.ValueHolder.StrVal;
                // Example: template "$NAME$:$PIN1$" for wire W1 whose first node connects to pin
                // A3 gives "W1:A3".
                result = lbltxt.Replace("$NAME$", f.Name);
                result = result.Replace("$CABLE$", occ.Name);
                result = result.Replace("$VERSION$", version);
                result = result.Replace("$CROSSREFFERENCE$", occ.GetFirstCrossReferenceNr().Name);
                result = result.Replace("$INTERNAL$", occ.GetFirstInternalNr().Name);
                result = result.Replace("$SUPPLIER$", occ.GetCurrentSupplier().Name);

                // Pin and connector placeholders are filled only for a wire with exactly two
                // nodes, with nodes[0] giving the 1 values and nodes[1] the 2 values; a node with
                // no connected pin leaves its placeholders for the cleanup below.
                if (f is IOccWire) {
                    List<OccNode> nodes = (f as IOccWire).GetNodes();
                    if (nodes.Count == 2) {
                        var n1 = nodes[0];
                        var n2 = nodes[1];
                        var p1 = n1.GetConnectedPin();
                        var p2 = n2.GetConnectedPin();
                        if (p1 != null) {
                            result = result.Replace("$PIN1$", p1.Name);
                            if (p1.PinParentPart != null)
                                result = result.Replace("$CONNECTOR1$", p1.PinParentPart.Name);
                        }

                        if (p2 != null) {
                            result = result.Replace("$PIN2$", p2.Name);
                            if (p2.PinParentPart != null)
                                result = result.Replace("$CONNECTOR2$", p2.PinParentPart.Name);
                        }
                    }
                }

                //vycisteni vsech nezaplnenych promennych                       
                result = result.Replace("$NAME$", string.Empty);
                result = result.Replace("$CABLE$", string.Empty);
                result = result.Replace("$VERSION$", string.Empty);
                result = result.Replace("$CROSSREFFERENCE$", string.Empty);
                result = result.Replace("$INTERNAL$", string.Empty);
                result = result.Replace("$SUPPLIER$", string.Empty);
                // Only the listed placeholder names are blanked; any other $...$ token stays in
                // the result.
                result = result.Replace("$CONNECTOR1$", string.Empty);
                result = result.Replace("$CONNECTOR2$", string.Empty);
                result = result.Replace("$PIN1$", string.Empty);
                result = result.Replace("$PIN2$", string.Empty);
            } else {
                result = lbltxt;
            }
            return result;
        }

        #endregion

        #region Constructors

        // Every constructor sets the occurrence type to label.
        public OccLabel() {
            _type = OCC_TYPE.wLABEL;
        }

        public OccLabel(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion) {
            _type = OCC_TYPE.wLABEL;
        }


        // Library GUID and numeric version (truncated to int) identify the library part, then
        // width and colour are taken from the library entity; assigning Width_VH also triggers
        // Update().
        public OccLabel(FlexBaseOrganizer organizer, Label libEnt)
            : this(organizer, libEnt.GUID, (int)libEnt.Version.ValueHolder.NumVal) {
            Width_VH = libEnt.Width.ValueHolder;
            Color = (FlexColor)libEnt.Color;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Barva kóty
        /// </summary>
        /// <exception cref="Exception">Nastala výjimka</exception>
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcGeneral")]
        public override FlexColor Color {
            // While graphics are attached the renderable's colour is read back into _col, so the
            // field follows colour changes made on the renderable.
            get {
                if (_graphicsAttached) {
                    var ren = ToTypedRenderable();
                    _col = ren.Color;
                }
                return _col;
            }
            set {
                _col = value;
                // The field is always written, and the renderable too when graphics are attached,
                // so the colour survives detaching graphics.
                if (_graphicsAttached) {
                    ToTypedRenderable().Color = value;
                }
            }
        }


        /// <summary>
        /// Použitá šírka spoje
        /// </summary>
        /// <value>Šírka spoje</value>
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder Width_VH {
            get { return _width; }
            set {
                _width = value;
                // Every width assignment calls Update() so the new width takes effect.
                Update();
            }

        }


        [Editable(Name = "pgnLabelText",
          Description = "pgdLabelText",
          Category = "pgcGeneral",
          UnitClass = UNIT_CLASS.STRING,
          Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlLabelText, QUADATO.Harness.Designer")]
        [ForceRefresh]
        public OccLabel LabelTextPG {
            // Returns the label itself so the custom property-grid editor gets the whole
            // occurrence; assigned values are ignored.
            get { return this; }
            set { }
        }

        /// <summary>
        /// Jestli je text labelu customizovany
        /// <para>Ak je customizovany nepozaduje se jeho prepisovani pri zmene vodice/kabelu odkazujiciho sa na Label</para> 
        /// </summary>
        /// <value>⊤ = je customizovany, ⊥ instance je považovaná za standardní</value>
        [ApiProperty(ApiName = "Customized", PropertyType = "BooleanProperty", DocumentationPath = @"docs/members[@name='Properties']/Customized/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", DataRequest = ApiDataReaderRequest.Read)]
        public bool CustomizedText {
            get { return _customizedText; }
            set {
                _customizedText = value;
                SetDocumentDirty();
                //Specialne je dirty cely dokument kvuli redrawnuti
                ResetTreeViewName();
            }
        }


        public string LabelText {
            get {
                // A customized label returns the stored text; otherwise each read regenerates it
                // from the template and master and caches it in _text.
                if (_customizedText)
                    return _text;

                _text = GenerateLabelText(this);
                return _text;
            }
            set {
                // Setting the text does not set CustomizedText; unless that flag is also set, the
                // next read of LabelText overwrites this value.
                _text = value;
                SetDocumentDirty();
                //Specialne je dirty cely dokument kvuli redrawnuti
                ResetTreeViewName();
            }
        }

        protected Label LibEntityLabel {
            // Null when the library entity is not a Label.
            get { return this.GetLibEntity() as Label; }
        }



        #endregion

        #region Overrides

        public override void AfterFullLoaded(bool graphicsLoaded) {


            // After loading, the width is taken from the renderable, cloned, when it has one, and
            // only then does base processing run.
            var ren = ToTypedRenderable();
            if (ren != null)
                if (ren._width != null)
                    _width = ren._width.Clone();
            base.AfterFullLoaded(graphicsLoaded);
        }

        public override bool IsExportable {
            get { return true; }
        }


        public override bool ShowProperty(string name) {
            // Color is always shown, even if the base class would hide it.
            if (name == "Color")
                return true;

            // Exportable3D is forced visible only when the owning designer's settings export
            // labels; otherwise the base class decides.
            if (name == "Exportable3D" && IsExportable == true) {
                var fd = this._organizer as FlexDesigner;
                if (fd?.Settings.ExportLabels == true)
                    return true;
            }

            if (!base.ShowProperty(name))
                return false;

            // MaxDiameter_VH is always hidden, matching MaxDiameter being fixed at 0.
            if (name == "MaxDiameter_VH")
                return false;

            return true;
        }


        public override float MaxDiameter {
            get { return 0f; }
        }

        protected override R3DControlPoint CreateRenderable(Point3 center, float radius) {
            // The 3D label renderable is created with the current colour.
            return new R3DWireLabel(center, radius, RndParams) { Color = Color };
        }

        public override void AfterDeserialize() {
            base.AfterDeserialize();

            // After deserialization the label is always made dependent, whatever value was stored.
            _independent = false;

        }

        public override IFlatPoint ToFlatPoint(Point3 center, Vector3Pair orientation, float width, float height) {
            // The flat copy gets the same library ID, version, colour and name, plus a cloned
            // width so the two objects do not share one value holder.
            var br = new OccLabelFlat(ParentOrganizer, LibID, LibVersion) {
                Color = Color,
                Name = Name,
                Width_VH = Width_VH.Clone()
            };

            // The flat renderable is created explicitly through the four-argument overload and
            // added to the current view's scene before graphics are attached; height and width are
            // passed in that order to match its parameters.
            br.AddRenderable(br.CreateRenderable(center, orientation, height, width), ParentOrganizer.CurrentView.Scene);
            br.AttachGraphics(null);
            return br;
        }

        public R3DFlexiblePointBase ToTypedRenderable() {
            // Null when there is no renderable or it is not a flexible point renderable.
            return GetRenderable() as R3DFlexiblePointBase;
        }
        #endregion
    }
}
