/*
 * Recomputes which context-menu actions of the 3D window are enabled for the current selection.
 * After the base call, it works through one section per group of actions. Some sections read the
 * selectedOccurrences argument and others read _organizer.SelectSet. A single pass over the select
 * set builds a common occurrence type for Replace. A second pass builds OR-ed flags such as the
 * preselection-colour flag, which the Add2Bmk section then reads, so the sections must keep this
 * order. A few actions, such as zoom, are only ever switched on here, so when they stay off that
 * comes from before this body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Import;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.StdProviders;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.IO;
using QUADATO.Harness.PlatformCore;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Properties;
using Action = System.Action;
using Control = System.Windows.Forms.Control;
using Rectangle = QUADATO.Harness.MathLib.Geometries.Rect;

namespace QUADATO.Harness.Designer.Controls
{
	public partial class ctrl3Dwnd : BaseStudioControl
	{
		#region Explicitly Overridable

		/// <summary>
		/// Each action's Enabled flag is set from the selection, and only at the moment this method
		/// runs.
		/// </summary>
		protected override void SetContextMenuActions(IEnumerable<BaseOccurrence> selectedOccurrences)
		{
			// The base runs first, so every action assigned below overrides whatever state the
			// base gave it.
			base.SetContextMenuActions(selectedOccurrences);

			// Cleared up front and re-enabled only in the Add2Bmk section, which requires exactly
			// one selected item.
			acAdd2Bmk.Enabled = false;

			var flagEnablePattern = false;

			var flagEnableBundleSplit = false;
			var flagEnableShowBundles = false;
			var flagEnablePreselectionColor = false;

			// Variables to track whether to enable Goto Wire and Goto Pin menu actions
			var enableGotoWire = true;
			var enableGotoPin = true;

			// check if it's in the right selection state
			List<BaseOccurrence> occList = new List<BaseOccurrence>(selectedOccurrences);
			// Goto Wire needs exactly one selected OccNode, and Goto Pin also needs that node to
			// return a pin from GetConnectedPin(false).
			if (occList.Count != 1)
			{
				enableGotoWire = false;
				enableGotoPin = false;
			}
			else
			{
				OccNode node = occList[0] as OccNode;
				if (node == null)
				{
					enableGotoWire = false;
					enableGotoPin = false;
				}
				else
				{
					enableGotoWire = true;
					if (node.GetConnectedPin(false) == null)
					{
						enableGotoPin = false;
					}

					// acZoomEntity is only switched on here and in the single-assembly check near
					// the end, never off.
					acZoomEntity.Enabled = true;
				}
			}

			acGotoWire.Enabled = enableGotoWire;
			acGotoPin.Enabled = enableGotoPin;

			#region item: PropagateHarness

			List<BaseOccurrence> selSetTmp = new List<BaseOccurrence>();
			selSetTmp.AddRange(selectedOccurrences);
			// PropagateHarness is enabled only for a single item that has a parent harness.
			if (selSetTmp.Count == 1)
			{
				acPropagateHarnessID.Enabled = selSetTmp[0].GetParentHarness() != null;
			}
			else
			{
				acPropagateHarnessID.Enabled = false;
			}

			#endregion

			#region item: ReplayOcc

			// Each item's type is normalised by the checks below, and a later matching check
			// overwrites an earlier one. Non-dummy pins count as wPIN and subparts as wPART.
			// Leading-part holders take their leading part's type, and a bundle with surface
			// protection takes the protection's type.
			var occType = OCC_TYPE.UNKNOWN;

			foreach (var occ in _organizer.SelectSet)
			{
				var type = occ.Type;

				var loc = occ as OccEndPointLeadingPart;
				var stc = occ as OccPointLeadingPart;
				if ((occ is OccPin) && !(occ is OccDummyPin))
					type = OCC_TYPE.wPIN;
				if (occ is OccSubPart)
					type = OCC_TYPE.wPART;
				if (stc != null && stc.LeadingPart != null)
					type = stc.LeadingPart.Type;
				if (loc != null && loc.LeadingPart != null)
					type = loc.LeadingPart.Type;
				if (occ is OccWireTerminal)
					type = (occ as OccWireTerminal).Type;
				if (occ is OccCavityPlug)
					type = (occ as OccCavityPlug).Type;
				if (occ is OccCavitySeal)
					type = (occ as OccCavitySeal).Type;
				if (occ is OccMultiplePinSeal)
					type = (occ as OccMultiplePinSeal).Type;
				if(occ is OccCustomAttachedPart)
					type = (occ as OccCustomAttachedPart).Type;
				if (occ is OccTie)
					type = (occ as OccTie).Type;
				if (occ is OccLabel)
					type = (occ as OccLabel).Type;
				if (occ is OccBundle bundle && bundle.SurfaceProtection != null)
					type = bundle.SurfaceProtection.Type;
				if (occ is OccSurfaceProtectionBase occSP)
					type = occSP.Type;
				// Cable subparts count as wWIRE unless they are free wires that are not part of a
				// cable, or virtual wires, which keep their own type.
				if (occ is IOccCablesSubpart)
				{
					if (!occ.ObjectIs<OccWire>() || (occ as OccWire).IsPartofCable)
					{
						if (!occ.ObjectIs<OccVirtualWire>())
							type = OCC_TYPE.wWIRE;
					}
				}

				// An encapsulated occurrence stops the scan with UNKNOWN; Replace can then still
				// be enabled by the all-encapsulated clause below.
				if (occ is BaseEncapsulatedOcc)
				{
					occType = OCC_TYPE.UNKNOWN;
					break;
				}

				// An assembly subpart ends the scan as wASSEMBLY, even if later items differ. An
				// earlier mismatch would already have broken out as UNKNOWN.
				if (occ.IsAssemblySubpart())
				{
					occType = OCC_TYPE.wASSEMBLY;
					break;
				}

				// Once a type is set, any item of a different type makes the selection mixed and
				// forces UNKNOWN, which leaves Replace off unless every item is encapsulated.
				// Example: connector, connector, pin gives CONNECTOR, then UNKNOWN at the pin.
				if (occType != OCC_TYPE.UNKNOWN && type != occType)
				{
					occType = OCC_TYPE.UNKNOWN;
					break;
				}

				// The first item fixes the common type. An item whose own type is UNKNOWN leaves
				// it unset, so the next item sets it instead.
				if (occType == OCC_TYPE.UNKNOWN)
				{
					occType = type;
				}
			}

			// An empty selection stays UNKNOWN and fails the Any() test, so Replace is off.
			// Replace also needs a library provider.
			acReplace.Enabled = (occType == OCC_TYPE.wCONNECTOR
				|| occType == OCC_TYPE.wPIN
				|| occType == OCC_TYPE.wPART
				|| occType == OCC_TYPE.wWIRE_TERMINAL
				|| occType == OCC_TYPE.wCAVITY_PLUG
				|| occType == OCC_TYPE.wCAVITY_SEAL
				|| occType == OCC_TYPE.wMULTIPLEPIN_SEAL
				|| occType == OCC_TYPE.wASSEMBLY
				|| occType == OCC_TYPE.wWIRE
				|| occType == OCC_TYPE.wCABLE
				|| occType == OCC_TYPE.wFLATCABLE
				|| occType == OCC_TYPE.cSHIELD
				|| occType == OCC_TYPE.wBUNDLE
				|| occType == OCC_TYPE.wGROMMET
				|| occType == OCC_TYPE.wTIE
				|| occType == OCC_TYPE.wLABEL
				|| occType == OCC_TYPE.wCAVITY_SEAL
				|| occType == OCC_TYPE.nCABLEFORK
				|| occType == OCC_TYPE.wCUSTOM_ATTACHED
				|| (_organizer.SelectSet.Any() && _organizer.SelectSet.All(bo => bo is BaseEncapsulatedOcc)))
				&& LibrarySystem.LibraryProviderExists;

			#endregion

			#region item: RoutingPath

			var flagCopyPath = false;
			var flagPastePath = false;
			var flagMergeBundles = false;
			var flagRemoveSpecialComponent = false;

			bool isAnyEntitySelected = false;
			// These two flags start true only for a non-empty selection and are AND-ed per item.
			// They therefore end true only if every item is a latent wire, or every item is a
			// non-free wire.
			var flagIsLatentWire = _organizer.SelectSet.Count > 0;
			var flagIsWire = _organizer.SelectSet.Count > 0;

			// Copy Path is tested on the whole selection at once, while the loop below tests each
			// item separately.
			flagCopyPath = CmdD3DCopyRoute.TestOcc(_organizer.SelectSet.GetSelectionArray());

			var flagAddRPPin = false;
			var flagAddRPWire = false;
			var flagIsVirtualPinCarrier = false;
			var flagEnableRepetition = false;
			// Every flag in this loop is OR-ed, so one qualifying item is enough to enable its
			// action.
			foreach (var occ in _organizer.SelectSet)
			{
				flagAddRPPin |= CmdD3DCreateRPVirtualPin.TestParent(CmdD3DCreateRPVirtualPin.GetOccOfAcceptableType(occ));
				flagAddRPWire |= CmdD3DCreateRPLatentWire.TestParent(CmdD3DCreateRPLatentWire.GetOccOfAcceptableType(occ))
					|| CmdD3DCreateRPVirtualWire.TestParent(CmdD3DCreateRPVirtualWire.GetOccOfAcceptableType(occ));
				flagIsVirtualPinCarrier |= CmdD3DCreateRPVirtualPin.GetOccOfAcceptableType(occ).ObjectIs<IVirtualPinCarrierRP>();
				flagEnableRepetition |= occ.ObjectIs<OccCablesSubpartGraph>() || occ.ObjectIs<OccCableForked>()
					|| CmdD3DCreateRPVirtualWire.GetOccOfAcceptableType(occ).ObjectIs<OccFlatCable>();

				isAnyEntitySelected |= occ.IsOfType<OccControlPath>(cp => cp.Independent);
				flagEnablePattern |= isAnyEntitySelected || occ.IsOfType<IOccCablesSubpart>(csp => csp.IsTopEntity()) || occ.IsOfType<OccWire>();
				flagEnableBundleSplit |= occ.IsOfType<OccBundle>();
				flagEnableShowBundles |= occ.IsOfType<OccSharedPoint>();

				if (CmdD3DPasteRoute.TestOcc(_organizer, occ))
					flagPastePath = true;
				if (CmdD3DMergeBundles.TestShPoint(_organizer, occ))
					flagMergeBundles = true;
				if (CmdD3dRemoveSpecialComponentFormBndl.TestSpecialComponent(occ, _organizer))
					flagRemoveSpecialComponent = true;

				flagIsLatentWire &= occ.ObjectIs<OccLatentWire>();
				// Short-circuit evaluation means the cast to OccWire is only dereferenced when
				// ObjectIs<OccWire> holds.
				flagIsWire &= occ.ObjectIs<OccWire>() && !(occ as OccWire).IsFreeWire;

				// An item qualifies for preselection colour if it has a LibID, or its master
				// assembly or parent part has one, or if it is a non-dummy pin or a leading-part
				// holder.
				if (!string.IsNullOrEmpty(occ.LibID))
					flagEnablePreselectionColor = true;
				else
				{
					var masterAsm = occ.GetMasterAssembly();
					if (masterAsm != null && !string.IsNullOrEmpty(masterAsm.LibID))
						flagEnablePreselectionColor = true;

					if ((occ is OccPin) && !(occ is OccDummyPin))
						flagEnablePreselectionColor = true;

					if (occ is OccPointLeadingPart)
						flagEnablePreselectionColor = true;

					if (occ is OccEndPointLeadingPart)
						flagEnablePreselectionColor = true;

					var sub = occ as OccSubPart;
					var pa = sub?.GetParentPart();
					if (pa != null && !string.IsNullOrEmpty(pa.LibID))
						flagEnablePreselectionColor = true;
				}
			}

			acCopyPath.Enabled = flagCopyPath;
			// Paste also needs points stored in CmdD3DCopyRoute.PointsToPaste by an earlier copy.
			acPastePath.Enabled = (CmdD3DCopyRoute.PointsToPaste.Count > 0) && flagPastePath;
			acMergeBundles.Enabled = flagMergeBundles;
			acRemoveSpecialComponent.Enabled = flagRemoveSpecialComponent;

			acActivateWire.Enabled = flagIsLatentWire;
			acDeactivateWire.Enabled = flagIsWire;

			acAddRPPin.Enabled = flagAddRPPin;
			acAddRPWire.Enabled = flagAddRPWire;

			#endregion


			#region item: RepeatTie

			var flagIsTie = _organizer.SelectSet.Count > 0;
			foreach (var occ in _organizer.SelectSet)
			{
				// The exact type is compared, so a subclass of OccTie disables Repeat Tie. An
				// empty selection starts the flag at false.
				if (occ.GetType() != typeof(OccTie))
				{
					flagIsTie = false;
					break;
				}
			}

			acRepeatTie.Enabled = flagIsTie;

			#endregion

			#region item: ActionUnroute

			bool canUnroute = false;
			// Unroute is enabled as soon as any single item can be unrouted.
			foreach (var occ in _organizer.SelectSet)
			{
				if (OpD3DUnroute.CanUnroute(occ))
				{
					canUnroute = true;
					break;
				}
			}
			acUnroute.Enabled = canUnroute;

			#endregion

			SetContextMenuActions_SplitBundle();

			#region item: Add2Bmk

			if (_organizer.SelectSet.Count == 1)
			{
				BaseOccurrence selOcc = _organizer.SelectSet.SelectedItem;
				// Uses the preselection flag from the routing loop, and excludes rapid-prototype
				// items and images.
				acAdd2Bmk.Enabled = flagEnablePreselectionColor && !selOcc.RapidPrototype && !selOcc.IsTypeof<OccImage>();
			}

			#endregion

			#region item: Context Menu of CableComplexEntity

			var occsOfCE = _organizer.SelectSet.OfType<OccComplexEntity>().ToList();
			var selectedOccsButCE = getSelectedOccsButCE().ToList();
			// Add requires either non-complex items or exactly one complex entity in the
			// selection, plus at least one complex entity in the organizer. Remove requires that
			// no complex entity is selected and some selected item belongs to one.
			acCEAddOcc.Enabled = (selectedOccsButCE.Count > 0 || occsOfCE.Count == 1) &&
							_organizer.GetOrganizerOccurrencesIs<OccComplexEntity, OccComplexEntity>().Any();
			acCERemoveOcc.Enabled = occsOfCE.Count == 0
									&& selectedOccsButCE.Any(bo => bo.IsPartOfComplexEntity);
			acCEExport.Enabled = occsOfCE.Count > 0;

			#endregion

			#region Cable unit

			var selectSet = _organizer.SelectSet;
			// Items are mapped to their cable-unit representatives and deduplicated. Add is
			// enabled when some representative should be in a cable unit but is not and the
			// organizer holds a cable unit. Remove is enabled when any representative is already
			// in one. Modify is enabled when a cable unit itself is selected.
			var occA = selectSet.Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull().Distinct().ToArray();
			var noOccsPartOfCableUnit = occA.Any(occ => !occ.IsPartOfCableUnit && OccCableUnit.ShouldHaveCUrelation(occ));
			var anyOccPartOfCableUnit = occA.Any(occ => occ.IsPartOfCableUnit);
			var noOrgParamCU = selectSet.OfType<OccCableUnit>().Any();
			acCUAddOcc.Enabled = noOccsPartOfCableUnit && 
				_organizer.GetOrganizerOccurrences<OccCableUnit, OccCableUnit>().Any();
			acCURemoveOcc.Enabled = anyOccPartOfCableUnit;
			acCUModify.Enabled = noOrgParamCU;

			#endregion

			#region Terminal Strip

			// Pins, virtual pins and coordinate systems are ignored. For example, a terminal
			// connector plus its pin leaves only the connector to be checked.
			var nonTSOccs = selectedOccurrences
				.WhereNot(occ => occ is OccPin || occ is OccVirtualPin || occ is OccCoordinateSystemBase);
			// Check if supported counterparts. If there are selected occurrences and all are supported.
			var canUseOccs = (nonTSOccs.Any() && nonTSOccs.All(occ =>
				(occ is OccConnector connector && connector.ConnectableObjectType == ConnectableObjectType.Terminal)
				|| (occ is OccSupportPattern pattern && pattern.IsPatternedOccTerminal)));
			// Check if there are TS to which the occurrences can be added.
			var canAddOccToTS = canUseOccs && _organizer.GetOrganizerOccurrences<OccTerminalStrip, OccTerminalStrip>().Any();
			// Get collection of altered occurrences
			var alteredOccs = new List<BaseOccurrence>();
			// Patterned items are replaced by their master pattern and deduplicated, so several
			// instances of one pattern count once.
			nonTSOccs.ForEach(occ => alteredOccs.AddIfNotPresent(occ.GetMasterPattern() ?? occ));
			// Check if all valid
			var canRemoveOccFromTS = alteredOccs.All(occ => _organizer.GetMasterOccs(occ).Any(p => p.IsOfType<OccTerminalStrip>()));
			// Check TS to which all added
			var hasSameTS = alteredOccs.SelectMany(occ => _organizer.GetMasterOccs(occ)).Where(occ => occ.IsOfType<OccTerminalStrip>()).Distinct().Count() == 1;

			acTSAddTerminal.Enabled = canAddOccToTS;
			// Without usable items, canRemoveOccFromTS is vacuously true over an empty list, so
			// canUseOccs is what keeps Remove off.
			acTSRemoveTerminal.Enabled = canUseOccs && canRemoveOccFromTS && hasSameTS;
				
			#endregion

			// A selection of exactly one item that is an assembly also enables zoom.
			if (selectedOccurrences.Where(asm => asm.ObjectIs<BaseAssemblyOcc>()).ToList().Count == 1 &&
				_organizer.SelectSet.Count == 1)
			{
				acZoomEntity.Enabled = true;
			}

			base.CheckReplayEnabled();
			// Pattern reads acCmd3DTranslate as it stands at this point. It needs exactly one item
			// that passes the pattern test and is a graph or assembly occurrence not itself inside
			// a pattern.
			acPattern.Enabled = acCmd3DTranslate.Enabled
				&& selectedOccurrences.Count() == 1
				&& selectedOccurrences.All(o => CmdD3DPatternCreate.TestOcc(o))
				&& selectedOccurrences.Any(o => (o is BaseGraphOcc || o is BaseAssemblyOcc) && !o.IsPatternSubpart());

			#region Constraint

			// Select yields one entry per selected item, so Constraint is turned off once the
			// mapped sequence reaches two entries, and left on for zero or one item.
			acConstraint.Enabled = !selectedOccurrences.Select(FlexBaseDesigner.GetParentConstraintRepresentativeOcc).CountAtLeast(2);

			#endregion
		}
		#endregion
	}
}
