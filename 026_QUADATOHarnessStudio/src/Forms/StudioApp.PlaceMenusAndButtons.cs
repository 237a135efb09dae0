/*
 * Sets up the studio form's placement commands: the 3D right-click placement items, the 2D
 * placement items and the ribbon-bar buttons. One method, InitializePlaceMenusAndButtons, takes
 * every item through the same steps. It calls alpFront.SetAction with null as the second argument,
 * sets an image index and, where needed, a group break, then registers the item with langRes1
 * under an LRSOption. Last it assigns Name, Tag, Text and sometimes Tooltip. Every Tag begins with
 * '@'. A menu item and its ribbon counterpart carry the same Tag string and image index; for
 * example, mn2DPlaceBOMTable and btnPlaceBOMTable both get '@PlaceBOMTable' with index 94. Two
 * items, mn3DPlaceWireTerminalMenu and mn3DInsertAuxObjects, become submenus when their children
 * are attached through SubItems.AddRange.
 */
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Studio.Forms
{
	public partial class StudioApp : BaseApp
	{
		#region Right Click Menus

		/// <summary>
		/// Sets up placement menu items and ribbon buttons; twins share tag and image index.
		/// </summary>
		private void InitializePlaceMenusAndButtons()
		{


			// mn3DPlaceAssembly gets only its Tag and Text in this method; the block steps applied
			// to every later item are not run for it here.
			mn3DPlaceAssembly.Tag = "@btnCmdPlaceAssembly";
			this.mn3DPlaceAssembly.Text = "mnPlaceAsembly";
			// Each block that follows opens with the same call, passing the item and null to
			// alpFront.SetAction, before any of the item's own properties are written. Keep that
			// position when adding a new item so that every item goes through the same sequence.
			this.alpFront.SetAction(this.mn3DPlaceSurfaceProtection, null);
			// In DotNetBar, BeginGroup starts a new visual group with a separator before the item.
			// Here it opens the group of covering items: surface protection, loom, wrap tape, flex
			// tubing, braided sleeve and shrink tubing. Later breaks come at label, loop, cavity
			// plug, annotation and imported graphics.
			this.mn3DPlaceSurfaceProtection.BeginGroup = true;
			this.mn3DPlaceSurfaceProtection.ImageIndex = 9;
			// Most 3D placement items are registered with LRSOption.Ignore. Only mn3DPlaceLoop and
			// the four auxiliary geometry items below are registered with LRSOption.Translate, so
			// the two groups are handled differently by langRes1.
			this.langRes1.SetLRSable(this.mn3DPlaceSurfaceProtection, LRSOption.Ignore);
			this.mn3DPlaceSurfaceProtection.Name = "mn3DPlaceSurfaceProtection";

			// Tags follow the '@' prefix convention used throughout this method. When an item has
			// a twin elsewhere in the method, both must hold the identical string for them to stay
			// paired.
			this.mn3DPlaceSurfaceProtection.Tag = "@btnCmdPlaceSurfProtection";
			this.mn3DPlaceSurfaceProtection.Text = "mnPlaceSurfaceProtection";
			//Loom
			alpFront.SetAction(mn3DPlaceLoom, null);
			// ImageIndex picks an image by its position in the image list that the item's
			// container uses, so changing the list's order changes which picture every index here
			// shows.
			mn3DPlaceLoom.ImageIndex = 11;
			langRes1.SetLRSable(mn3DPlaceLoom, LRSOption.Ignore);
			mn3DPlaceLoom.Name = "mn3DPlaceLoom";

			mn3DPlaceLoom.Tag = "@btnCmdPlaceLoom";
			mn3DPlaceLoom.Text = "mnPlaceLoom";
			//WAP TAPE
			alpFront.SetAction(mn3DPlaceWapTape, null);
			mn3DPlaceWapTape.ImageIndex = 76;
			langRes1.SetLRSable(mn3DPlaceWapTape, LRSOption.Ignore);
			mn3DPlaceWapTape.Name = "mn3DPlaceWapTape";

			// This Tag and index 76 are the same values given to btnPlaceWrapTape further down,
			// even though this field is spelled mn3DPlaceWapTape. If one side is edited, edit both
			// so the menu entry and the ribbon button stay alike.
			mn3DPlaceWapTape.Tag = "@btnPlaceWrapTape";
			this.mn3DPlaceWapTape.Text = "mnPlaceWapTape";
			//FlexTubing
			alpFront.SetAction(mn3DPlaceFlexTubing, null);
			mn3DPlaceFlexTubing.ImageIndex = 77;
			langRes1.SetLRSable(mn3DPlaceFlexTubing, LRSOption.Ignore);
			mn3DPlaceFlexTubing.Name = "mn3DPlaceFlexTubing";

			// Shares '@btnPlaceFlexTubing' with index 77 with the ribbon button
			// btnPlaceFlexTubing.
			mn3DPlaceFlexTubing.Tag = "@btnPlaceFlexTubing";
			mn3DPlaceFlexTubing.Text = "mnPlaceFlexTubing";
			//Braided
			alpFront.SetAction(mnPBraided, null);
			// Braided sleeve (155) and shrink tubing (156) get Tags without the 'btn' part and
			// Text equal to the Tag minus its '@'. Neither has a ribbon twin configured in this
			// method.
			mnPBraided.ImageIndex = 155;
			langRes1.SetLRSable(this.mnPBraided, LRSOption.Ignore);
			mnPBraided.Name = "mnPBraided";

			mnPBraided.Tag = "@BraidedSleeve";
			mnPBraided.Text = "BraidedSleeve";
			//Shrink
			alpFront.SetAction(mnPShrink, null);
			mnPShrink.ImageIndex = 156;
			langRes1.SetLRSable(mnPShrink, LRSOption.Ignore);
			mnPShrink.Name = "mnPShrink";

			mnPShrink.Tag = "@ShrinkTubing";
			mnPShrink.Text = "ShrinkTubing";
			//Label
			alpFront.SetAction(mn3DPlaceLabel, null);
			// A group break separates the marking items (label and tie) from the covering items
			// above.
			mn3DPlaceLabel.BeginGroup = true;
			mn3DPlaceLabel.ImageIndex = 75;
			langRes1.SetLRSable(mn3DPlaceLabel, LRSOption.Ignore);
			mn3DPlaceLabel.Name = "mn3DPlaceLabel";

			// Same Tag and index 75 as btnPlaceLabel in the ribbon section.
			mn3DPlaceLabel.Tag = "@btnPlaceLabel";
			mn3DPlaceLabel.Text = "mnPlaceLabel";
			//Tie
			alpFront.SetAction(this.mn3DPlaceTie, null);
			mn3DPlaceTie.ImageIndex = 71;
			// The menu tie is registered with LRSOption.Ignore while its ribbon twin btnPlaceTie,
			// which has the same '@btnPlaceTie' Tag and index 71, uses LRSOption.Translate. Equal
			// Tags therefore do not imply equal language handling.
			langRes1.SetLRSable(mn3DPlaceTie, LRSOption.Ignore);
			mn3DPlaceTie.Name = "mn3DPlaceTie";

			mn3DPlaceTie.Tag = "@btnPlaceTie";
			mn3DPlaceTie.Text = "mnPlaceTie";
			//Loop
			alpFront.SetAction(mn3DPlaceLoop, null);
			// Loop starts a group of its own and uses index 240 with LRSOption.Translate. Unlike
			// the neighbouring entries, its Tag '@placeLoop' begins with a lowercase letter.
			mn3DPlaceLoop.BeginGroup = true;
			mn3DPlaceLoop.ImageIndex = 240;
			langRes1.SetLRSable(this.mn3DPlaceLoop, LRSOption.Translate);
			mn3DPlaceLoop.Name = "mn3DPlaceLoop";

			mn3DPlaceLoop.Tag = "@placeLoop";
			mn3DPlaceLoop.Text = "PlaceLoop";
			//Cavity
			alpFront.SetAction(mn3DPlaceCavityPlug, null);
			// The break groups the cavity items: plug, seal and multi-pin seal.
			mn3DPlaceCavityPlug.BeginGroup = true;
			mn3DPlaceCavityPlug.ImageIndex = 73;
			langRes1.SetLRSable(mn3DPlaceCavityPlug, LRSOption.Ignore);
			mn3DPlaceCavityPlug.Name = "mn3DPlaceCavityPlug";

			// This Tag must match btnPlaceCaviytPlug's Tag character for character, including its
			// spelling as written, or the two stop being twins.
			mn3DPlaceCavityPlug.Tag = "@btnPlaceCaviytPlug";
			mn3DPlaceCavityPlug.Text = "mnPlaceCavityPlug";
			//Cavity sealplug
			alpFront.SetAction(mn3DPlaceCavitySeal, null);
			mn3DPlaceCavitySeal.ImageIndex = 74;
			langRes1.SetLRSable(mn3DPlaceCavitySeal, LRSOption.Ignore);
			mn3DPlaceCavitySeal.Name = "mn3DPlaceCavitySeal";

			mn3DPlaceCavitySeal.Tag = "@btnPlaceCavitySeal";
			mn3DPlaceCavitySeal.Text = "mnPlaceCavitySeal";
			//MultipinCavity sealplug
			alpFront.SetAction(mnPlaceMultiPinSeal, null);
			mnPlaceMultiPinSeal.ImageIndex = 187;
			langRes1.SetLRSable(mnPlaceMultiPinSeal, LRSOption.Ignore);
			mnPlaceMultiPinSeal.Name = "mnPlaceMultiPinSeal";

			mnPlaceMultiPinSeal.Tag = "@btnPlaceMultiPinSeal";
			// For this item the Text repeats the Tag without its '@', unlike most 3D items, whose
			// Text starts with 'mn'.
			mnPlaceMultiPinSeal.Text = "btnPlaceMultiPinSeal";

			//WireTerminal
			alpFront.SetAction(mn3DPlaceWireTerminalMenu, null);
			// The submenu parent uses the same image, 72, as both of its children and as
			// btnPlaceWireTerminal, but its Tag '@PlaceWireTerminalMenu' belongs to it alone.
			mn3DPlaceWireTerminalMenu.ImageIndex = 72;
			langRes1.SetLRSable(mn3DPlaceWireTerminalMenu, LRSOption.Ignore);
			mn3DPlaceWireTerminalMenu.Name = "mn3DPlaceWireTerminalMenu";
			// The children are attached before their own blocks below run. This works because the
			// array holds references to the same item objects, so the properties assigned later
			// still show in the submenu. The array order, NG then G, is the order in which they
			// are added.
			this.mn3DPlaceWireTerminalMenu.SubItems.AddRange(new BaseItem[] { mnPlaceWireTerminalNG, mnPlaceWireTerminalG });
			this.mn3DPlaceWireTerminalMenu.Tag = "@PlaceWireTerminalMenu";
			this.mn3DPlaceWireTerminalMenu.Text = "mn3DPlaceWireTerminalMenu";

			alpFront.SetAction(mnPlaceWireTerminalNG, null);
			// Both children use image 72 and differ only by Tag: '@btnPlaceWireTerminal' here,
			// which is shared with the ribbon button btnPlaceWireTerminal, and
			// '@btnPlaceWireTerminalG' on the second child.
			mnPlaceWireTerminalNG.ImageIndex = 72;
			langRes1.SetLRSable(mnPlaceWireTerminalNG, LRSOption.Ignore);
			mnPlaceWireTerminalNG.Name = "mnPlaceWireTerminalNG";

			mnPlaceWireTerminalNG.Tag = "@btnPlaceWireTerminal";
			mnPlaceWireTerminalNG.Text = "mnPlaceWireTerminal";
			//WireTerminalG
			alpFront.SetAction(mnPlaceWireTerminalG, null);
			mnPlaceWireTerminalG.ImageIndex = 72;
			langRes1.SetLRSable(mnPlaceWireTerminalG, LRSOption.Ignore);
			mnPlaceWireTerminalG.Name = "mnPlaceWireTerminalG";

			mnPlaceWireTerminalG.Tag = "@btnPlaceWireTerminalG";
			mnPlaceWireTerminalG.Text = "mnPlaceWireTerminalG";
			//AttachedPart
			alpFront.SetAction(mn3DPlaceAttachedPart, null);
			// Attached part uses index 10 and has no ribbon twin in this method.
			mn3DPlaceAttachedPart.ImageIndex = 10;
			langRes1.SetLRSable(mn3DPlaceAttachedPart, LRSOption.Ignore);
			mn3DPlaceAttachedPart.Name = "mn3DPlaceAttachedPart";

			mn3DPlaceAttachedPart.Tag = "@btnCmdPlaceAttachedPart";
			mn3DPlaceAttachedPart.Text = "mnPlaceAttachedPart";
			// Place 3D Annotation
			this.alpFront.SetAction(this.mn3DPlaceAnnotation, null);
			// Annotation is placed after a group break, apart from the placement groups above it.
			mn3DPlaceAnnotation.BeginGroup = true;
			mn3DPlaceAnnotation.ImageIndex = 142;
			this.langRes1.SetLRSable(this.mn3DPlaceAnnotation, LRSOption.Ignore);
			mn3DPlaceAnnotation.Name = "mn3DPlaceAnnotation";

			mn3DPlaceAnnotation.Tag = "@Place3DAnnotation";
			mn3DPlaceAnnotation.Text = "Place3DAnnotation";

			//Insert Aux
			this.alpFront.SetAction(this.mn3DInsertAuxObjects, null);
			// The auxiliary-objects parent gets no ImageIndex here. It works only as a container
			// for the five entries added below.
			this.langRes1.SetLRSable(mn3DInsertAuxObjects, LRSOption.Ignore);
			mn3DInsertAuxObjects.Name = "mn3DInsertAuxObjects";
			// The five children are added in array order: dummy pin, point, line, plane and
			// coordinate system. Their blocks below run afterwards on the same object references.
			this.mn3DInsertAuxObjects.SubItems.AddRange(new BaseItem[] { this.mn3DPlaceDummyPin, this.mn3DAuxPoint, this.mn3DAuxLine, this.mn3DAuxPlane, this.mn3DAuxCS });
			this.mn3DInsertAuxObjects.Tag = "@3DInsertAuxObjects";
			this.mn3DInsertAuxObjects.Text = "auxObjects";
			//Insert DummyPin
			this.alpFront.SetAction(this.mn3DPlaceDummyPin, null);
			// Dummy pin is registered with LRSOption.Ignore, while its four siblings use
			// Translate, so within one submenu the language handling is mixed.
			this.mn3DPlaceDummyPin.ImageIndex = 154;
			this.langRes1.SetLRSable(mn3DPlaceDummyPin, LRSOption.Ignore);
			mn3DPlaceDummyPin.Name = "mn3DPlaceDummyPin";

			this.mn3DPlaceDummyPin.Tag = "@CmdPlaceDummyPin";
			this.mn3DPlaceDummyPin.Text = "DummyPin";
			//Insert AuxPoint
			this.alpFront.SetAction(this.mn3DAuxPoint, null);
			this.mn3DAuxPoint.ImageIndex = 212;
			// Each of the four auxiliary geometry items follows one rule: the Tag is '@' followed
			// by the Text, for example '@auxPoint' with Text 'auxPoint'. The image indices run 210
			// to 213.
			this.langRes1.SetLRSable(this.mn3DAuxPoint, LRSOption.Translate);
			this.mn3DAuxPoint.Name = "mn3DAuxPoint";

			this.mn3DAuxPoint.Tag = "@auxPoint";
			this.mn3DAuxPoint.Text = "auxPoint";
			//Insert AuxLine
			this.alpFront.SetAction(this.mn3DAuxLine, null);
			this.mn3DAuxLine.ImageIndex = 211;
			this.langRes1.SetLRSable(this.mn3DAuxLine, LRSOption.Translate);
			this.mn3DAuxLine.Name = "mn3DAuxLine";

			this.mn3DAuxLine.Tag = "@auxLine";
			this.mn3DAuxLine.Text = "auxLine";
			//Insert AuxPlane
			this.alpFront.SetAction(this.mn3DAuxPlane, null);
			this.mn3DAuxPlane.ImageIndex = 213;
			this.langRes1.SetLRSable(this.mn3DAuxPlane, LRSOption.Translate);
			this.mn3DAuxPlane.Name = "mn3DAuxPlane";

			this.mn3DAuxPlane.Tag = "@auxPlane";
			this.mn3DAuxPlane.Text = "auxPlane";
			//Insert AuxCS
			this.alpFront.SetAction(this.mn3DAuxCS, null);
			this.mn3DAuxCS.ImageIndex = 210;
			this.langRes1.SetLRSable(this.mn3DAuxCS, LRSOption.Translate);
			this.mn3DAuxCS.Name = "mn3DAuxCS";

			this.mn3DAuxCS.Tag = "@auxCS";
			this.mn3DAuxCS.Text = "auxCS";


			//Import 3DGEO File
			this.alpFront.SetAction(this.mnPlaceImportedGraphics, null);
			// The break separates the three import items (imported graphics, symbol and image)
			// from the rest of the 3D menu.
			mnPlaceImportedGraphics.BeginGroup = true;
			mnPlaceImportedGraphics.ImageIndex = 58;
			this.langRes1.SetLRSable(this.mnPlaceImportedGraphics, LRSOption.Ignore);
			mnPlaceImportedGraphics.Name = "mnPlaceImportedGraphics";

			mnPlaceImportedGraphics.Tag = "@btnImport3DGraphics";
			mnPlaceImportedGraphics.Text = "mnPlaceImportedGraphics";

			this.alpFront.SetAction(this.mn3DImportSymbol, null);
			// Index 46 and Tag '@ImportSymbol' are shared with btn3DImportSymbol in the ribbon
			// section, and both have the Text 'Image'.
			mn3DImportSymbol.ImageIndex = 46;
			this.langRes1.SetLRSable(this.mn3DImportSymbol, LRSOption.Ignore);
			mn3DImportSymbol.Name = "mn3DImportSymbol";

			mn3DImportSymbol.Tag = "@ImportSymbol";
			mn3DImportSymbol.Text = "Image";

			this.alpFront.SetAction(this.mn3DImportImage, null);
			// Index 178 is also used by mn2DImportImage, but that item carries '@AddImage' rather
			// than '@ImportImage'. Two items with the same picture can therefore stand for
			// different commands.
			mn3DImportImage.ImageIndex = 178;
			this.langRes1.SetLRSable(this.mn3DImportImage, LRSOption.Ignore);
			mn3DImportImage.Name = "mn3DImportImage";

			mn3DImportImage.Tag = "@ImportImage";
			mn3DImportImage.Text = "ImportImage";

			#endregion

			#region Ribbon Buttons



			// From here on are the 2D placement items. Their Tags drop the 'btn' part, and most of
			// them set a Tooltip that spells out the short Text, as with 'CPoint' and 'Insert
			// control point'. This one is twinned with btnInsertControlPoint.
			alpFront.SetAction(mn2DInsertControlPoint, null);
			// Group breaks in the 2D list come before control point, symbol, outer dimension,
			// border and import symbol, which splits the list into five visual groups.
			mn2DInsertControlPoint.BeginGroup = true;
			mn2DInsertControlPoint.ImageIndex = 95;
			langRes1.SetLRSable(mn2DInsertControlPoint, LRSOption.Ignore);
			mn2DInsertControlPoint.Name = "mn2DInsertControlPoint";

			mn2DInsertControlPoint.Tag = "@InsertControlPoint";
			mn2DInsertControlPoint.Text = "CPoint";
			mn2DInsertControlPoint.Tooltip = "Insert control point";

			// Same '@InsertNail' Tag and index 96 as btnInsertNail.
			alpFront.SetAction(mn2DInsertNail, null);
			mn2DInsertNail.ImageIndex = 96;
			langRes1.SetLRSable(mn2DInsertNail, LRSOption.Ignore);
			mn2DInsertNail.Name = "mn2DInsertNail";

			mn2DInsertNail.Tag = "@InsertNail";
			mn2DInsertNail.Text = "Nail";
			mn2DInsertNail.Tooltip = "Insert nail";

			alpFront.SetAction(mn2DPlaceSymbol, null);
			// Same '@PlaceSymbol' Tag, index 86 and tooltip text as the ribbon button
			// btnPlaceSymbol.
			mn2DPlaceSymbol.BeginGroup = true;
			mn2DPlaceSymbol.ImageIndex = 86;
			langRes1.SetLRSable(mn2DPlaceSymbol, LRSOption.Ignore);
			mn2DPlaceSymbol.Name = "mn2DPlaceSymbol";

			mn2DPlaceSymbol.Tag = "@PlaceSymbol";
			mn2DPlaceSymbol.Text = "Symbol";
			mn2DPlaceSymbol.Tooltip = "Place symbol from library";

			alpFront.SetAction(biPlacePartSymbol, null);
			// The literal 006 is plain decimal 6, because C# has no octal integer literals, so
			// this selects image 6.
			biPlacePartSymbol.ImageIndex = 006;
			langRes1.SetLRSable(biPlacePartSymbol, LRSOption.Ignore);
			biPlacePartSymbol.Name = "biPlacePartSymbol";

			// biPlacePartSymbol is set up the same way as its neighbours and has no twin in the
			// ribbon section.
			biPlacePartSymbol.Tag = "@PlacePartSymbol";
			biPlacePartSymbol.Text = "PartSymbol";
			biPlacePartSymbol.Tooltip = "Place symbol of part from library";

			alpFront.SetAction(mn2DInsertOuterDimension, null);
			// The dimensions-and-tables group starts here with the outer dimension, which is
			// twinned with btnInsertOuterDimension by Tag and index 97.
			mn2DInsertOuterDimension.BeginGroup = true;
			mn2DInsertOuterDimension.ImageIndex = 97;
			langRes1.SetLRSable(mn2DInsertOuterDimension, LRSOption.Ignore);
			mn2DInsertOuterDimension.Name = "mn2DInsertOuterDimension";

			mn2DInsertOuterDimension.Tag = "@InsertOuterDimension";
			mn2DInsertOuterDimension.Text = "Outer Dim";
			mn2DInsertOuterDimension.Tooltip = "Insert outer dimension";

			alpFront.SetAction(mn2DInsertInnerDimension, null);
			// Index 98 is also given to btnInsertInnerDimension at the end of the method.
			mn2DInsertInnerDimension.ImageIndex = 98;
			langRes1.SetLRSable(mn2DInsertInnerDimension, LRSOption.Ignore);
			mn2DInsertInnerDimension.Name = "mn2DInsertInnerDimension";

			mn2DInsertInnerDimension.Tag = "@InsertInnerDimension";
			mn2DInsertInnerDimension.Text = "Inner Dim";
			mn2DInsertInnerDimension.Tooltip = "Insert inner dimension";

			alpFront.SetAction(mn2DPlaceConnectorSymbol, null);
			mn2DPlaceConnectorSymbol.ImageIndex = 125;
			langRes1.SetLRSable(mn2DPlaceConnectorSymbol, LRSOption.Ignore);
			mn2DPlaceConnectorSymbol.Name = "mn2DPlaceConnectorSymbol";

			mn2DPlaceConnectorSymbol.Tag = "@PlaceConnectorSymbol";
			mn2DPlaceConnectorSymbol.Text = "Conn Symbol";
			mn2DPlaceConnectorSymbol.Tooltip = "Place connector symbol";

			alpFront.SetAction(mn2DPlaceConnectorTable, null);
			// Twinned with btnPlaceConnectorTable through Tag '@PlaceConnectorTable' and index 90,
			// and both carry the same Text and Tooltip.
			mn2DPlaceConnectorTable.ImageIndex = 90;
			langRes1.SetLRSable(mn2DPlaceConnectorTable, LRSOption.Ignore);
			mn2DPlaceConnectorTable.Name = "mn2DPlaceConnectorTable";

			mn2DPlaceConnectorTable.Tag = "@PlaceConnectorTable";
			mn2DPlaceConnectorTable.Text = "Conn Tbl";
			mn2DPlaceConnectorTable.Tooltip = "Place connector table";

			alpFront.SetAction(mn2DPlacePartAccessoryTable, null);
			// Index 253 and '@PlacePartAccessoryTable' also belong to btnPlacePartAccessoryTable.
			// Both twins use LRSOption.Ignore, so this pair, unlike most ribbon pairs, is
			// registered the same way on both sides.
			mn2DPlacePartAccessoryTable.ImageIndex = 253;
			langRes1.SetLRSable(mn2DPlacePartAccessoryTable, LRSOption.Ignore);
			mn2DPlacePartAccessoryTable.Name = "mn2DPlacePartAccessoryTable";

			mn2DPlacePartAccessoryTable.Tag = "@PlacePartAccessoryTable";
			mn2DPlacePartAccessoryTable.Text = "Part accessory table";
			mn2DPlacePartAccessoryTable.Tooltip = "Place part accessory table";

			alpFront.SetAction(mn2DPlaceSpliceSymbol, null);
			// Splice symbol, tie symbol and label symbol (157, 158 and 159) have no ribbon twins
			// in this method.
			mn2DPlaceSpliceSymbol.ImageIndex = 157;
			langRes1.SetLRSable(mn2DPlaceSpliceSymbol, LRSOption.Ignore);
			mn2DPlaceSpliceSymbol.Name = "mn2DPlaceSpliceSymbol";

			mn2DPlaceSpliceSymbol.Tag = "@PlaceSpliceSymbol";
			mn2DPlaceSpliceSymbol.Text = "Splice Symbol";
			mn2DPlaceSpliceSymbol.Tooltip = "Place splice symbol";

			alpFront.SetAction(mn2DPlaceSpiderDiagram, null);
			// Twinned with btnPlaceSpiderDiagram: the same Tag, index 93, Text and Tooltip.
			mn2DPlaceSpiderDiagram.ImageIndex = 93;
			langRes1.SetLRSable(mn2DPlaceSpiderDiagram, LRSOption.Ignore);
			mn2DPlaceSpiderDiagram.Name = "mn2DPlaceSpiderDiagram";

			mn2DPlaceSpiderDiagram.Tag = "@PlaceSpiderDiagram";
			mn2DPlaceSpiderDiagram.Text = "Spider Dia";
			mn2DPlaceSpiderDiagram.Tooltip = "Place spider diagram";

			alpFront.SetAction(mn2DPlaceSpliceTable, null);
			// Twinned with btnSpliceTable through '@PlaceSpliceTable' and index 92, even though
			// the field names differ.
			mn2DPlaceSpliceTable.ImageIndex = 92;
			langRes1.SetLRSable(mn2DPlaceSpliceTable, LRSOption.Ignore);
			mn2DPlaceSpliceTable.Name = "mn2DPlaceSpliceTable";

			mn2DPlaceSpliceTable.Tag = "@PlaceSpliceTable";
			mn2DPlaceSpliceTable.Text = "Splice Tbl";
			mn2DPlaceSpliceTable.Tooltip = "Place splice table";

			alpFront.SetAction(mn2DPlaceTieSymbol, null);
			mn2DPlaceTieSymbol.ImageIndex = 158;
			langRes1.SetLRSable(mn2DPlaceTieSymbol, LRSOption.Ignore);
			mn2DPlaceTieSymbol.Name = "mn2DPlaceTieSymbol";

			mn2DPlaceTieSymbol.Tag = "@PlaceTieSymbol";
			mn2DPlaceTieSymbol.Text = "Tie Symbol";
			mn2DPlaceTieSymbol.Tooltip = "Place tie symbol";

			alpFront.SetAction(mn2DPlaceLabelSymbol, null);
			mn2DPlaceLabelSymbol.ImageIndex = 159;
			langRes1.SetLRSable(mn2DPlaceLabelSymbol, LRSOption.Ignore);
			mn2DPlaceLabelSymbol.Name = "mn2DPlaceLabelSymbol";

			mn2DPlaceLabelSymbol.Tag = "@PlaceLabelSymbol";
			mn2DPlaceLabelSymbol.Text = "Label Symbol";
			mn2DPlaceLabelSymbol.Tooltip = "Place label symbol";

			alpFront.SetAction(mn2DPlaceBundleContent, null);
			mn2DPlaceBundleContent.ImageIndex = 171;
			// From bundle content onward, several 2D tables are registered with
			// LRSOption.Translate and get no Tooltip, unlike the Ignore items above them.
			langRes1.SetLRSable(mn2DPlaceBundleContent, LRSOption.Translate);
			mn2DPlaceBundleContent.Name = "mn2DPlaceBundleContent";

			mn2DPlaceBundleContent.Tag = "@PlaceBundleContent";
			mn2DPlaceBundleContent.Text = "BundleDiameter Cnt";

			alpFront.SetAction(mn2DPlaceWireRunList, null);
			// Index 91 and '@PlaceWireRunList' are shared with btnPlaceWireRunList, and both use
			// the Text 'Wire Lst'.
			mn2DPlaceWireRunList.ImageIndex = 91;
			langRes1.SetLRSable(mn2DPlaceWireRunList, LRSOption.Ignore);
			mn2DPlaceWireRunList.Name = "mn2DPlaceWireRunList";

			mn2DPlaceWireRunList.Tag = "@PlaceWireRunList";
			mn2DPlaceWireRunList.Text = "Wire Lst";
			mn2DPlaceWireRunList.Tooltip = "Place wire run list";

			alpFront.SetAction(mn2DInsertSurfaceProtectionTable, null);
			mn2DInsertSurfaceProtectionTable.ImageIndex = 219;
			langRes1.SetLRSable(mn2DInsertSurfaceProtectionTable, LRSOption.Translate);
			mn2DInsertSurfaceProtectionTable.Name = "mn2DInsertSurfaceProtectionTable";

			mn2DInsertSurfaceProtectionTable.Tag = "@InsertSurfaceProtectionTable";
			mn2DInsertSurfaceProtectionTable.Text = "InsertSurfaceProtectionTable";

			alpFront.SetAction(mn2DInsertSurfaceProtectionLegendTable, null);
			mn2DInsertSurfaceProtectionLegendTable.ImageIndex = 218;
			langRes1.SetLRSable(mn2DInsertSurfaceProtectionLegendTable, LRSOption.Translate);
			mn2DInsertSurfaceProtectionLegendTable.Name = "mn2DInsertSurfaceProtectionLegendTable";

			mn2DInsertSurfaceProtectionLegendTable.Tag = "@InsertSurfaceProtectionLegendTable";
			mn2DInsertSurfaceProtectionLegendTable.Text = "New Item";

			alpFront.SetAction(mn2DInsertNotesTable, null);
			mn2DInsertNotesTable.ImageIndex = 234;
			langRes1.SetLRSable(mn2DInsertNotesTable, LRSOption.Translate);
			mn2DInsertNotesTable.Name = "mn2DInsertNotesTable";

			// '@insertNotesTable', '@insertCuTable' and '@insertHarnessesTable' begin with a
			// lowercase letter after the '@'. Any code comparing Tags must use that exact casing.
			mn2DInsertNotesTable.Tag = "@insertNotesTable";
			mn2DInsertNotesTable.Text = "New Item";

			alpFront.SetAction(mn2DInsertCuTable, null);
			mn2DInsertCuTable.ImageIndex = 233;
			langRes1.SetLRSable(mn2DInsertCuTable, LRSOption.Translate);
			mn2DInsertCuTable.Name = "mn2DInsertCuTable";

			mn2DInsertCuTable.Tag = "@insertCuTable";
			mn2DInsertCuTable.Text = "buttonItem1";

			alpFront.SetAction(mn2DInsertHarnessesTable, null);
			mn2DInsertHarnessesTable.ImageIndex = 235;
			langRes1.SetLRSable(mn2DInsertHarnessesTable, LRSOption.Translate);
			mn2DInsertHarnessesTable.Name = "mn2DInsertHarnessesTable";

			mn2DInsertHarnessesTable.Tag = "@insertHarnessesTable";
			mn2DInsertHarnessesTable.Text = "Insert table of harnesses";

			alpFront.SetAction(mn2DPlaceBOMTable, null);
			// Twinned with btnPlaceBOMTable through '@PlaceBOMTable', index 94, Text and Tooltip.
			mn2DPlaceBOMTable.ImageIndex = 94;
			langRes1.SetLRSable(mn2DPlaceBOMTable, LRSOption.Ignore);
			mn2DPlaceBOMTable.Name = "mn2DPlaceBOMTable";

			mn2DPlaceBOMTable.Tag = "@PlaceBOMTable";
			mn2DPlaceBOMTable.Text = "BOM";
			mn2DPlaceBOMTable.Tooltip = "Place BOM table";

			alpFront.SetAction(mn2DPlaceListOfAccessoriesTable, null);
			mn2DPlaceListOfAccessoriesTable.ImageIndex = 252;
			langRes1.SetLRSable(mn2DPlaceListOfAccessoriesTable, LRSOption.Ignore);
			mn2DPlaceListOfAccessoriesTable.Name = "mn2DPlaceListOfAccessoriesTable";

			// This Tag matches btnPlaceAccessoryListTable's Tag and index 252, although the field
			// names are worded differently. The Tag, not the field name, is what links them.
			mn2DPlaceListOfAccessoriesTable.Tag = "@PlaceAccessoryListTable";
			mn2DPlaceListOfAccessoriesTable.Text = "List of accessores table";
			mn2DPlaceListOfAccessoriesTable.Tooltip = "Place list of accessories table";

			alpFront.SetAction(mn2DPlaceBOMAnnotation, null);
			mn2DPlaceBOMAnnotation.ImageIndex = 174;
			langRes1.SetLRSable(mn2DPlaceBOMAnnotation, LRSOption.Ignore);
			mn2DPlaceBOMAnnotation.Name = "mn2DPlaceBOMAnnotation";

			mn2DPlaceBOMAnnotation.Tag = "@PlaceBOMAnnotation";
			mn2DPlaceBOMAnnotation.Text = "New Item";

			alpFront.SetAction(mn2DPlaceBorder, null);
			// The break opens the drawing-frame group: border, drawing header, raster and print
			// frame.
			mn2DPlaceBorder.BeginGroup = true;
			mn2DPlaceBorder.ImageIndex = 87;
			langRes1.SetLRSable(mn2DPlaceBorder, LRSOption.Ignore);
			mn2DPlaceBorder.Name = "mn2DPlaceBorder";

			mn2DPlaceBorder.Tag = "@PlaceBorder";
			mn2DPlaceBorder.Text = "Border";

			alpFront.SetAction(mn2DPlaceDH, null);
			mn2DPlaceDH.ImageIndex = 89;
			langRes1.SetLRSable(mn2DPlaceDH, LRSOption.Ignore);
			mn2DPlaceDH.Name = "mn2DPlaceDH";

			mn2DPlaceDH.Tag = "@PlaceDH";
			mn2DPlaceDH.Text = "DH";
			// The Tooltip gives the full wording behind the short Text 'DH'.
			mn2DPlaceDH.Tooltip = "Place Drawing Header";

			alpFront.SetAction(mn2DPlaceRaster, null);
			mn2DPlaceRaster.ImageIndex = 88;
			langRes1.SetLRSable(mn2DPlaceRaster, LRSOption.Ignore);
			mn2DPlaceRaster.Name = "mn2DPlaceRaster";

			mn2DPlaceRaster.Tag = "@PlaceRaster";
			mn2DPlaceRaster.Text = "Raster";

			alpFront.SetAction(mn2DInsertPrintFrame, null);
			mn2DInsertPrintFrame.ImageIndex = 195;
			langRes1.SetLRSable(mn2DInsertPrintFrame, LRSOption.Translate);
			mn2DInsertPrintFrame.Name = "mn2DInsertPrintFrame";

			mn2DInsertPrintFrame.Tag = "@InsertPrintFrame";
			mn2DInsertPrintFrame.Text = "New Item";

			alpFront.SetAction(mn2DImportSymbol, null);
			// Import symbol opens the last 2D group. It uses index 46 like the 3D import-symbol
			// twins, but its Tag '@AddSymbol' differs from their '@ImportSymbol'.
			mn2DImportSymbol.BeginGroup = true;
			mn2DImportSymbol.ImageIndex = 46;
			langRes1.SetLRSable(mn2DImportSymbol, LRSOption.Ignore);
			mn2DImportSymbol.Name = "mn2DImportSymbol";

			mn2DImportSymbol.Tag = "@AddSymbol";
			mn2DImportSymbol.Text = "Symbol";

			alpFront.SetAction(mn2DImportImage, null);
			mn2DImportImage.ImageIndex = 178;
			langRes1.SetLRSable(mn2DImportImage, LRSOption.Ignore);
			mn2DImportImage.Name = "mn2DImportImage";

			mn2DImportImage.Tag = "@AddImage";
			mn2DImportImage.Text = "Image";
			#endregion

			#region RibbonBar

			// This section configures the ribbon-bar buttons. Most are registered with
			// LRSOption.Translate, whereas most menu items above use Ignore. This button is the
			// ribbon twin of mn3DImportSymbol.
			alpFront.SetAction(btn3DImportSymbol, null);
			btn3DImportSymbol.ImageIndex = 46;
			langRes1.SetLRSable(btn3DImportSymbol, LRSOption.Ignore);
			btn3DImportSymbol.Name = "btn3DImportSymbol";

			btn3DImportSymbol.Tag = "@ImportSymbol";
			btn3DImportSymbol.Text = "Image";

			alpFront.SetAction(btnPlaceSplice, null);
			// Splice, fuse, light, capacitor and resistor (indices 70, 242, 243, 241 and 244)
			// exist only as ribbon buttons here, and each one's Text equals its Name.
			btnPlaceSplice.ImageIndex = 70;
			langRes1.SetLRSable(btnPlaceSplice, LRSOption.Translate);
			btnPlaceSplice.Name = "btnPlaceSplice";

			btnPlaceSplice.Tag = "@PlaceSplice";
			btnPlaceSplice.Text = "btnPlaceSplice";

			this.alpFront.SetAction(this.btnPlaceFuse, null);
			this.btnPlaceFuse.ImageIndex = 242;
			this.langRes1.SetLRSable(this.btnPlaceFuse, LRSOption.Translate);
			this.btnPlaceFuse.Name = "btnPlaceFuse";

			this.btnPlaceFuse.Tag = "@PlaceFuse";
			this.btnPlaceFuse.Text = "btnPlaceFuse";

			this.alpFront.SetAction(this.btnPlaceLight, null);
			this.btnPlaceLight.ImageIndex = 243;
			this.langRes1.SetLRSable(this.btnPlaceLight, LRSOption.Translate);
			this.btnPlaceLight.Name = "btnPlaceLight";

			this.btnPlaceLight.Tag = "@PlaceLight";
			this.btnPlaceLight.Text = "btnPlaceLight";

			this.alpFront.SetAction(this.btnPlaceCapacitor, null);
			this.btnPlaceCapacitor.ImageIndex = 241;
			this.langRes1.SetLRSable(this.btnPlaceCapacitor, LRSOption.Translate);
			this.btnPlaceCapacitor.Name = "btnPlaceCapacitor";

			this.btnPlaceCapacitor.Tag = "@PlaceCapacitor";
			this.btnPlaceCapacitor.Text = "btnPlaceCapacitor";

			this.alpFront.SetAction(this.btnPlaceResistor, null);
			this.btnPlaceResistor.ImageIndex = 244;
			this.langRes1.SetLRSable(this.btnPlaceResistor, LRSOption.Translate);
			this.btnPlaceResistor.Name = "btnPlaceResistor";

			this.btnPlaceResistor.Tag = "@PlaceResistor";
			this.btnPlaceResistor.Text = "btnPlaceResistor";

			alpFront.SetAction(this.btnPlaceTie, null);
			// The ribbon twin of mn3DPlaceTie, with the same Tag and index but registered with
			// LRSOption.Translate.
			btnPlaceTie.ImageIndex = 71;
			langRes1.SetLRSable(btnPlaceTie, LRSOption.Translate);
			btnPlaceTie.Name = "btnPlaceTie";

			btnPlaceTie.Tag = "@btnPlaceTie";
			btnPlaceTie.Text = "btnPlaceTie";

			alpFront.SetAction(btnPlaceWireTerminal, null);
			// Shares '@btnPlaceWireTerminal' and index 72 with the submenu child
			// mnPlaceWireTerminalNG, not with the G variant.
			btnPlaceWireTerminal.ImageIndex = 72;
			langRes1.SetLRSable(btnPlaceWireTerminal, LRSOption.Translate);
			btnPlaceWireTerminal.Name = "btnPlaceWireTerminal";

			btnPlaceWireTerminal.Tag = "@btnPlaceWireTerminal";
			btnPlaceWireTerminal.Text = "btnPlaceWireTerminal";

			alpFront.SetAction(btnPlaceCaviytPlug, null);
			// A group break on the ribbon places cavity plug, label, cavity seal, wrap tape, flex
			// tubing, harness and terminal strip together.
			btnPlaceCaviytPlug.BeginGroup = true;
			btnPlaceCaviytPlug.ImageIndex = 73;
			langRes1.SetLRSable(btnPlaceCaviytPlug, LRSOption.Translate);
			btnPlaceCaviytPlug.Name = "btnPlaceCaviytPlug";

			btnPlaceCaviytPlug.Tag = "@btnPlaceCaviytPlug";
			btnPlaceCaviytPlug.Text = "btnPlaceCaviytPlug";

			alpFront.SetAction(btnPlaceLabel, null);
			btnPlaceLabel.ImageIndex = 75;
			langRes1.SetLRSable(btnPlaceLabel, LRSOption.Translate);
			btnPlaceLabel.Name = "btnPlaceLabel";

			btnPlaceLabel.Tag = "@btnPlaceLabel";
			btnPlaceLabel.Text = "btnPlaceLabel";

			alpFront.SetAction(btnPlaceCavitySeal, null);
			btnPlaceCavitySeal.ImageIndex = 74;
			langRes1.SetLRSable(btnPlaceCavitySeal, LRSOption.Translate);
			btnPlaceCavitySeal.Name = "btnPlaceCavitySeal";

			btnPlaceCavitySeal.Tag = "@btnPlaceCavitySeal";
			btnPlaceCavitySeal.Text = "btnPlaceCavitySeal";

			alpFront.SetAction(btnPlaceWrapTape, null);
			btnPlaceWrapTape.ImageIndex = 76;
			langRes1.SetLRSable(btnPlaceWrapTape, LRSOption.Translate);
			btnPlaceWrapTape.Name = "btnPlaceWrapTape";

			btnPlaceWrapTape.Tag = "@btnPlaceWrapTape";
			btnPlaceWrapTape.Text = "btnPlaceWrapTape";

			alpFront.SetAction(btnPlaceFlexTubing, null);
			btnPlaceFlexTubing.ImageIndex = 77;
			langRes1.SetLRSable(btnPlaceFlexTubing, LRSOption.Translate);
			btnPlaceFlexTubing.Name = "btnPlaceFlexTubing";

			btnPlaceFlexTubing.Tag = "@btnPlaceFlexTubing";
			btnPlaceFlexTubing.Text = "btnPlaceFlexTubing";

			alpFront.SetAction(btnPlaceHarness, null);
			// Harness (78) and terminal strip (245) have no menu twins in this method.
			btnPlaceHarness.ImageIndex = 78;
			langRes1.SetLRSable(btnPlaceHarness, LRSOption.Translate);
			btnPlaceHarness.Name = "btnPlaceHarness";

			btnPlaceHarness.Tag = "@btnPlaceHarness";
			btnPlaceHarness.Text = "btnPlaceHarness";

			alpFront.SetAction(btnPlaceTerminalStrip, null);
			btnPlaceTerminalStrip.ImageIndex = 245;
			langRes1.SetLRSable(btnPlaceTerminalStrip, LRSOption.Translate);
			btnPlaceTerminalStrip.Name = "btnPlaceTerminalStrip";

			btnPlaceTerminalStrip.Tag = "@btnPlaceTerminalStrip";
			btnPlaceTerminalStrip.Text = "btnPlaceTerminalStrip";

			alpFront.SetAction(btnUpdateNailboard, null);
			// btnUpdateNailboard and btnInsertTableUnitsTable both use index 85 but carry
			// different Tags, so a shared image does not identify a command.
			btnUpdateNailboard.ImageIndex = 85;
			langRes1.SetLRSable(btnUpdateNailboard, LRSOption.Translate);
			btnUpdateNailboard.Name = "btnUpdateNailboard";

			btnUpdateNailboard.Tag = "@UpdateNail";
			btnUpdateNailboard.Text = "Update Nail";
			btnUpdateNailboard.Tooltip = "Update Nailboard";

			alpFront.SetAction(btnInsertTableUnitsTable, null);
			btnInsertTableUnitsTable.ImageIndex = 85;
			langRes1.SetLRSable(btnInsertTableUnitsTable, LRSOption.Translate);
			btnInsertTableUnitsTable.Name = "btnInsertTableUnitsTable";

			// The Tag '@InsertCableUnitsTable' is the command string for this button, whatever the
			// field name says, and the Text and Tooltip repeat its wording.
			btnInsertTableUnitsTable.Tag = "@InsertCableUnitsTable";
			btnInsertTableUnitsTable.Text = "Insert cable units table";
			btnInsertTableUnitsTable.Tooltip = "Insert cable units table";

			alpFront.SetAction(btnPlaceSymbol, null);
			// Symbol starts the ribbon's symbol-and-tables group, which mirrors the 2D list's
			// tables with the same Tags and indices.
			btnPlaceSymbol.BeginGroup = true;
			btnPlaceSymbol.ImageIndex = 86;
			langRes1.SetLRSable(btnPlaceSymbol, LRSOption.Translate);
			btnPlaceSymbol.Name = "btnPlaceSymbol";

			btnPlaceSymbol.Tag = "@PlaceSymbol";
			btnPlaceSymbol.Text = "Symbol";
			btnPlaceSymbol.Tooltip = "Place symbol from library";

			alpFront.SetAction(btnPlaceConnectorTable, null);
			btnPlaceConnectorTable.ImageIndex = 90;
			langRes1.SetLRSable(btnPlaceConnectorTable, LRSOption.Translate);
			btnPlaceConnectorTable.Name = "btnPlaceConnectorTable";

			btnPlaceConnectorTable.Tag = "@PlaceConnectorTable";
			btnPlaceConnectorTable.Text = "Conn Tbl";
			btnPlaceConnectorTable.Tooltip = "Place connector table";

			alpFront.SetAction(btnPlacePartAccessoryTable, null);
			btnPlacePartAccessoryTable.ImageIndex = 253;
			// This ribbon button is registered with Ignore to match its menu twin
			// mn2DPlacePartAccessoryTable, while its neighbours use Translate.
			langRes1.SetLRSable(btnPlacePartAccessoryTable, LRSOption.Ignore);
			btnPlacePartAccessoryTable.Name = "btnPlacePartAccessoryTable";

			btnPlacePartAccessoryTable.Tag = "@PlacePartAccessoryTable";
			btnPlacePartAccessoryTable.Text = "PartAcc tbl";
			btnPlacePartAccessoryTable.Tooltip = "Place part accessory table";

			alpFront.SetAction(btnPlaceWireRunList, null);
			btnPlaceWireRunList.ImageIndex = 91;
			langRes1.SetLRSable(btnPlaceWireRunList, LRSOption.Translate);
			btnPlaceWireRunList.Name = "btnPlaceWireRunList";

			btnPlaceWireRunList.Tag = "@PlaceWireRunList";
			btnPlaceWireRunList.Text = "Wire Lst";

			alpFront.SetAction(btnSpliceTable, null);
			btnSpliceTable.ImageIndex = 92;
			langRes1.SetLRSable(btnSpliceTable, LRSOption.Translate);
			btnSpliceTable.Name = "btnSpliceTable";

			btnSpliceTable.Tag = "@PlaceSpliceTable";
			btnSpliceTable.Text = "Splice Tbl";
			btnSpliceTable.Tooltip = "Place splice table";

			alpFront.SetAction(btnPlaceSpiderDiagram, null);
			btnPlaceSpiderDiagram.ImageIndex = 93;
			langRes1.SetLRSable(btnPlaceSpiderDiagram, LRSOption.Translate);
			btnPlaceSpiderDiagram.Name = "btnPlaceSpiderDiagram";

			btnPlaceSpiderDiagram.Tag = "@PlaceSpiderDiagram";
			btnPlaceSpiderDiagram.Text = "Spider Dia";
			btnPlaceSpiderDiagram.Tooltip = "Place spider diagram";

			alpFront.SetAction(btnPlaceBOMTable, null);
			btnPlaceBOMTable.ImageIndex = 94;
			langRes1.SetLRSable(btnPlaceBOMTable, LRSOption.Translate);
			btnPlaceBOMTable.Name = "btnPlaceBOMTable";

			btnPlaceBOMTable.Tag = "@PlaceBOMTable";
			btnPlaceBOMTable.Text = "BOM";
			btnPlaceBOMTable.Tooltip = "Place BOM table";

			alpFront.SetAction(btnPlaceAccessoryListTable, null);
			btnPlaceAccessoryListTable.ImageIndex = 252;
			// Also Ignore, matching mn2DPlaceListOfAccessoriesTable, which shares the Tag
			// '@PlaceAccessoryListTable' and index 252.
			langRes1.SetLRSable(btnPlaceAccessoryListTable, LRSOption.Ignore);
			btnPlaceAccessoryListTable.Name = "btnPlaceAccessoryListTable";

			btnPlaceAccessoryListTable.Tag = "@PlaceAccessoryListTable";
			btnPlaceAccessoryListTable.Text = "Acc List";

			alpFront.SetAction(btnInsertControlPoint, null);
			// The break separates control point and nail, twinned with their 2D counterparts
			// through indices 95 and 96, from the tables before them.
			btnInsertControlPoint.BeginGroup = true;
			btnInsertControlPoint.ImageIndex = 95;
			langRes1.SetLRSable(btnInsertControlPoint, LRSOption.Translate);
			btnInsertControlPoint.Name = "btnInsertControlPoint";

			btnInsertControlPoint.Tag = "@InsertControlPoint";
			btnInsertControlPoint.Text = "CPoint";
			btnInsertControlPoint.Tooltip = "Insert control point";

			alpFront.SetAction(btnInsertNail, null);
			btnInsertNail.ImageIndex = 96;
			langRes1.SetLRSable(btnInsertNail, LRSOption.Translate);
			btnInsertNail.Name = "btnInsertNail";

			btnInsertNail.Tag = "@InsertNail";
			btnInsertNail.Text = "Nail";
			btnInsertNail.Tooltip = "Insert nail";

			alpFront.SetAction(btnInsertOuterDimension, null);
			// The final ribbon group holds the two dimension buttons, which reuse indices 97 and
			// 98 from the 2D menu items.
			btnInsertOuterDimension.BeginGroup = true;
			btnInsertOuterDimension.ImageIndex = 97;
			langRes1.SetLRSable(btnInsertOuterDimension, LRSOption.Translate);
			btnInsertOuterDimension.Name = "btnInsertOuterDimension";

			btnInsertOuterDimension.Tag = "@InsertOuterDimension";
			btnInsertOuterDimension.Text = "Outer Dim";
			btnInsertOuterDimension.Tooltip = "Insert outer dimension";

			alpFront.SetAction(btnInsertInnerDimension, null);
			// Uses index 98, the same image as mn2DInsertInnerDimension in the 2D list.
			btnInsertInnerDimension.ImageIndex = 98;
			langRes1.SetLRSable(btnInsertInnerDimension, LRSOption.Translate);
			btnInsertInnerDimension.Name = "btnInsertInnerDimension";
			#endregion
		}
	}
}
