using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    /// <summary>
    /// Occurrence of the Wiring System Annotation (general annotation of the part). 
    /// Wiring System Annotations are connected directly with the Wiring System parts.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccWsAnnotation", GenerateUserDefinedProperties = false)]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdAnnotation", GenerateUserDefinedProperties = false)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "Exportable3D" , "Supplier", "Manufacturer", "InBom", "P8Exportable", "Anchored" })]
    [SerializedClass("o3_annot")]
    public class OccAnnotation : BaseGraphOccWsp, IParentDependent {
        [NonSerialized]
        private BaseOccurrence _parentOcc;


        /// <summary>C tor compatible with persistence, should not be used for creation</summary>
        [SuppressMessage("Style", "IDE0022:Use expression body for methods", Justification = "Better readability")]
        public OccAnnotation() {
            Init();
        }

        /// <summary>
        /// C ctor for WD
        /// </summary>
        /// <param name="organizer">Organizer new object should be added to</param>
        [SuppressMessage("Style", "IDE0022:Use expression body for methods", Justification = "Better readability")]
        public OccAnnotation(FlexBaseOrganizer organizer) : base(organizer, true) {
            Init();
        }

        /// <summary>Init function</summary>
        private void Init() {
            // Init runs in both constructors, so objects created by persistence and by the
            // organizer start with the same type, tree visibility and disabled actions.
            _type = _type = OCC_TYPE.wANNOTATION;
            _treeNodeVisible = true;
            // New annotations start independent. AfterFullLoaded sets this flag again from the
            // relations.
            _independent = true;
            // Rotate and Scale are disabled. An annotation can only be moved.
            _disabledActions = GetDefaultDisabledActions();
        }

        /// <summary>
        /// Gets the wiring system annotation
        /// </summary>
        private R3DAnnotation GetAnnotation() {
            // This returns null when the renderable is missing or is not an R3DAnnotation. Every
            // editable property below then fails with a null reference, so the renderable must
            // exist before Text, the colours or Font are read or set.
            return GetRenderable() as R3DAnnotation;
        }

        /// <summary>
        /// Returns disabled actions
        /// </summary>
        public override OccurrenceActionType GetDefaultDisabledActions() {
            return OccurrenceActionType.Rotate |
                   OccurrenceActionType.Scale;
        }

        /// <summary>
        /// Signals that occurrence received a command
        /// </summary>
        /// <param name="origInvoker">Original invoker</param>
        /// <param name="forcedInvoker">Object that needs to be filled and returned as command invoker</param>
        /// <param name="prevInvoker">Previous command invoker</param>
        /// <param name="action">Relation action type</param>
        /// <param name="relHolder">Relation holder that is executing the action</param>
        /// <param name="data">Data from the previous relation holder in chain</param>
        /// <param name="outForcedInvoker">Returns set forcedInvoker</param>
        /// <param name="outContinue">Should relation continue execution of other actions or not</param>
        /// <param name="outAction">Modifies actual relation action processed in the relation holder</param>
        /// <param name="outData">Data that should be passed to the next relation holder in chain</param>
        /// <param name="useSnapshot">If true it was requested that transaction is created</param>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
            out RelationAction outAction, out object outData, bool useSnapshot) {

            List<DynamicCommandItem> dynamicCommands = new List<DynamicCommandItem>();
            outData = null;
            outContinue = true;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;

            if (action == RelationAction.Translation ||
               action == RelationAction.Rotation ||
               action == RelationAction.Scale ||
               action == RelationAction.SetTransform) {
                //When graphic operation is send and the send is not from annotation (origInvoker is not the place where the whole process started)
                if (data != null && !(origInvoker is OccAnnotation)) {
                    //Child should take transformation only if it is still master of the parent
                    BaseOccurrence master = _organizer.GetMasterOccsFirst(this); //Get the master occurrence of this occurrence
                    // The transform is applied only when a master is found and it is the object
                    // that forwarded the signal.
                    if (master != null && master == prevInvoker) {
                        dynamicCommands = HandleTransformations(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot); //do the transformation
                    }

                    // The outputs from HandleTransformations are discarded. The annotation always
                    // reports continue with no action, data or forced invoker, so it never changes
                    // how the chain goes on.
                    outData = null;
                    outContinue = true;
                    outAction = RelationAction.Nothing;
                    outForcedInvoker = null;
                }
            } else if (action == RelationAction.Deleted) {
                //Send Detach in case when the parent is either deleted or is changed
                if (!(origInvoker is OccAnnotation)) {
                    DynamicCommandItem dynCmdItem = new DynamicCommandItem(this, DynamicCommands.Detach, null);
                    outContinue = false;
                    outAction = RelationAction.Deleted;
                    outData = null;
                    dynamicCommands.Add(dynCmdItem);
                }
            }

            return dynamicCommands;
        }

        #region parent
        private BaseOccurrence GetParent() {
            // The parent is looked up once and cached. The field is NonSerialized, so it is empty
            // again after load. A later change of master is not seen through this cache.
            if (_parentOcc == null) {
                _parentOcc = _organizer.GetMasterOccsFirst(this);
            }
            return _parentOcc;
        }

        #endregion
        #region user editable properties

        /// <summary>
        /// Gets/sets the text displayed within the Annotation
        /// </summary>
        [ApiProperty(ApiName = "Text", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/TextAnnotation/*", PropertyType = "TextProperty",
            DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnText", Description = "pgdText", Category = "pgcGeneral")]
        public string Text {
            get {
                // The text, colours and font live only in the renderable, and this occurrence
                // keeps no copy.
                return GetAnnotation().Text;
            }
            set {
                GetAnnotation().Text = value;
            }
        }

        /// <summary>
        /// Gets/sets the color of the annotation's text
        /// </summary>
        [ApiProperty(ApiName = "TextColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/TextColor/*", PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnTextColor", Description = "pgdTextColor", Category = "pgcAppearance")]
        public FlexColor TextColor {
            get {
                return GetAnnotation().TextColor;
            }
            set {
                GetAnnotation().TextColor = value;
            }
        }

        /// <summary>
        /// Gets/sets the background color of the Annotation
        /// </summary>
        [ApiProperty(ApiName = "BackgroundColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/BackgroundColor/*", PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnBackgroundColor", Description = "pgdBackgroundColor", Category = "pgcAppearance")]
        public FlexColor BackgroundColor {
            get {
                return GetAnnotation().BackgroundColor;
            }
            set {
                GetAnnotation().BackgroundColor = value;
            }
        }

        /// <summary>
        /// Gets/sets the color of the line that joins Annotation with an element
        /// </summary>
        [ApiProperty(ApiName = "LineColor", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LineColor/*", PropertyType = "ColorProperty",
            DataRequest = ApiDataReaderRequest.Occurrence)]
        [Editable(Name = "pgnLineColor", Description = "pgdLineColor", Category = "pgcAppearance")]
        public FlexColor LineColor {
            get {
                return GetAnnotation().LineColor;
            }
            set {
                GetAnnotation().LineColor = value;
            }
        }

        /// <summary>
        /// Gets/sets the font of the Annotation's text 
        /// </summary>
        [Editable(Name = "pgnFont", Description = "pgdFont",
            Category = "pgcAppearance", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FontEditor")]
        public FlexFont Font {
            get {
                return GetAnnotation().Font;
            }
            set {
                GetAnnotation().Font = value;
            }
        }

        #endregion

        /// <summary>
        /// Handles saving snapshot before processing the relation action. It is overriden because we need
        /// to pass additional parameters with the transformations.
        /// </summary>
        /// <param name="origInvoker">Original invoker</param>
        /// <param name="forcedInvoker">Object that needs to be filled and returned as command invoker</param>
        /// <param name="prevInvoker">Previous command invoker</param>
        /// <param name="action">Relation action type</param>
        /// <param name="relHolder">Relation holder that is executing the action</param>
        /// <param name="data">Data from the previous relation holder in chain</param>
        /// <param name="outForcedInvoker">Returns set forcedInvoker</param>
        /// <param name="outContinue">Should relation continue execution of other actions or not</param>
        /// <param name="outAction">Modifies actual relation action processed in the relation holder</param>
        /// <param name="outData">Data that should be passed to the next relation holder in chain</param>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
            out RelationAction outAction, out object outData) {

            if (action == RelationAction.Translation ||
                action == RelationAction.Detach) {
                // A snapshot is stored only for Move and Detach. A Detach moves the annotation
                // back to free space, so its translation, rotation, scale and matrix must be
                // recorded first for undo.
                _internalCustomStorage = new TransformSnapshot((Point3)Translation, (Point3)Rotation, (Point3)Scale, Transform.Matrix);
            }

            //Set default output arguments
            outData = null;
            // The action is passed through unchanged, unlike SendSignal, so the relation holder
            // still carries out the requested action.
            outAction = action;
            outContinue = true;
            outForcedInvoker = null;
        }

        /// <summary>Is used to filter changed items for dynamic change commands when transformation is made</summary>
        protected override bool FilterRotationDynamicCmdChangeItems(RelationAction action, ChangedItem chIt) {
            // For a rotation, only the Rotation change is kept in the dynamic command. Other
            // changed items are dropped. Every other action keeps all items.
            if (action == RelationAction.Rotation) {
                if (chIt.PropertyName == "Rotation")
                    return true;
                else
                    return false;
            }
            return true;
        }

        #region overrides

        /// <summary>
        /// After full load
        /// </summary>
        /// <param name="graphicsLoaded"></param>
        public override void AfterFullLoaded(bool graphicsLoaded) {
            base.AfterFullLoaded(graphicsLoaded);
            if (_organizer != null) {

                // _independent is rebuilt from the relations after load, not taken from the saved
                // state. An annotation with a master is dependent, and one without is independent.
                var masterOcc = _organizer.GetMasterOccsFirst(this);
                if (masterOcc != null) {
                    _independent = false;
                }
                else {
                    _independent = true;
                }
            }
        }

        /// <inheritdoc/>
        public override bool ShowProperty(string name) {
            // The base class can hide a property, and this method never shows it again. It only
            // hides more, namely the part, library, supplier and ordering data that has no meaning
            // for an annotation.
            if (!base.ShowProperty(name)) return false;

            if (name == "ElOptions") {
                return false;
            } else if (name == "InBom") {
                return false;
            } else if (name == "PG_Harness") {
                return false;
            } else if (name == "Properties") {
                return false;
            } else if (name == "Rotation_VH") {
                return false;
            } else if (name == "PG_SupplierID") {
                return false;
            } else if (name == "PG_ManufacturerID") {
                return false;
            } else if (name == "LibraryName") {
                return false;
            } else if (name == "LibraryVariant") {
                return false;
            } else if (name == "ERPNumber") {
                return false;
            } else if ("LeadTime" == name) {
                return false;
            } else if ("ManufacturingColor" == name) {
                return false;
            } else if ("Temperature" == name) {
                return false;
            } else if ("MinimumOrderQuantity" == name) {
                return false;
            } else if ("LeadTime_RP" == name) {
                return false;
            } else if ("Temperature_RP" == name) {
                return false;
            } else if ("MinimumOrderQuantity_RP" == name) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the element options
        /// </summary>
        public override List<string> ElOptionsIDs {
            get {
                // Before the annotation belongs to an organizer, or when it has no master, its own
                // options are returned. Otherwise the master's options are shown, so the
                // annotation follows its part.
                if (_organizer == null) {
                    return _elOptions;
                }
                BaseOccurrence master0 = _organizer.GetMasterOccsFirst(this);

                if (master0 != null) {
                    return master0.ElOptionsIDs;

                }
                return _elOptions;
            }

            // The setter is empty on purpose. Options come from the master, and assigned values
            // are dropped.
            set {

            }
        }
        /// <summary>
        /// Returns the complex entity representative occurrence;
        /// if one doesn't exist, returns itself
        /// </summary>
        public override BaseOccurrence GetComplexEntityRepresentative() {
            // A free annotation stands for itself as the complex entity. For cable unit and
            // assembly, it has no representative without a master.
            return GetFirstMaster() ?? this;
        }

        /// <summary>
        /// The cable unit representative
        /// </summary>
        public override BaseOccurrence GetCableUnitRepresentative() {
            // This returns null when there is no master, not the annotation itself.
            return GetFirstMaster()?.GetCableUnitRepresentative();
        }

        /// <summary>
        /// The assembly representative
        /// </summary>
        public override BaseOccurrence GetAssemblyRepresentative() {
            return GetFirstMaster();
        }

        void IParentDependent.UpdateAfterGraphicAttached(BaseGraphOcc parent) {
        }

        /// <summary>
        /// Notifies occurrence that a master representing it have changed visibility
        /// </summary>
        /// <param name="parent">Parent connected to that object</param>
        /// <param name="oldValue">Old value of visibility</param>
        /// <param name="newValue">New value of visibility</param>
        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue) {
            // Visibility follows the master directly. The old value is not checked, so the
            // annotation takes the master's new state even if it was hidden on its own.
            Visible = newValue;
        }

        BaseOccurrence GetFirstMaster() {
            var masters = GetMastersExceptVirtualGroup().ToList();
            // A control path master wins over any other master. With no masters the result is
            // null.
            return masters.OfType<OccControlPath>().FirstOrDefault() ?? masters.FirstOrDefault();
        }

        /// <summary>
        /// Notifies occurrence that a master representing it have changed visibility by user
        /// </summary>
        /// <param name="parent">Parent connected to that object</param>
        /// <param name="oldValue">Old value of visibility</param>
        /// <param name="newValue">New value of visibility</param>
        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue) {
            // User visibility is copied from the master in the same way.
            VisibleByUser = newValue;
        }
        #endregion
    }
}
