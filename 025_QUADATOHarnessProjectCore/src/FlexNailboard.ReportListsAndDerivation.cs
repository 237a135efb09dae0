/*
 * Turns harness data read from designer documents into nailboard occurrences, renderables and
 * reports, and keeps deprecated report tables filled. The two obsolete overrides copy named
 * properties of each report entry into legacy row tables held in NailboardData, then hand the same
 * entries to the base class. DeriveNailboard resets progress, creates a z-order manager and runs
 * DeriveNailboardCore. For every used harness, the core method reads the designer, builds
 * nailboard occurrences in a fixed sequence of passes, renders them and registers a report source;
 * it then builds sub-harnesses, restores electric configurations and writes the report. Other
 * methods add or remove harness data sources, and removal also disposes the occurrences slaved to
 * a harness.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Tools.NailBoard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
	#pragma warning disable 1591 // Warnings about missing docu for public members
	public partial class FlexNailboard : Flex2DDrawing, ICommonDocProps, IFlexStudioDocumentWithDataSource
	{
		#region Obsoleted methods
		/// <summary>
		/// Rebuilds the legacy wire-run table on each call, one row per entry, and then calls the
		/// base implementation with the same list. Each column is filled only when its property key
		/// exists, so absent keys leave the row's default value. Text columns use ValueString,
		/// Length is cast to float from NumVal, and diameters and strip lengths are stored as
		/// clones of the entry's value holders.
		/// </summary>
		[Obsolete(ObsoleteExtension.MethodMessage),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public override void StoreWireRunList(List<BaseReportEntry> wireEntries)
		{
			// A new list replaces the old table, so rows from an earlier call are dropped, not
			// merged.
			NailboardData.Obsolete_WireRunTable = new FlexNailboard.Obsolete_WireRunRowList();

			foreach (BaseReportEntry entry in wireEntries)
			{
				FlexNailboard.Obsolete_WireRunRow row = new FlexNailboard.Obsolete_WireRunRow();

				// Each guard checks the key before indexing, so an entry lacking a property does
				// not fail the whole list.
				if (entry.Properties.ContainsKey("HarnessID"))
					row.HarnessName = entry.Properties["HarnessID"].ValueString();
				if (entry.Properties.ContainsKey("WireName"))
					row.WireName = entry.Properties["WireName"].ValueString();
				if (entry.Properties.ContainsKey("LibName"))
					row.WireLibName = entry.Properties["LibName"].ValueString();
				if (entry.Properties.ContainsKey("LibVariant"))
					row.WireLibVariant = entry.Properties["LibVariant"].ValueString();
				if (entry.Properties.ContainsKey("ManufacturingColor"))
 					row.WireColorCode = entry.Properties["ManufacturingColor"].ValueString();
				if (entry.Properties.ContainsKey("MaterialCode"))
  					row.WireMaterial = entry.Properties["MaterialCode"].ValueString();
				if (entry.Properties.ContainsKey("Imprint"))
   					row.WireImprint = entry.Properties["Imprint"].ValueString();
				if (entry.Properties.ContainsKey("SupplierCompany"))
    					row.WireSupplier = entry.Properties["SupplierCompany"].ValueString();
				if (entry.Properties.ContainsKey("ParentCable"))
    					row.CableName = entry.Properties["ParentCable"].ValueString();
				// Only the numeric part of the value is kept here; any unit the value holder
				// carries is not stored in this column.
				if (entry.Properties.ContainsKey("Length"))
    					row.Length = (float)entry.Properties["Length"].ValueHolder.NumVal;
				// The row gets a Clone of the holder instead of the entry's own holder reference.
				if (entry.Properties.ContainsKey("OutsideDiameter"))
    					row.OutsideDiam = entry.Properties["OutsideDiameter"].ValueHolder.Clone();
				if (entry.Properties.ContainsKey("CoreDiameter"))
    					row.CoreDiameter = entry.Properties["CoreDiameter"].ValueHolder.Clone();
				if (entry.Properties.ContainsKey("ConnectorFrom"))
    					row.ConnNameFrom = entry.Properties["ConnectorFrom"].ValueString();
				if (entry.Properties.ContainsKey("ConnectorTo"))
    					row.ConnNameTo = entry.Properties["ConnectorTo"].ValueString();
				if (entry.Properties.ContainsKey("PinFrom"))
    					row.PinNameFrom = entry.Properties["PinFrom"].ValueString();
				if (entry.Properties.ContainsKey("PinTo"))
    					row.PinNameTo = entry.Properties["PinTo"].ValueString();
				if (entry.Properties.ContainsKey("TerminatorFrom"))
    					row.TermNameFrom = entry.Properties["TerminatorFrom"].ValueString();
				if (entry.Properties.ContainsKey("TerminatorFromVariant"))
    					row.TermVariantFrom = entry.Properties["TerminatorFromVariant"].ValueString();
				if (entry.Properties.ContainsKey("TerminatorTo"))
    					row.TermNameTo = entry.Properties["TerminatorTo"].ValueString();
				if (entry.Properties.ContainsKey("TerminatorToVariant"))
    					row.TermVariantTo = entry.Properties["TerminatorToVariant"].ValueString();
				if (entry.Properties.ContainsKey("SealFrom"))
    					row.SealNameFrom = entry.Properties["SealFrom"].ValueString();
				if (entry.Properties.ContainsKey("SealFromVariant"))
    					row.SealVariantFrom = entry.Properties["SealFromVariant"].ValueString();
				if (entry.Properties.ContainsKey("SealTo"))
    					row.SealNameTo = entry.Properties["SealTo"].ValueString();
				if (entry.Properties.ContainsKey("SealToVariant"))
    					row.SealVariantTo = entry.Properties["SealToVariant"].ValueString();
				if (entry.Properties.ContainsKey("StripLengthFrom"))
    					row.StripLengthFrom = entry.Properties["StripLengthFrom"].ValueHolder.Clone();
				if (entry.Properties.ContainsKey("StripLengthTo"))
    					row.StripLengthTo = entry.Properties["StripLengthTo"].ValueHolder.Clone();
				if (entry.Properties.ContainsKey("ApplicatorFrom"))
    					row.ApplicatorNameFrom = entry.Properties["ApplicatorFrom"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorFromVariant"))
    					row.ApplicatorVariantFrom = entry.Properties["ApplicatorFromVariant"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorTo"))
    					row.ApplicatorNameTo = entry.Properties["ApplicatorTo"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorToVariant"))
    					row.ApplicatorVariantTo = entry.Properties["ApplicatorToVariant"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorIDFrom"))
    					row.ApplicatorIDFrom = entry.Properties["ApplicatorIDFrom"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorIDTo"))
    					row.ApplicatorIDTo = entry.Properties["ApplicatorIDTo"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorCrimpForceFrom"))
    					row.ApplicatorCrimpForceFrom = entry.Properties["ApplicatorCrimpForceFrom"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorCrimpForceTo"))
    					row.ApplicatorCrimpForceTo = entry.Properties["ApplicatorCrimpForceTo"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorToolOptionsFrom"))
    					row.ApplicatorToolsOptionsFrom = entry.Properties["ApplicatorToolOptionsFrom"].ValueString();
				if (entry.Properties.ContainsKey("ApplicatorToolOptionsTo"))
    					row.ApplicatorToolsOptionsTo = entry.Properties["ApplicatorToolOptionsTo"].ValueString();
				if (entry.Properties.ContainsKey("ERPNr"))
    					row.ErpNumber = entry.Properties["ERPNr"].ValueString();

				// WIDW is set for every row, whether or not any property was found, so each row
				// can be tied back to its source entry.
				row.WIDW = entry.OrigID;
				NailboardData.Obsolete_WireRunTable.Add(row);
			}
			// Runs after the legacy table is complete, so the base class sees the same entries
			// once the table is filled.
			base.StoreWireRunList(wireEntries);
		}

		/// <summary>
		/// Rebuilds the legacy surface-protection table from the given entries in the same way as
		/// the wire-run table: one row per entry, each column set only when its key is present,
		/// then the base implementation is called. Numeric columns such as Length, Width and
		/// OverlapLength are cast to float from NumVal; diameters, cost and weights are stored as
		/// cloned value holders; most other columns are stored as text.
		/// </summary>
		[Obsolete(ObsoleteExtension.MethodMessage),
		 EditorBrowsable(EditorBrowsableState.Never)]
		public override void StoreSurfProtList(List<BaseReportEntry> surfProtEntitties)
		{
			// Starting from a new list means repeated calls never accumulate duplicate rows.
			NailboardData.Obsolete_SurfProtTable = new FlexNailboard.Obsolete_SurfProtRowList();

			foreach (BaseReportEntry entry in surfProtEntitties)
			{
				BaseReportEntry deprecatedEntry = entry;

				FlexNailboard.Obsolete_SurfProtRow row = new FlexNailboard.Obsolete_SurfProtRow();

				// The row is tied to the entry's OrigID before any optional property is read.
				row.SIDW = deprecatedEntry.OrigID;
				if (deprecatedEntry.Properties.ContainsKey("OccName"))
					row.Name = deprecatedEntry.Properties["OccName"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("HarnessID"))
					row.HarnessName = deprecatedEntry.Properties["HarnessID"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("OccType"))
   					row.Type = deprecatedEntry.Properties["OccType"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("LibName"))
  					row.LibraryName = deprecatedEntry.Properties["LibName"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("LibVariant"))
   					row.LibraryVariant = deprecatedEntry.Properties["LibVariant"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("LibVersion"))
   					row.LibraryVersion = deprecatedEntry.Properties["LibVersion"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("SupplierCompany"))
   					row.LibraryVersion = deprecatedEntry.Properties["SupplierCompany"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("SupplierNr"))
    					row.SupplierNr = deprecatedEntry.Properties["SupplierNr"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("ManufacturerCompany"))
    					row.LibraryVersion = deprecatedEntry.Properties["ManufacturerCompany"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("ManufacturerNr"))
    					row.ManufacturerNr = deprecatedEntry.Properties["ManufacturerNr"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("InternalNr"))
    					row.InternalNr = deprecatedEntry.Properties["InternalNr"].ValueString();
				// Length, Width and OverlapLength keep only NumVal cast to float, unlike the
				// diameter columns, which keep whole holders.
				if (deprecatedEntry.Properties.ContainsKey("Length"))
    					row.Length = (float)deprecatedEntry.Properties["Length"].ValueHolder.NumVal;
				if (deprecatedEntry.Properties.ContainsKey("LengthCorrection"))
    					row.LengthCorrection = deprecatedEntry.Properties["LengthCorrection"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("ToOrder"))
    					row.ToOrder = deprecatedEntry.Properties["ToOrder"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("FillRation"))
    					row.MaxFillRatio = deprecatedEntry.Properties["FillRation"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("Thickness"))
    					row.Thickness = deprecatedEntry.Properties["Thickness"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("Width"))
    					row.Width = (float)deprecatedEntry.Properties["Width"].ValueHolder.NumVal;
				if (deprecatedEntry.Properties.ContainsKey("MaxDiameter"))
    					row.MaxDiameter = deprecatedEntry.Properties["MaxDiameter"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("OverlapRatio"))
    					row.OverlapRatio = deprecatedEntry.Properties["OverlapRatio"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("OverlapLength"))
    					row.OverlapLength = (float)deprecatedEntry.Properties["OverlapLength"].ValueHolder.NumVal;
				if (deprecatedEntry.Properties.ContainsKey("Diameter"))
    					row.Diameter = deprecatedEntry.Properties["Diameter"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("ShrinkDiameter"))
					row.ShrinkDiameter = deprecatedEntry.Properties["ShrinkDiameter"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("DiameterRange"))
    					row.DiameterRange = deprecatedEntry.Properties["DiameterRange"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("KnittedDensity"))
    					row.DiameterRange = deprecatedEntry.Properties["KnittedDensity"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("Crossing"))
    					row.CrossingsPI = deprecatedEntry.Properties["Crossing"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("CostUnit"))
    					row.CostUnit = deprecatedEntry.Properties["CostUnit"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("WeightItem"))
    					row.WeightItem = deprecatedEntry.Properties["WeightItem"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("WeightUnit"))
    					row.WeightUnit = deprecatedEntry.Properties["WeightUnit"].ValueHolder.Clone();
				if (deprecatedEntry.Properties.ContainsKey("LeadTime"))
    					row.LeadTime = deprecatedEntry.Properties["LeadTime"].ValueString();
				// Color is stored as a number: ValueHolder.ToColor turns NumVal into a FlexColor,
				// and FlexColors.GetName turns that into the name kept in the row.
				if (deprecatedEntry.Properties.ContainsKey("Color"))
				{
					FlexColor c = ValueHolder.ToColor(deprecatedEntry.Properties["Color"].ValueHolder.NumVal);
					row.Color = FlexColors.GetName(c);
				}

				if (deprecatedEntry.Properties.ContainsKey("ManufacturingColor"))
  					row.ManufacturingColor = deprecatedEntry.Properties["ManufacturingColor"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("MinimumOrderQuantity"))
    					row.MinimumOrderQuality = deprecatedEntry.Properties["MinimumOrderQuantity"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("Temperature"))
    					row.Temperature = deprecatedEntry.Properties["Temperature"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("AlternateParts"))
    					row.AlternativeParts = deprecatedEntry.Properties["AlternateParts"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("Option"))
    					row.Options = deprecatedEntry.Properties["Option"].ValueString();
				if (deprecatedEntry.Properties.ContainsKey("ERPNr"))
    					row.ErpNr = deprecatedEntry.Properties["ERPNr"].ValueString();

				// The row is added even when none of the optional keys matched, leaving only SIDW
				// set.
				NailboardData.Obsolete_SurfProtTable.Add(row);
			}
			// The base class receives the full entry list after the legacy rows exist.
			base.StoreSurfProtList(surfProtEntitties);
		}
		#endregion

		#region Data Statements


		/// <summary>
		/// Sets Independent to false on every occurrence that has at least one OccNAssembly among
		/// its parents. It never sets the flag to true, so occurrences without such a parent keep
		/// whatever value they already had; an empty dictionary changes nothing.
		/// </summary>
		private void CorrectOccsIndependency(Dictionary<string, OccBaseNailWork> noccs)
		{
			foreach (OccBaseNailWork o in noccs.Values)
			{
				if (o.Parents.Where(parent => parent is OccNAssembly).Any())
					o.Independent = false;
			}
		}


		#region OBJECT TRANSFORM ROUTINES




		/// <summary>
		/// Runs the whole derivation and reports success two ways. The return value is
		/// DeriveNailboardCore's result, or false when it throws. derNoErrors is true only when the
		/// core method returned without an exception, and only then is StartPostDerivation set.
		/// Table sizes are refreshed in both cases. Progress maximum is 4 plus
		/// DERIVATION_HARNESS_STEPS per used harness: for example, with 3 used harnesses and S
		/// steps each, the maximum is 4 + 3S.
		/// </summary>
		public bool DeriveNailboard(List<FlexDesigner> designers, Flex2DDrawingInputs nailInps,
						            out bool derNoErrors)
		{
			// Progress is reset here because each TryShowProgress call in the core method advances
			// against this maximum.
			_progressVal = 0;
			_progressMax = 4; // various progress

			// Only harnesses marked Use add steps, matching the core method, which skips the
			// others.
			foreach (WHarness wharness in nailInps.Harnesses.Values)
			{
				if (wharness.Use)
					_progressMax += DERIVATION_HARNESS_STEPS;
			}

			// One manager is shared by all harnesses in this run, so z-orders assigned during
			// rendering and to control points afterwards come from a single sequence.
			ZOrderManager zorderMan = new ZOrderManager(true);

			// The placeholder scene is created once and reused by later derivations on this
			// instance.
			if (_dummyScene == null)
				_dummyScene = new EmptyTransformRenderable();

			TryShowProgress();
			bool res = false;
			// Set before the try so the out parameter is false if the core method throws.
			derNoErrors = false;
			try
			{
				res = DeriveNailboardCore(designers, nailInps, _dummyScene, zorderMan);
				derNoErrors = true;
				// Set only on the success path, since the catch below skips it.
				NailboardData.StartPostDerivation = true;
			}
			catch (Exception e)
			{
				Log.WriteException(e);
				derNoErrors = false;
			}

			// Runs even after a failed derivation, so tables resize to whatever content exists at
			// that point.
			foreach (OccNTable tableOcc in GetOrganizerOccurrences<OccNTable, OccNTable>())
			{
				tableOcc.UpdateTableSize();
			}

			return res;
		}

		/// <summary>
		/// Adds a data source for each harness marked Use and skips the rest. The returned flag is
		/// the result for the last used harness processed, and false when none is used.
		/// </summary>
		public bool AddNaiboardSources(Flex2DDrawingInputs nailInputsToAdd)
		{
			bool ok = false;

			foreach (WHarness h in nailInputsToAdd.Harnesses.Values)
			{
				if (!h.Use)
					continue;

				ok = AddNailboardDataSource(h.HarnessID, h.DesignerID);
			}

			return ok;
		}

		/// <summary>
		/// Finds the designer with the given ID among the project's designers for the current
		/// Variant. If that designer is not opened and its reader status is below Common, it is
		/// read fully before the harness is looked up. Returns true only when the ID resolves to an
		/// OccHarness, which is then added with the designer as its single source.
		/// </summary>
		public bool AddNailboardDataSource(string harnessId, string designerId)
		{
			FlexDesigner designer = Project.GetDesigners(Variant).FirstOrDefault(d => d.ID == designerId);
			if (designer != null)
			{
				if(!designer.IsOpened && designer.ReaderStatus < DataReaderStatus.Common)
					designer.Read(DataReaderRequest.Full);
			}

			// The as-cast together with the type pattern means a missing ID, or an occurrence of
			// another type, both give false.
			if ((SelfControler<BaseOccurrence>.FindInstance(harnessId) as OccHarness) is OccHarness harness)
			{
				NailboardDataSources.AddHarness(harness, new List<FlexDesigner>() { designer });
				return true;
			}

			return false;
		}

		/// <summary>
		/// For each ID that resolves to an occurrence, disposes every occurrence slaved to that
		/// harness, then the harness itself, removes its data source and reloads and resizes all
		/// tables. The direct cast to OccNHarness throws if the ID resolves to an occurrence of a
		/// different type; an ID that resolves to nothing is skipped.
		/// </summary>
		public void RemoveNailboardSources(IEnumerable<string> idsToRemove)
		{
			foreach (var idToRemove in idsToRemove)
			{
				OccNHarness harnessOcc = (OccNHarness)SelfControler<BaseOccurrence>.FindInstance(idToRemove);

				if (harnessOcc != null)
				{
					// IDW is read before Dispose, because the source list is keyed by it and
					// removal happens after the harness is disposed.
					string idw = harnessOcc.IDW;

					// ToList takes a snapshot of the slaved occurrences before any of them are
					// disposed.
					foreach (BaseOccurrence oc in GetSlavedOccs(harnessOcc).ToList())
					{
						oc.Dispose();
					}

					harnessOcc.Dispose();

					(_dataSources as NailboardSourceList).RemoveHarnessSourceByID(idw);

					// Tables are refreshed after each removed harness, so their content no longer
					// lists the disposed occurrences.
					GetOrganizerOccurrences<OccNTable, OccNTable>()
						.ForEach(ot =>
						{
							ot.ReloadContent();
							ot.UpdateTableSize();
						});
				}
			}
		}

		/// <summary>
		/// Collects usable designers by ID, reads full data for the designers of used harnesses,
		/// and registers the data sources. Then, for each used harness whose designer loads on
		/// background, it runs these steps in order: create, restore relations, generate, analyze,
		/// generate from nail occurrences, analyze control points, add, arrange, adjust bend radii,
		/// correct independency, render and initialise fan pins. Returns true as soon as any
		/// harness is marked Use, even if none could be derived.
		/// </summary>
		private bool DeriveNailboardCore(List<FlexDesigner> designers, Flex2DDrawingInputs nailInps,
										 IRenderable scene, ZOrderManager zorderMan)
		{
			bool fResult = false;

			// Passed by ref to ArrangeControlPoints for each harness, so a shift left by one
			// harness is the starting shift for the next.
			Point3 baseShiftF = Point3.Zero;

			Log.WriteVerbose("DeriveNB+: " + Name);

			Dictionary<string, FlexDesigner> designersByID = new Dictionary<string, FlexDesigner>();
			// Filled by PrepareElConfiguration for each harness and handed to
			// SetBackElConfiguration after all harnesses, so each designer's configuration can be
			// restored.
			Dictionary<string, string> mapDesignerOrigID2DesignerID = new Dictionary<string, string>();

			// One reporter collects sources from all harnesses; the report is built once after the
			// loop, then the reporter is disposed.
			DrawingReporter rep = new DrawingReporter();

			foreach (FlexDesigner d in designers)
			{
				// The first designer with a given ID wins, and designers whose read failed are
				// left out, so their harnesses find no designer below.
				if (!designersByID.ContainsKey(d.ID) && d.ReaderStatus != DataReaderStatus.Failed)
					designersByID.Add(d.ID, d);
			}

			TryShowProgress();

			foreach (WHarness wharness in nailInps.Harnesses.Values)
			{
				if (!wharness.Use)
					continue;

				FlexDesigner d = designersByID.ContainsKey(wharness.DesignerID) ? designersByID[wharness.DesignerID] : null;

				// Designers already at Full status are not read again; a failed full read stops
				// this loop, and later harnesses are not pre-read here.
				if (d != null && d.ReaderStatus != DataReaderStatus.Full)
				{
					if (!d.Read(DataReaderRequest.Full)) break;
				}
			}

			// Created lazily on first derivation and reused afterwards.
			if (_dataSources == null)
				_dataSources = new NailboardSourceList();

			(_dataSources as NailboardSourceList).Set(designersByID, nailInps);

			foreach (WHarness wharness in nailInps.Harnesses.Values)
			{
				if (!wharness.Use)
					continue;

				// Set before the designer and harness checks, so a used harness that is later
				// skipped still makes the result true.
				fResult = true;

				FlexDesigner d = designersByID.ContainsKey(wharness.DesignerID) ? designersByID[wharness.DesignerID] : null;

				if (d != null)
				{
					// A harness whose designer fails to load on background is skipped, as is one
					// with no usable designer.
					if (!d.ReadFullOnBackground(DataReaderRequest.Full))
						continue;
				}

				else
				{
					continue;
				}

				// Looked up by ID in the global occurrence registry; a missing ID or an occurrence
				// that is not an OccHarness skips the rest of the loop body.
				OccHarness harness = SelfControler<BaseOccurrence>.FindInstance(wharness.HarnessID) as OccHarness;

				//==============================================================================

				if (harness != null)
				{
					// May switch the designer to the selected electric configuration, recording
					// the designer's original configuration in the map for restoring later.
					ElectricConfiguration anElC = PrepareElConfiguration(d, nailInps.SelectedElConfig, ref mapDesignerOrigID2DesignerID);

					List<BaseOccurrence> workSlavedOccurrences = d.GetOrganizerOccurrencesForNailboard(harness, anElC);

					Log.WriteVerbose("DeriveNB Hrns, Name: {0}, ID: {1}", harness.Name, harness.ID);

					Dictionary<string, OccBaseNailWork> nailSlavedOccurrences = new Dictionary<string, OccBaseNailWork>();

					//=============================== CREATION ===================================
					workSlavedOccurrences.Insert(0, harness);

					// By now the harness sits at index 0, so it is the first work occurrence
					// turned into a nailboard occurrence.
					Log.WriteVerbose("DeriveNB InsertHrns, WSPOccsCnt: " + workSlavedOccurrences.Count);

					TryShowProgress();
					// Fills nailSlavedOccurrences from the work occurrences; later passes read and
					// extend this dictionary.
					DeriveNailOccsFromWorkOccs(harness, d, workSlavedOccurrences, nailSlavedOccurrences, nailInps, rep.Report);

					//====================== FIRST CLONES RESTORATION ============================
					Log.WriteVerbose("DeriveNB DeriveNB, NBOccsCnt: " + nailSlavedOccurrences.Count);

					TryShowProgress();
					// Relations between the new occurrences are rebuilt from the relations among
					// the work occurrences they came from.
					RestoreRelationsByWorkOccs(d, workSlavedOccurrences, nailSlavedOccurrences, harness);

					Log.WriteVerbose("DeriveNB RestoreRels");

					//==============================================================================
					TryShowProgress();
					GenerateNailOccsFromWorkOccs(workSlavedOccurrences, nailSlavedOccurrences, d, nailInps, harness);

					Log.WriteVerbose("DeriveNB GenNBFromWSP, NBOccsCnt: " + nailSlavedOccurrences.Count);

					//==============================================================================
					TryShowProgress();

					// Analysis runs only after all generation from work occurrences, so each
					// occurrence sees the complete dictionary.
					foreach (OccBaseNailWork baseNoc in nailSlavedOccurrences.Values)
					{
						baseNoc.AnalyzeNailOccsBefore(nailSlavedOccurrences);
					}

					Log.WriteVerbose("DeriveNB AnalyzeNB");

					//==============================================================================
					TryShowProgress();

					foreach (OccBaseNailWork baseNoc in nailSlavedOccurrences.Values)
					{
						// Each nail occurrence may generate further ones, using the harness's
						// arrange type.
						baseNoc.GenerateNailOccsFromNailOccs(d, nailInps, wharness.DesignerArrangeType);
					}

					Log.WriteVerbose("DeriveNB GenNBFromNB, NBOccsCnt: " + nailSlavedOccurrences.Count);

					TryShowProgress();

					// Only control points analyze point relations; other occurrence types are
					// passed over.
					foreach (OccBaseNailWork baseNoc in nailSlavedOccurrences.Values)
					{
						if (baseNoc is OccNControlPoint)
							(baseNoc as OccNControlPoint).AnalyzePointRelations(nailInps);
					}

					Log.WriteVerbose("DeriveNB AnalyzePtRels");

					//==============================================================================
					TryShowProgress();
					// Adds the newly generated occurrences to this drawing under the harness ID;
					// arranging below needs them present.
					NailboardDerivationUtilities.AddNewGeneratedOccs(this, harness.ID, nailSlavedOccurrences);

					Log.WriteVerbose("DeriveNB AddNewNB, NBOccsCnt: " + nailSlavedOccurrences.Count);

					TryShowProgress();
					NailboardDerivationUtilities.ArrangeControlPoints(this, nailSlavedOccurrences,
											designers, wharness.DesignerArrangeType, ref baseShiftF);

					Log.WriteVerbose("DeriveNB ArrangeCPts");

					Box box = Box.Invalid;
					Box boxOld = Box.Invalid;

					foreach (OccNBasePoint item in GetOrganizerOccurrences().OfType<OccNBasePoint>())
					{
						box.Add(item.Translation);
						boxOld.Add(item.Center);
					}

					TryShowProgress();

					// Bend radii are adjusted after arranging, since arranging sets the control
					// point positions they depend on.
					foreach (OccBaseNailWork baseNoc in nailSlavedOccurrences.Values)
					{
						if (baseNoc is OccNControlPoint)
							(baseNoc as OccNControlPoint).AdjustBendRadiusByHistory();
					}

					Log.WriteVerbose("DeriveNB AdjustBRad");

					// Runs after all generation and arranging, so assembly parents added by
					// earlier passes are taken into account.
					CorrectOccsIndependency(nailSlavedOccurrences);

					Log.WriteVerbose("DeriveNB Occs independency correction");

					TryShowProgress();

					// Null values in the dictionary are skipped when creating renderables.
					foreach (OccBaseNailWork baseNoc in nailSlavedOccurrences.Values)
					{
						if (baseNoc != null)
							baseNoc.Create2DRenderable(scene, zorderMan);
					}

					Log.WriteVerbose("DeriveNB Create2DRndrs");

					TryShowProgress();

					// Fan pin positions are set only after every occurrence has its renderable.
					List<IFanPoint> fanPoints = new List<IFanPoint>();
					nailSlavedOccurrences.Values.Where(noc => noc is IFanPoint).ForEach(fan => fanPoints.Add(fan as IFanPoint));

					fanPoints.ForEach(fan => fan.FanSupp.FanPinsInitPosition(fan));

					// Records the harness and its designer, with the selected electric
					// configuration, as a source of the report built after the loop.
					rep.AddReportSource(new ReportSource(harness.ID, harness.Name, DerivationSourceDataType.HarnessOrCableUnit,
							 d.ID, d.Name, DerivationSourceDataType.Designer, nailInps.SelectedElConfig));

					// Adds the harness ID to the harness report filter.
					rep.HarnessesReporter.RepFilter.FilteredIDs.Add(harness.ID);

					nailSlavedOccurrences.Clear();
					workSlavedOccurrences.Clear();
				}
			}
			//=========================== Create SubHarnesses ============================
			CreateAllSubHrns(scene);

			// Reached after sub-harnesses are created for all derived harnesses.
			Log.WriteVerbose("Derive NB#: " + Name);

			// Runs once per used harness, so a designer shared by several harnesses gets the
			// restore call more than once.
			foreach (WHarness wharness in nailInps.Harnesses.Values)
			{
				if (!wharness.Use)
					continue;

				if (designersByID.ContainsKey(wharness.DesignerID))
					SetBackElConfiguration(designersByID[wharness.DesignerID], nailInps.SelectedElConfig, mapDesignerOrigID2DesignerID);
			}

			// Every control point in the drawing gets a z-order from the shared manager, including
			// those not created in this run.
			foreach (OccNControlPoint cp in GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
			{
				zorderMan.SetZOrder((cp.GetRenderable() as BaseTransform2DVHSyncRenderable));
			}

			//============================================================================
			rep.StorePreviousBOMNrNames(BOMReport);

			rep.ClearReport(this);
			rep.CreateAndStoreReport(this);
			rep.Dispose();
			rep = null;

			// Properties are stored for offline use after the new report exists.
			StorePropertiesForOffLineUse(true);

			TryShowProgress();

			// Background data is released for every collected designer, including those not used
			// by any harness.
			foreach (FlexDesigner d in designersByID.Values)
			{
				d.DisposeDataReadOnBackground();
			}

			Log.WriteVerbose("Derive NB-: " + Name);

			TryShowProgress();
			return fResult;
		}


		#endregion
		#endregion

		/// <summary>
		/// Delegates to the static Flex2DDrawing check, passing this drawing.
		/// </summary>
		public override bool IsUpToDate()
		{
			return Flex2DDrawing.IsUpToDate(this);
		}
	}
	#pragma warning restore 1591
}
