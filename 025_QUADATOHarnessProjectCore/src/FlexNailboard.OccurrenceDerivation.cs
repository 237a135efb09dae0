/*
 * Turns one occurrence from a harness designer into the nailboard object that draws it, or returns
 * null when that occurrence is not drawn on the nailboard. DeriveNailboardOcc checks the
 * occurrence's runtime type against a fixed sequence of tests. The first branch that returns
 * decides the result; a branch that declines falls through to the later tests and finally to null.
 * Bundles, protections, cable forks and flat cables also get colors adjusted against the drawing's
 * BackgroundColor, and a cloned override fill pattern when the current display configuration asks
 * for one. Connectors and special components run a report filtered to that single occurrence and
 * pass its entries to the new object, while many other branches use the parent organizer's master
 * and slave links or NailboardDerivationUtilities to pick fan or plain variants, or to skip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Nailboard (netzwerkplan)
    /// </summary>
    public partial class FlexNailboard : Flex2DDrawing, IFlexStudioDocumentWithDataSource
    {
		/// <summary>
		/// Builds the nailboard counterpart of workOcc, with this nailboard as its owner. hrns,
		/// work and report are used only by the connector and special component branches to build
		/// report sources and run the report. nailInps is passed to the constructors that take it,
		/// and its SelectedElConfig goes into the report source. A null result means the occurrence
		/// has no nailboard representation.
		/// </summary>
		private OccBaseNailWork DeriveNailboardOcc(OccHarness hrns, FlexDesigner work, BaseOccurrence workOcc, Flex2DDrawingInputs nailInps, FlexReport report)
		{
			// Most tests below compare this exact runtime type with typeof(...), so a subclass
			// does not match its base's branch. Only the special component test (IsSubclassOf) and
			// the encapsulated part test (IsAssignableFrom) accept derived types.
			Type type = workOcc.GetType();
			// Holds the override pattern cloned by whichever branch runs, before it is assigned as
			// that object's FillPattern.
			AppearanceEditData appearanceEditData = null;


			if (typeof(OccHarness) == type)
			{
				return new OccNHarness(this, workOcc as OccHarness);
			}
			// This test runs before every type branch except the harness one. Any occurrence
			// accepted here becomes an attached part, even when its type has its own branch
			// further down.
			if(workOcc.IsGraphicalAccessory() && NailboardDerivationUtilities.CanDeriveAsGraphicalAccessory(workOcc))
			{
				return new OccNAttachedPart(this, workOcc);
			}
			if (typeof(OccVirtualLeadingPath) == type)
			{
				OccVirtualLeadingPath leadingPath = workOcc as OccVirtualLeadingPath;
				// A leading path with no LeadingPart is always derived. When one is set, the
				// utilities decide, and a negative answer returns null rather than falling
				// through.
				if (leadingPath != null)
				{
					if (leadingPath.LeadingPart != null)
					{
						if (!NailboardDerivationUtilities.ShouldDeriveLeadingPath(leadingPath))
						{
							return null;
						}
					}
					
					return new OccNLeadingPath(this, workOcc as OccVirtualLeadingPath);
				}                
            }
			if(typeof(OccTwist) == type)
			{
				return new OccNTwist(this, workOcc as OccTwist, nailInps);
			}
			if (typeof(OccBundle) == type)
			{
				// The first slaved occurrence that is an OccSurfaceProtectionBase decides whether
				// the bundle is drawn as that protection instead of as a plain bundle.
				OccSurfaceProtectionBase surfOcc = workOcc.ParentOrganizer.GetSlavedOccsFirstIs<OccSurfaceProtectionBase>(workOcc) as OccSurfaceProtectionBase;
				// Assigned and read only on the plain bundle path further down.
				FlexColor origColor;
				if (surfOcc != null)
				{
					OccNBundleProtection occNProt = null;
					// These type tests are separate ifs, not else-ifs. If the protection matches
					// more than one class, each matching branch builds an object and the last one
					// assigned to occNProt is returned. Each protection object is given the
					// protection, the bundle and the drawing inputs.
					if (surfOcc is OccLoom)
					{
						OccNLoom loomNailOcc = new OccNLoom(this, surfOcc as OccLoom, workOcc as OccBundle, nailInps);
						// When the display configuration overrides this protection kind, the
						// object gets a Clone() of the configured pattern, not the configuration's
						// own instance.
						if (CurrentDisplayConfiguration.Loom.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.Loom.OverridePattern.Clone() as AppearanceEditData;
							loomNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = loomNailOcc;
					}

					if (surfOcc is OccWrapTape)
					{
						OccNWrapTape wrapNailOcc = new OccNWrapTape(this, surfOcc as OccWrapTape, workOcc as OccBundle, nailInps);
						
						if (CurrentDisplayConfiguration.WrapTape.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.WrapTape.OverridePattern.Clone() as AppearanceEditData;
							wrapNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = wrapNailOcc;
					}

					if (surfOcc is OccFlexTubing)
					{
						OccNFlexTubing flexNailOcc = new OccNFlexTubing(this, surfOcc as OccFlexTubing, workOcc as OccBundle, nailInps);
						
						if (CurrentDisplayConfiguration.FlexTubing.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.FlexTubing.OverridePattern.Clone() as AppearanceEditData;
							flexNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = flexNailOcc;
					}

					if (surfOcc is OccSurfaceProtection)
					{
						OccNSurfaceProtection surfNailOcc = new OccNSurfaceProtection(this, surfOcc as OccSurfaceProtection, workOcc as OccBundle, nailInps);
						
						if (CurrentDisplayConfiguration.SurfaceProtection.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.SurfaceProtection.OverridePattern.Clone() as AppearanceEditData;
							surfNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = surfNailOcc;
					}

					if (surfOcc is OccBraidedSleeve)
					{
						OccNBraidedSleeve sleeveNailOcc = new OccNBraidedSleeve(this, surfOcc as OccBraidedSleeve, workOcc as OccBundle, nailInps);
						
						if (CurrentDisplayConfiguration.BraidedSleeve.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.BraidedSleeve.OverridePattern.Clone() as AppearanceEditData;
							sleeveNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = sleeveNailOcc;
					}

					if(surfOcc is OccShrinkTubing)
					{
						OccNShrinkTubing shrinkNailOcc = new OccNShrinkTubing(this, surfOcc as OccShrinkTubing, workOcc as OccBundle, nailInps);
						
						if (CurrentDisplayConfiguration.ShrinkTubing.Override)
						{
							appearanceEditData = CurrentDisplayConfiguration.ShrinkTubing.OverridePattern.Clone() as AppearanceEditData;
							shrinkNailOcc.FillPattern = appearanceEditData;
						}

						occNProt = shrinkNailOcc;
					}


					// occNProt stays null when the protection is none of the six handled classes.
					// Control then continues to the plain bundle construction below.
					if (occNProt != null)
					{
						// The protection's library pattern id is copied only when the constructor
						// left OriginalPatternId empty and the library id is present.
						if(occNProt.OriginalPatternId == GUIDVer.Empty)
						{
							if(surfOcc.LibraryPatternGuidVer != null)
							{
								occNProt.OriginalPatternId = (GUIDVer)surfOcc.LibraryPatternGuidVer;
							}
						}

						FlexColor color;

						// The displayed color is the protection's PG_Color or black, chosen by the
						// configuration. Either way it goes through CreateInvertedIfRequired
						// against the background. Orig3DColor always keeps the protection's own
						// color, whatever the setting.
						if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorToSurfaceProtection)
						{
							color = surfOcc.PG_Color.CreateInvertedIfRequired(BackgroundColor);
						}
						else
						{
							color = FlexColor.Black.CreateInvertedIfRequired(BackgroundColor);
						}

						occNProt.Orig3DColor = surfOcc.PG_Color.CreateInvertedIfRequired(BackgroundColor);
						occNProt.SetColor(color);
						// Line and pattern get the same color, so the fill pattern matches the
						// outline.
						occNProt.SetPatternColor(color);

						return occNProt;

					}
				}
				// Reached when the bundle has no slaved protection or the protection type is not
				// handled above.
				OccNBundle bundNailOcc = new OccNBundle(this, workOcc as OccBundle, nailInps);
				if (CurrentDisplayConfiguration.Bundle.Override)
				{
					appearanceEditData = CurrentDisplayConfiguration.Bundle.OverridePattern.Clone() as AppearanceEditData;
					bundNailOcc.FillPattern = appearanceEditData;
				}

				FlexColor outColor;

				// Same scheme as for protections. ApplyColorForBundles chooses between the
				// bundle's GetColor() and black, and the choice is then inverted against the
				// background when required.
				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorForBundles)
				{
					origColor = (workOcc as OccBundle).GetColor();
                    outColor = origColor.CreateInvertedIfRequired(BackgroundColor);
				}
				else
				{
					origColor = FlexColor.Black;
                    outColor = origColor.CreateInvertedIfRequired(BackgroundColor);
				}

				// Orig3DColor is taken from the bundle's own color independently of the flag
				// above. With ApplyColorForBundles off, for example, the outline is black while
				// Orig3DColor is still the bundle color.
				bundNailOcc.Orig3DColor = (workOcc as OccBundle).GetColor().CreateInvertedIfRequired(BackgroundColor);
				bundNailOcc.SetColor(outColor);
				bundNailOcc.SetPatternColor(outColor);

				return bundNailOcc;
			}
			if(typeof(OccAssembly) == type)
			{
				OccAssembly assembly = workOcc as OccAssembly;
				// Assemblies, and devices below, are drawn only when UseDrawingInNBCD is set.
				// Otherwise control continues to the remaining tests and, if none match, to null.
				if(assembly.UseDrawingInNBCD)
				{
					return new OccNAssembly(this, assembly);
				}

			}
			if (typeof(OccDevice) == type)
			{
				if((workOcc as OccDevice).UseDrawingInNBCD)
				{
					return new OccNDevice(this, workOcc as OccDevice);
				}
			}
			if (typeof(OccCable) == type)
			{
				OccCable cable = workOcc as OccCable;
				// Plain cables get no color or pattern handling here. The OccNCable constructor
				// receives only the cable and the inputs.
				return new OccNCable(this, cable, nailInps);
			}
			if (typeof(OccCableForked) == type)
			{
				OccCableForked forkedOcc = workOcc as OccCableForked;
				OccNCableFork cableForkOcc = new OccNCableFork(this, forkedOcc);
				// Forked cables set only Color, from the multicolor's Major part, and only when
				// ApplyColorrForCables is on. No Orig3DColor or pattern color is set for them.
				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					FlexMultiColor color = forkedOcc.Color;
					FlexColor outColor = color.Major.CreateInvertedIfRequired(BackgroundColor);
					cableForkOcc.Color = outColor;
				}

				return cableForkOcc;
			}
			if (typeof(OccCablesInsulatorGraph) == type)
			{
				OccCablesInsulatorGraph forkedOcc = workOcc as OccCablesInsulatorGraph;
				OccNCableForkInsulator cableForkOcc = new OccNCableForkInsulator(this, forkedOcc, nailInps);

				// The cable override pattern applies only to insulator graphs that are top
				// entities.
				if (CurrentDisplayConfiguration.Cable.Override && forkedOcc.IsTopEntity())
				{
					appearanceEditData = CurrentDisplayConfiguration.Cable.OverridePattern.Clone() as AppearanceEditData;
					cableForkOcc.FillPattern = appearanceEditData;
				}

				FlexColor origCol;
				// RapidPrototype on the new object picks the color source: the Major part of the
				// multicolor, or GetColor(). The same choice is repeated for the displayed color
				// below, so with ApplyColorrForCables on the displayed color equals Orig3DColor.
				if (cableForkOcc.RapidPrototype)
				{
					FlexMultiColor color = (workOcc as OccCablesInsulatorGraph).Color;
					origCol = color.Major.CreateInvertedIfRequired(BackgroundColor);
				}
				else
				{
					FlexColor color = (workOcc as OccCablesInsulatorGraph).GetColor();
					origCol = color.CreateInvertedIfRequired(BackgroundColor);
				}

				cableForkOcc.Orig3DColor = origCol;

				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					FlexColor outColor;
					if (cableForkOcc.RapidPrototype)
					{
						FlexMultiColor color = (workOcc as OccCablesInsulatorGraph).Color;
						outColor = color.Major.CreateInvertedIfRequired(BackgroundColor);
					}
					else
					{
						FlexColor color = (workOcc as OccCablesInsulatorGraph).GetColor();
						outColor = color.CreateInvertedIfRequired(BackgroundColor);
					}

					cableForkOcc.SetColor(outColor);
					cableForkOcc.SetPatternColor(outColor);

				}

				return cableForkOcc;
			}
			if (typeof(OccCablesShieldGraph) == type)
			{
				OccCablesShieldGraph forkedOcc = workOcc as OccCablesShieldGraph;
				OccNCableForkShield cableForkOcc = new OccNCableForkShield(this, forkedOcc, nailInps);
				// The shield graph color is computed once. Orig3DColor and, when cable colors
				// apply, line and pattern colors all come from the same inverted value.
				FlexColor color = (workOcc as OccCablesShieldGraph).GetColor();
				FlexColor orignCol = color.CreateInvertedIfRequired(BackgroundColor);
				cableForkOcc.Orig3DColor = orignCol;

				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					FlexColor outColor = color.CreateInvertedIfRequired(BackgroundColor);
					cableForkOcc.SetColor(outColor);
					cableForkOcc.SetPatternColor(outColor);

				}

				return cableForkOcc;
			}
			if (typeof(OccCablesShieldGraphCond) == type)
			{
				OccCablesShieldGraphCond forkedOcc = workOcc as OccCablesShieldGraphCond;
				// A conductor shield graph is drawn with the same OccNCableForkShield class as a
				// plain shield graph, with identical color handling.
				OccNCableForkShield cableForkOcc = new OccNCableForkShield(this, forkedOcc, nailInps);
				FlexColor color = (workOcc as OccCablesShieldGraphCond).GetColor();
				FlexColor origCol = color.CreateInvertedIfRequired(BackgroundColor);
				cableForkOcc.Orig3DColor = origCol;

				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					FlexColor outColor = color.CreateInvertedIfRequired(BackgroundColor);

					cableForkOcc.SetColor(outColor);
					cableForkOcc.SetPatternColor(outColor);
				}

				return cableForkOcc;
			}
			if (typeof(OccShieldWire) == type)
			{
				OccShieldWire shildOcc = workOcc as OccShieldWire;
				return new OccNShieldWire(this, shildOcc);
			}
			if (typeof(OccCablesTwistGraph) == type)
			{
				OccCablesTwistGraph forkedOcc = workOcc as OccCablesTwistGraph;
				OccNCableForkTwist cableForkOcc = new OccNCableForkTwist(this, forkedOcc, nailInps);
				FlexColor color = (workOcc as OccCablesTwistGraph).GetColor();
				FlexColor origCol = color.CreateInvertedIfRequired(BackgroundColor);
				cableForkOcc.Orig3DColor = origCol;

				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					FlexColor outColor = color.CreateInvertedIfRequired(BackgroundColor);
					cableForkOcc.SetColor(outColor);
					cableForkOcc.SetPatternColor(outColor);
				}

				return cableForkOcc;
			}
			if(typeof(OccCableAH) == type)
			{
				OccCableAH cable = workOcc as OccCableAH;
				// OccCableAH is drawn with the same OccNCable class as an ordinary cable.
				OccNCable flatCable = new OccNCable(this, cable, nailInps);

				return flatCable;
			}
			if(typeof(OccFlatCable) == type)
			{
				OccFlatCable flatCable = workOcc as OccFlatCable;
				OccNFlatCable nailFCable = new OccNFlatCable(this, flatCable, nailInps);

				// The chained assignment first makes Color, PatternColor and the local color
				// black. If the flat cable has no library entity, all three stay black. Otherwise
				// only the local color takes the library color, and it reaches Color and
				// PatternColor only when ApplyColorrForCables is on.
				FlexColor color = nailFCable.Color = nailFCable.PatternColor = FlexColor.Black;
				if (flatCable.LibEnitityFlatCable != null)
				{
					color = (FlexColor)flatCable.LibEnitityFlatCable.Color;
				}
				
				nailFCable.Orig3DColor = color;
				if (CurrentDisplayConfiguration.SurfaceProtections.ApplyColorrForCables)
				{
					nailFCable.PatternColor = color;
					nailFCable.Color = color;
				}

				if (CurrentDisplayConfiguration.FlatCable.Override)
				{
					appearanceEditData = CurrentDisplayConfiguration.FlatCable.OverridePattern.Clone() as AppearanceEditData;
					nailFCable.FillPattern = appearanceEditData;
				}

				return nailFCable;
			}
			if (typeof(OccWire) == type)
			{
				return new OccNWire(this, workOcc as OccWire);
			}
			if(typeof(OccVirtualWire) == type)
			{
				// A virtual wire whose masters include at least one OccFlatCable is drawn as a
				// flat wire. Any other virtual wire is drawn as an ordinary wire.
				if (workOcc.ParentOrganizer.GetMasterOccs<OccFlatCable, OccFlatCable>(workOcc).Any())
				{
					return new OccNFlatWire(this, workOcc as OccVirtualWire);
				}
				else
				{
					return new OccNWire(this, workOcc as OccVirtualWire);
				}

			}
			if(typeof(OccPin) == type)
			{
				return new OccNPin(this, workOcc as OccPin);
			}
			if (typeof(OccVirtualPin) == type)
			{
				// A virtual pin under an OccFlatSuperPin is a plain pin. This test comes before
				// the special component test, so it wins even when a special component is also a
				// master.
				if (workOcc.Parents.OfType<OccFlatSuperPin>().Any())
				{
					return new OccNPin(this, workOcc as OccVirtualPin);
				}

				IEnumerable<OccSpecialComponentBase> occSpecList = workOcc.ParentOrganizer.GetMasterOccsIs<OccSpecialComponentBase, OccSpecialComponentBase>(workOcc);
				if (occSpecList.Any())
				{
					return new OccNPinSplice(this, workOcc as OccVirtualPin);
				}
				else
				{
					return new OccNPin(this, workOcc as OccVirtualPin);
				}

			}
			if (typeof(OccDummyPin) == type)
			{
				// A dummy pin is drawn only when at least one single wire masters it. Otherwise it
				// returns null without trying the later tests.
				if (workOcc.ParentOrganizer.GetMasterOccsIs<OccSingleWireBase, OccSingleWireBase>(workOcc).Any())
				{
					return new OccNPin(this, workOcc as OccDummyPin);
				}

				return null;
			}
			if(typeof(OccDummyPinVirtual) == type)
			{
				#region firstCheck
				// A virtual dummy pin is skipped when a special component masters it, or when no
				// IOccWire masters it. Both tests must pass for a pin to be created.
				if (workOcc.ParentOrganizer.GetMasterOccsIs<OccSpecialComponentBase, OccSpecialComponentBase>(workOcc).Any())
				{
					return null;
				}

				if (!workOcc.ParentOrganizer.GetMasterOccsIs<IOccWire, IOccWire>(workOcc).Any())					
				{
					return null;
				}
				#endregion
				return new OccNPin(this, workOcc as OccDummyPinVirtual);
			}
			if(typeof(OccConnectionPin) == type)
			{
				// Connection pins are never drawn on the nailboard.
				return null;
			}
			if(typeof(OccEndPoint) == type)
			{
				OccEndPoint endPointOcc = workOcc as OccEndPoint;
				var wires = endPointOcc.ParentOrganizer.GetMasterOccs<OccWire, OccWire>(workOcc);

                // An end point becomes a fan control point when a conductor shield graph masters
                // it, or when the utilities judge its master wires to fan out at this id.
                // Otherwise it is an ordinary control point.
                if (endPointOcc.ParentOrganizer.GetMasterOccsFirstIs<OccCablesShieldGraphCond>(workOcc) is OccCablesShieldGraphCond || 
                    NailboardDerivationUtilities.ShouldBeFanPoint(wires, workOcc.ID))
                {
                    return new OccNFanControlPoint(this, nailInps, workOcc as OccEndPoint);
                }

				return new OccNControlPoint(this, workOcc as OccEndPoint);
			}
			if(typeof(OccNonOrientedControlPoint) == type)
			{
				// The first master that is one of the listed bundle or cable types makes this a
				// control point. If no master qualifies, null is returned.
				foreach(var parentOcc in workOcc.ParentOrganizer.GetMasterOccs(workOcc))
				{
					if(parentOcc is OccBundle || parentOcc is OccCable || parentOcc is OccCableAH || 
					   parentOcc is OccCablesInsulatorGraph || parentOcc is OccCablesShieldGraph || parentOcc is OccCablesTwistGraph  || parentOcc is OccCablesShieldGraphCond)
					{
						return new OccNControlPoint(this, workOcc as OccNonOrientedControlPoint);
					}
				}

				return null;
			}
			if(typeof(OccSharedPoint) == type)
			{
				var parentOcc = workOcc.ParentOrganizer.GetMasterOccs<OccWire, OccWire>(workOcc);
                if (NailboardDerivationUtilities.ShouldBeFanPoint(parentOcc, workOcc.ID))
                {
                    return new OccNFanControlPoint(this, nailInps, workOcc as OccSharedPoint);
                }
				return new OccNControlPoint(this, workOcc as OccSharedPoint);
			}
			if(typeof(OccEndPointLeadingPart) == type)
			{
				OccEndPointLeadingPart endPoint = workOcc as OccEndPointLeadingPart;
				// Leading part end points and clip points pass through the same
				// ShouldDeriveLeadingPartEndPoint test. End points can also become fan points,
				// while clip points cannot.
				if (!NailboardDerivationUtilities.ShouldDeriveLeadingPartEndPoint(endPoint))
				{
					return null;
				}

				var sharedMaster = workOcc.ParentOrganizer.GetMasterOccs<OccWire, OccWire>(workOcc);

				if(NailboardDerivationUtilities.ShouldBeFanPoint(sharedMaster, workOcc.ID))
				{
					return new OccNFanLeadingPoint(this, nailInps, endPoint);
				}

				return new OccNLeadingPoint(this, endPoint);
			}
			if(typeof(OccPointLeadingPart) == type)
			{
				OccPointLeadingPart clipPoint = workOcc as OccPointLeadingPart;
				if(!NailboardDerivationUtilities.ShouldDeriveLeadingPartEndPoint(clipPoint))
				{
					return null;
				}

				return new OccNClipPoint(this, clipPoint);
			}
			// IsSubclassOf accepts any type derived from OccSpecialComponentBase but not the base
			// class itself. A component with no OccControlPath master is not drawn.
			if(type.IsSubclassOf(typeof(OccSpecialComponentBase)))
			{
				var parentOcc = workOcc.ParentOrganizer.GetMasterOccsIs<OccControlPath>(workOcc);
				if (!parentOcc.Any())
				{
					return null;
				}

				bool shouldFan = false;
				var masterWires = workOcc.ParentOrganizer.GetMasterOccs<OccWire, OccWire>(workOcc);
				// Fan variants are chosen when the utilities judge the master wires to fan out at
				// this component's id.
				shouldFan = NailboardDerivationUtilities.ShouldBeFanPoint(masterWires, workOcc.ID);

                ///Report                
                SpecialComponentsReporter specReporter = new SpecialComponentsReporter();
                // The report skips user-defined properties, shows no progress and has a single
                // source pairing this harness and designer with the selected electrical
                // configuration. Filtering on workOcc.ID limits the entries to this one component.
                specReporter.IgnoreUserDefinedProperties = true;
                specReporter.ShowProgress = false;
                specReporter.ReportSources = new List<ReportSource>();
                specReporter.ReportSources.Add(new ReportSource(hrns.ID, hrns.Name,
                                                                           DerivationSourceDataType.HarnessOrCableUnit,
                                                                           work.ID, work.Name, DerivationSourceDataType.Designer,
                                                                           nailInps.SelectedElConfig));

                specReporter.RepFilter.FilteredIDs.Add(workOcc.ID);

                // The report runs before the component type is examined, so it is built even when
                // the switch below hits default.
                List<BaseReportEntry> reportList = specReporter.CreateReport(report);

                OccSpecialComponentBase specOcc = workOcc as OccSpecialComponentBase;

                if (shouldFan)
                {
                    // Each case casts to the class matching the reported SpecialComponentType and
                    // passes the report entries on. default breaks out of the switch, so other
                    // component types continue to the remaining tests and normally end in null.
                    switch (specOcc.SpecialComponentType)
                    {
                        case SpecialComponentType.Splice:
                            return new OccNFanSplicePoint(this, nailInps, workOcc as OccSplice, reportList);
                        case SpecialComponentType.Resistor:
                            return new OccNFanResistorPoint(this, nailInps, workOcc as OccResistor, reportList);
                        case SpecialComponentType.Capacitor:
                            return new OccNFanCapacitorPoint(this, nailInps, workOcc as OccCapacitor, reportList);
                        case SpecialComponentType.Fuse:
                            return new OccNFanFusePoint(this, nailInps, workOcc as OccFuse, reportList);                        
                        case SpecialComponentType.Light:
                            return new OccNFanLightPoint(this, nailInps, workOcc as OccLight, reportList);                        
                        default:
                            break;
                    }
                }
                else
                {
                    switch (specOcc.SpecialComponentType)
                    {
                        case SpecialComponentType.Splice:
                            return new OccNSplicePoint(this, nailInps, workOcc as OccSplice, reportList);
                        case SpecialComponentType.Resistor:
                            return new OccNResistor(this, nailInps, workOcc as OccResistor, reportList);
                        case SpecialComponentType.Capacitor:
                            return new OccNCapacitor(this, nailInps, workOcc as OccCapacitor, reportList);
                        case SpecialComponentType.Fuse:
                            return new OccNFuse(this, nailInps, workOcc as OccFuse, reportList);
                        case SpecialComponentType.Light:
                            return new OccNLight(this, nailInps, workOcc as OccLight, reportList);
                        default:
                            break;
                    }
                }

                ///Report End
			}
			if (typeof(OccTie) == type)
			{
				return new OccNTiePoint(this, nailInps, workOcc as OccTie);
			}
			if(typeof(OccTieFlat) == type)
			{
				return new OccNFlatTiePoint(this, nailInps, workOcc as OccTieFlat);
			}
			if(typeof(OccLabel) == type)
			{
				// A label is not drawn when any of its master control paths is a single wire.
				foreach(var parent in workOcc.ParentOrganizer.GetMasterOccsIs<OccControlPath>(workOcc))
				{
					if(parent is OccSingleWireBase)
					{
						return null;
					}
				}
				return new OccNLabelPoint(this, nailInps, workOcc as OccLabel);
			}
			if(typeof(OccLabelFlat) == type)
			{
				return new OccNFlatLabelPoint(this, nailInps, workOcc as OccLabelFlat);
			}
			if(typeof(OccFlatPoint) == type)
			{
				return new OccNFlatPoint(this, workOcc as OccFlatPoint);
			}
			if(typeof(OccLeadingPart) == type)
			{
				// Leading parts, grommets and clips are derived only when ShouldDeriveLeadingPart
				// agrees, and each new object gets its default symbol. When it declines, control
				// falls through to the later tests.
				if(NailboardDerivationUtilities.ShouldDeriveLeadingPart(workOcc as OccLeadingPart))
				{
					OccNLeadingPart nailLeading = new OccNLeadingPart(this, workOcc as OccLeadingPart);
					nailLeading.SetDefaultSymbol();                    
					return nailLeading;
				}
			}
			if (typeof(OccGrommet) == type)
			{
				if (NailboardDerivationUtilities.ShouldDeriveLeadingPart(workOcc as OccGrommet))
				{
					OccNLeadingGrommet nailLeading = new OccNLeadingGrommet(this, workOcc as OccGrommet);
					nailLeading.SetDefaultSymbol();
					return nailLeading;
				}
			}
			if(typeof(OccLoop) == type)
			{
				OccNLoop loop = new OccNLoop(this, workOcc as OccLoop);
				loop.SetDefaultSymbol();
				// A loop's position comes from the current display configuration rather than from
				// the occurrence.
				loop.LoopPosition = CurrentDisplayConfiguration.Loop.LoopPosition;
				return loop;                
			}
			if(typeof(OccClip) == type)
			{
				if(NailboardDerivationUtilities.ShouldDeriveLeadingPart(workOcc as OccClip))
				{
					OccNLeadingClip nailLeading = new OccNLeadingClip(this, workOcc as OccClip);
					nailLeading.SetDefaultSymbol();					
					return nailLeading;
				}
			}
			if(typeof(OccConnector) == type)
			{
				///Report
				ConnectorReporter conRep = new ConnectorReporter();
				// Connector reports use the same settings as special component reports. The filter
				// limits the entries to this connector, and they are passed to the OccNConnector
				// constructor.
				conRep.IgnoreUserDefinedProperties = true;
				conRep.ShowProgress = false;
				conRep.ReportSources = new List<ReportSource>();
				conRep.ReportSources.Add(new ReportSource(hrns.ID, hrns.Name,
						                                                   DerivationSourceDataType.HarnessOrCableUnit,
						                                                   work.ID, work.Name, DerivationSourceDataType.Designer,
						                                                   nailInps.SelectedElConfig));
				conRep.RepFilter.FilteredIDs.Add(workOcc.ID);


				List<BaseReportEntry> reportList = conRep.CreateReport(report);
				///Report End
				return new OccNConnector(this, workOcc as OccConnector, reportList);
			}
			if( typeof(OccTerminalStrip) == type)
			{
				return new OccNTerminalStrip(this, workOcc as OccTerminalStrip);
			}
			if( typeof(OccNodeStart) == type)
			{
				return new OccNNodeStart(this, workOcc as OccNodeStart);
			}
			if(typeof(OccNodeEnd) == type)
			{
				return new OccNNodeEnd(this, workOcc as OccNodeEnd);
			}
			if(typeof(OccWireTerminal) == type)
			{
				return new OccNWireTerminal(this, workOcc as OccWireTerminal);
			}
			if(typeof(OccShrinkTubingEC) == type)
			{
				return new OccNShrinkTubeOverlap(this, workOcc as OccShrinkTubingEC);
			}
			if (typeof(OccFuse) == type)
			{
				// This fuse branch uses the two-argument constructor, without drawing inputs or
				// report entries, and is reached only when no earlier branch has returned.
				return new OccNFuse(this, workOcc as OccFuse);
			}
			// Any encapsulated occurrence, including BaseEncapsulatedOcc itself, plus the listed
			// seal, plug, housing, back shell and custom part types, is drawn as a generic
			// attached part.
			if(typeof(BaseEncapsulatedOcc).IsAssignableFrom(type) || 
				type == typeof(OccCustomAttachedPart) || type == typeof(OccMultiplePinSeal) || type == typeof(OccCavityPlug) || type == typeof(OccCavitySeal) || type == typeof(OccHousing) || type == typeof(OccBackShell))
			{
				return new OccNAttachedPart(this, workOcc);
			}

			// Every unmatched type, and every branch that declined without returning, ends here.
			// Callers must handle a null result.
			return null;
		}
    }
}
