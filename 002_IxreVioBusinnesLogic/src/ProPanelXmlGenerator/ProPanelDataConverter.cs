/*
 * Builds the XML document that describes layout spaces to generate: a versioned root holding an
 * openProject element for the project path, one generateLayoutSpace element per macro data item,
 * and a closing closeProject element. ConvertToXml is the entry point; it runs GetXmlDocument,
 * which descends through the per-item builders for placement options, rails with their functions
 * and filters, mounting points with parts, and parameters. The macro data sequence is enumerated
 * afresh on every conversion, and nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Connector;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    /// <summary>
    /// Provides methods to create the proPanelDatas xml-file.
    /// </summary>
    internal class ProPanelDataConverter
    {
        #region Constants

        /// <summary>
        /// Values for the XML declaration and for the version attribute on the root element.
        /// </summary>
        private const string XmlVersion = "1.0";
        private const string XmlEncoding = "UTF-8";
        private const string XmlStandalone = "no";
        private const string RootTag = "LordemexRoot";
        private const string RootTagVersionAttribute = "version";
        private const string RootTagVersion = "1.1";
        private const string GenerateLayoutSpaceTag = "generateLayoutSpace";
        private const string RowTag = "Row";
        private const string AbsPathTag = "absPath";
        private const string VariantTag = "variant";
        private const string LayoutSpaceNameTag = "layoutSpaceName";
        private const string LayoutSpaceDescTag = "layoutSpaceDesc";
        private const string RemoveTag = "remove";

        private const string PlacementOptionTag = "placementOptions";

        private const string PlacingSettingTag = "placingSetting";
        private const string RotationAngleTag = "rotationAngle";
        private const string HandleTag = "handle";
        private const string ConsiderMountingClearanceInOffsetTag = "considerMountingClearanceInOffset";
        private const string OffsetXTag = "offsetX";
        private const string OffsetYTag = "offsetY";
        private const string SpacingTag = "spacing";
        private const string PlacingModeTag = "placingMode";
        private const string IncludeMountingClearanceTag = "includeMountingClearance";
        private const string MountingClearanceValueTag = "mountingClearanceValue";

        private const string InsertRailTag = "rail";
        private const string MountingPointTag = "mountingPoint";
        /// <summary>
        /// RailName, PlacableFunctionNameTag, MountingPointNameTag and VariableNameTag all hold
        /// "name"; they name attributes on different elements, so sharing the value causes no
        /// clash.
        /// </summary>
        private const string RailName = "name";
        private const string OriginRailName = "originName";
        private const string PlacableFunctionTag = "placeableFunction";
        private const string PlacableFunctionNameTag = "name";
        private const string PlacableFunctionIdTag = "p8ObjectID";
        private const string MountingPointNameTag = "name";
        private const string PartTag = "part";
        private const string NumberTag = "number";
        private const string DtTag = "deviceTag";
        private const string VariableTag = "parameter";
        private const string VariableNameTag = "name";
        private const string OpenProjectInstructionName = "openProject";
        private const string OpenProjectExclusiveAttributeName = "exclusive";
        private const string OpenProjecFileNameAttributeName = "fileName";
        private const string CloseProjectInstructionName = "closeProject";

        #endregion

        /// <summary>
        /// Written into the openProject element's fileName attribute.
        /// </summary>
        private readonly string _projectPath;
        /// <summary>
        /// Its enumeration order sets the order of the generateLayoutSpace elements.
        /// </summary>
        private readonly IEnumerable<IProPanelMacroData> _macroDatas;

        public ProPanelDataConverter(string projectPath, IEnumerable<IProPanelMacroData> macroDatas)
        {
            _projectPath = projectPath;
            _macroDatas = macroDatas;
        }

        #region Creating XML

        /// <summary>
        /// Generate XML-file with all datas.
        /// </summary>
        private XDocument GetXmlDocument()
        {
            var xDoc = new XDocument(new XDeclaration(XmlVersion, XmlEncoding, XmlStandalone));

            xDoc.Add(new XElement(RootTag, new XAttribute(RootTagVersionAttribute, RootTagVersion)));
            xDoc.Root.Add();
            // Children are added in sequence, so the output opens the project, lists every layout
            // space, then closes it; moving one of these Add calls reorders the elements.
            var openProjectInstruction = GetOpenProjectInstruction();
            xDoc.Root.Add(openProjectInstruction);
            // Adding a list adds each element in it, so an empty sequence puts nothing between the
            // open and close elements.
            xDoc.Root.Add(AddPropanelMacroDataTags());
            var closeProjectInstruction = GetCloseProjectInstruction();
            xDoc.Root.Add(closeProjectInstruction);

            return xDoc;
        }

        private XElement GetCloseProjectInstruction()
        {
            return new XElement(CloseProjectInstructionName);
        }

        private XElement GetOpenProjectInstruction()
        {
            var openProjectTag = new XElement(OpenProjectInstructionName);
            // A null project path leaves the fileName attribute out, since SetAttributeValue
            // removes an attribute given null.
            openProjectTag.SetAttributeValue(OpenProjecFileNameAttributeName, _projectPath);
            // The exclusive flag is always false and is written as the text "false".
            openProjectTag.SetAttributeValue(OpenProjectExclusiveAttributeName, false);
            return openProjectTag;
        }

        /// <summary>
        /// Add macro-datas to the xml-file.
        /// </summary>
        private List<XElement> AddPropanelMacroDataTags()
        {
            var xElements = new List<XElement>();

            foreach (var proPanelMacroData in _macroDatas)
            {
                xElements.Add(CreateProPanelNode(proPanelMacroData));
            }

            return xElements;
        }

        /// <summary>
        /// Create the main-node with all children-elements and the attributes.
        /// </summary>
        private XElement CreateProPanelNode(IProPanelMacroData proPanelMacroData)
        {
            var mainNode = new XElement(GenerateLayoutSpaceTag);
            // Null strings leave their attributes out, so a missing path, variant, name,
            // description or Remove value is omitted; Row is an int and is always written, 0
            // included.
            mainNode.SetAttributeValue(RowTag, proPanelMacroData.Row);
            mainNode.SetAttributeValue(AbsPathTag, proPanelMacroData.AbsPath);
            mainNode.SetAttributeValue(VariantTag, proPanelMacroData.Variant);
            mainNode.SetAttributeValue(LayoutSpaceNameTag, proPanelMacroData.LayoutSpaceName);
            mainNode.SetAttributeValue(LayoutSpaceDescTag, proPanelMacroData.LayoutSpaceDesc);
            mainNode.SetAttributeValue(RemoveTag, proPanelMacroData.Remove);

            // Children follow a fixed order: placement options, rails, mounting points, then
            // parameters; each group is skipped when its reference is null, and an empty list adds
            // nothing.
            if (proPanelMacroData.PlacementOption != null)
            {
                mainNode.Add(AddPlacementsOptionsTag(proPanelMacroData.PlacementOption));
            }

            if (proPanelMacroData.Rails != null)
            {
                foreach (var rail in proPanelMacroData.Rails)
                {
                    mainNode.Add(CreateRailNode(rail));
                }
            }

            if (proPanelMacroData.MountingPoints != null)
            {
                foreach (var mountingPoint in proPanelMacroData.MountingPoints)
                {
                    mainNode.Add(CreateMountingPointNode(mountingPoint));
                }
            }

            if (proPanelMacroData.Variables != null)
            {
                foreach (var variable in proPanelMacroData.Variables)
                {
                    mainNode.Add(CreateVariableNode(variable));
                }
            }

            return mainNode;
        }

        /// <summary>
        /// Add the user-seleted options to the xml.
        /// </summary>
        private XElement AddPlacementsOptionsTag(IPropanelPlacementOptionsData placementsOption)
        {
            // A null option value still yields an element, just empty, because XElement ignores
            // null content, so all nine option elements are always present.
            var placementOptionsTagNodes = new List<XElement>
            {
                new XElement(HandleTag, placementsOption.Handle),
                new XElement(ConsiderMountingClearanceInOffsetTag, placementsOption.ConsiderMountingClearanceInOffset),
                new XElement(OffsetXTag, placementsOption.OffsetX),
                new XElement(OffsetYTag, placementsOption.OffsetY),
                new XElement(SpacingTag, placementsOption.Spacing),
                new XElement(PlacingModeTag, placementsOption.PlacingMode),
                new XElement(IncludeMountingClearanceTag, placementsOption.IncludeMountingClearance),
                new XElement(MountingClearanceValueTag, placementsOption.MountingClearanceValue),
            };

            // Added after the list is built, so rotationAngle is the last child, after
            // mountingClearanceValue.
            placementOptionsTagNodes.Add(new XElement(RotationAngleTag, placementsOption.RotationAngle));

            var placingOptionsTag = new XElement(PlacementOptionTag, placementOptionsTagNodes);
            // PlacingSetting goes on the wrapper as an attribute rather than as a child element;
            // null leaves it out.
            placingOptionsTag.SetAttributeValue(PlacingSettingTag, placementsOption.PlacingSetting);

            return placingOptionsTag;
        }

        /// <summary>
        /// Create the xml node for the mounting-point.
        /// </summary>
        private XElement CreateMountingPointNode(MountingPoint mountingPoint)
        {
            var mountingPointNode = new XElement(MountingPointTag);
            mountingPointNode.SetAttributeValue(MountingPointNameTag, mountingPoint.Name);

            // Part must be non-null because its members are read without a check; its variant
            // attribute reuses VariantTag, the same name the layout space element uses.
            var partTag = new XElement(PartTag);
            partTag.SetAttributeValue(NumberTag, mountingPoint.Part.Number);
            partTag.SetAttributeValue(DtTag, mountingPoint.Part.Dt);
            partTag.SetAttributeValue(VariantTag, mountingPoint.Part.Variant);

            mountingPointNode.Add(partTag);

            return mountingPointNode;
        }
        
        /// <summary>
        /// Create the xml node for the variables.
        /// </summary>
        private XElement CreateVariableNode(Variable variable)
        {
            var mountingPointNode = new XElement(VariableTag, variable.Val);
            mountingPointNode.SetAttributeValue(VariableNameTag, variable.Name);
            return mountingPointNode;
        }

        /// <summary>
        /// Create the xml node for the rail.
        /// </summary>
        private XElement CreateRailNode(Rail rail)
        {
            var railNode = new XElement(InsertRailTag);
            railNode.SetAttributeValue(RailName, rail.Name);
            railNode.SetAttributeValue(OriginRailName, rail.OriginName);

            // PlacableFunctions is enumerated without a null check, so a rail needs a list here,
            // even if empty.
            foreach (var placableFunction in rail.PlacableFunctions)
            {
                railNode.Add(CreatePlacabeFunctionNode(placableFunction));
            }

            // The filter is serialized separately and appended after the function elements; Rail's
            // constructor supplies an empty one, but a null assigned later throws inside the
            // serializer.
            var filteringCriteriaNode = StructureCriteriaFilterSerializer.ToXElement(rail.FilteringCriteria);
            railNode.Add(filteringCriteriaNode);
            return railNode;
        }

        /// <summary>
        /// Create the xml node for the placable function.
        /// </summary>
        private XElement CreatePlacabeFunctionNode(PlacableFunction placableFunction)
        {
            var placableFunctionNode = new XElement(PlacableFunctionTag);
            placableFunctionNode.SetAttributeValue(PlacableFunctionNameTag, placableFunction.Name);
            // A null id leaves the p8ObjectID attribute out.
            placableFunctionNode.SetAttributeValue(PlacableFunctionIdTag, placableFunction.P8ObjectID);

            return placableFunctionNode;
        }

        #endregion

        public ProPanelXmlDocument ConvertToXml()
        {
            // Each call builds a new XDocument, so repeated calls pick up changes made to the
            // macro data items in between.
            return new ProPanelXmlDocument(GetXmlDocument());
        }
    }
}
