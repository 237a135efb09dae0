/*
 * Represents one sub cable unit inside a cable unit of a cable drawing, by the parent's ID and a
 * sub unit index. Every member first finds the parent through HpdAccessBegin, which throws if the
 * API is not initialized or the ID finds no cable unit. It then reads or changes the parent and
 * calls HpdAccessEnd, which copies the object's current ID back into the stored one. Lengths are
 * read from the parent's unit group bounding box in meters and returned in millimeters. Setting
 * Position moves every occurrence the drawing utilities collect for the unit by one shared offset,
 * through a single property-change command. Any exception is passed through ExceptionResolver
 * before it is rethrown.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing;

public class CableUnitCdComponent
{
	/// <summary>
	/// Lookup key for the parent cable unit; HpdAccessEnd rewrites it from the found object after
	/// each access.
	/// </summary>
	private string _parentCuId;

	/// <summary>
	/// Written to ForcedSubCableUnitIdx before bounding box reads, and passed to
	/// GetSubCableUnitOccurrences to pick this component's children.
	/// </summary>
	private int _subCableUnitId;

	private CdOccsFactory _factory;

	public Transform2DProperty<LengthProperty> Position
	{
		get
		{
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				// The forced index is set before GetUnitGroupBoundingBox so that the box is read
				// for this component's sub unit index.
				occCCableUnit.ForcedSubCableUnitIdx = _subCableUnitId;
				Point3 leftBottomFront = occCCableUnit.GetUnitGroupBoundingBox().LeftBottomFront;
				// Only X and Y of the box's left-bottom-front corner are used, taken as meters; Z
				// is dropped.
				Transform2DProperty<LengthProperty> transform2DProperty = new Transform2DProperty<LengthProperty>(new LengthProperty((double)leftBottomFront.X, Unit.Meter), new LengthProperty((double)leftBottomFront.Y, Unit.Meter));
				HpdAccessEnd(occCCableUnit);
				// Conversion to millimeters happens after the parent is released, so a corner X of
				// 0.25 m is returned as 250 mm.
				transform2DProperty.Convert(Unit.Millimeter);
				return transform2DProperty;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
		set
		{
			// A null value is rejected before any lookup, so it never reaches the conversion
			// below.
			Validations.ValidateNonNullArguments(() => new object[] { value });
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				occCCableUnit.ForcedSubCableUnitIdx = _subCableUnitId;
				List<ChangedItem> list = new List<ChangedItem>();
				Vector3 position = occCCableUnit.GetUnitGroupBoundingBox().LeftBottomFront.ToVector3();
				// The target is brought to meters to match the bounding box coordinates it is
				// compared with.
				value.Convert(Unit.Meter);
				// Offset from the current corner to the target; e.g. a corner at (0.10, 0.20) m
				// and a target of (150, 200) mm give an X/Y offset of (0.05, 0).
				Vector3 vector = new Vector3((float)value.X.Value, (float)value.Y.Value, 0f) - position;
				// Each collected occurrence gets the same offset added to its Translation,
				// recorded as an old/new pair so the move runs as one command.
				foreach (IDrawingGraphicalOccurrence item in CableDrawingUtilities.CableUnitGetOccsForMovement(occCCableUnit, false, false))
				{
					Vector3 translation = item.Translation + vector;
					ChangedItem changedItem = new ChangedItem(item, "Translation", item.Translation, translation, false);
					list.Add(changedItem);
				}
				// All translation changes go through one handler as a single CmdPropertyChange
				// item, and the handler is disposed after Execute.
				CmdOccMultiCmdHandler cmdOccMultiCmdHandler = new CmdOccMultiCmdHandler(occCCableUnit.ParentOrganizer, false, false, false);
				cmdOccMultiCmdHandler.CreateCommandsFromRelActionItem(new List<DynamicCommandItem> { new DynamicCommandItem(occCCableUnit, QUADATO.Harness.Core.DynamicCommands.CmdPropertyChange, list) });
				cmdOccMultiCmdHandler.Execute();
				cmdOccMultiCmdHandler.Dispose();
				occCCableUnit.OnDeselect();
				HpdAccessEnd(occCCableUnit);
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	public IEnumerable<BaseCdOccurrence> Children
	{
		get
		{
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Only GetSubCableUnitOccurrences runs here; the factory wrapping and null filter
				// are deferred until the caller enumerates, which is after HpdAccessEnd and
				// outside this catch.
				IEnumerable<BaseCdOccurrence> result = from o in occCCableUnit.GetSubCableUnitOccurrences(_subCableUnitId).Select(o => _factory.GetApiOccurrence(o) as BaseCdOccurrence)
					where o != null
					select o;
				HpdAccessEnd(occCCableUnit);
				return result;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	public OccCdCableUnit ParentCableUnit
	{
		get
		{
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				// Yields null when the factory's result for the parent is not an OccCdCableUnit.
				OccCdCableUnit result = _factory.GetApiOccurrence(occCCableUnit) as OccCdCableUnit;
				HpdAccessEnd(occCCableUnit);
				return result;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	public LengthProperty Width
	{
		get
		{
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				occCCableUnit.ForcedSubCableUnitIdx = _subCableUnitId;
				// Width of the bounding box for the forced sub unit, in meters, converted to
				// millimeters after release.
				LengthProperty result = new LengthProperty((double)occCCableUnit.GetUnitGroupBoundingBox().Width, Unit.Meter);
				occCCableUnit.OnDeselect();
				HpdAccessEnd(occCCableUnit);
				result.Convert(Unit.Millimeter);
				return result;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	public LengthProperty Height
	{
		get
		{
			try
			{
				OccCCableUnit occCCableUnit = HpdAccessBegin(ApiDataReaderRequest.Common);
				occCCableUnit.ForcedSubCableUnitIdx = _subCableUnitId;
				// Same path as Width, using the box height.
				LengthProperty result = new LengthProperty((double)occCCableUnit.GetUnitGroupBoundingBox().Height, Unit.Meter);
				occCCableUnit.OnDeselect();
				HpdAccessEnd(occCCableUnit);
				result.Convert(Unit.Millimeter);
				return result;
			}
			catch (Exception ex)
			{
				throw ExceptionResolver.ResolveAllExceptions(ex);
			}
		}
	}

	internal CableUnitCdComponent(string parentCableUnitId, int subCableUnitId)
	{
		_parentCuId = parentCableUnitId;
		_subCableUnitId = subCableUnitId;
		_factory = new CdOccsFactory();
	}

	/// <summary>
	/// Checks that the API is initialized and that the stored ID resolves to an OccCCableUnit,
	/// throwing a distinct exception for each failure.
	/// </summary>
	private OccCCableUnit HpdAccessBegin(ApiDataReaderRequest dataRequest)
	{
		if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
		{
			throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
		}
		// A missing ID and an object of another type both give null here and both lead to
		// ObjectInvalidException.
		if (!((SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_parentCuId) as OccCCableUnit) is OccCCableUnit result))
		{
			throw new ObjectInvalidException("Component with this ID (" + _parentCuId + ") does not exist.");
		}
		return result;
	}

	/// <summary>
	/// Keeps the stored ID equal to the object's current ID; a null object leaves it unchanged.
	/// </summary>
	private void HpdAccessEnd(OccCCableUnit hpdObject)
	{
		if (hpdObject != null)
		{
			_parentCuId = hpdObject.ID;
		}
	}
}
