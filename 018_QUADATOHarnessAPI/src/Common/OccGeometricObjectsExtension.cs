/*
 * Extension methods that expose the geometry and styling of 2D drawing occurrences (lines, arcs,
 * rectangles, polygons, circles, ellipses, texts, points and grids) as API values. Each accessor
 * casts the API object to its base occurrence, opens the underlying project object with
 * HpdAccessBegin(ApiDataReaderRequest.Common), checks its type with `as`, then reads or writes and
 * calls HpdAccessEnd. Most setters write the new value and then pass old and new values to
 * InvokePropertyStorageCommand; those that move geometry also call ShowGripPoints before the edit
 * and BeforeDelete after it on the object's renderable. Point-valued properties go through two
 * generic helpers that reach the property by reflection. Every exception raised inside these
 * bodies, including the type-check failures, is rethrown through
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using BaseOccurrence = QUADATO.Harness.API.Occurrences.BaseOccurrence;
using HpdBaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using NotSupportedException = QUADATO.Harness.API.Exceptions.NotSupportedException;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Stateless holder with no fields, so every call opens the occurrence again and all state
    /// lives in the underlying project objects.
    /// </summary>
    internal static class OccGeometricObjectsExtension
    {
        #region General

        /// <summary>
        /// Reads the pattern from the nailboard object behind the occurrence and converts it to the
        /// API enum.
        /// </summary>
        internal static ApiLinePattern GetLinePattern(this I2DGeometricObjectWithLine occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                // The `as` cast yields null when the opened object is not an OccBaseNailboard, and
                // the next line turns that into NotSupportedException.
                var nail = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailboard;
                if (nail == null)
                    throw new NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");

                // The value is read while access is still open, then access is closed before the
                // conversion.
                var result = nail.LinePattern;
                cOccurrence.HpdAccessEnd(nail);

                // An enum-to-enum cast keeps the underlying number, so each ApiLinePattern member
                // must share its numeric value with the matching LPattern member.
                return (QUADATO.Harness.API.Common.Enums.ApiLinePattern)result;
            }
            catch (Exception e)
            {
                // Both the NotSupportedException thrown above and any failure from the calls reach
                // the caller only in the form ResolveAllExceptions returns.
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Writes the pattern, then records the old and new values under the property name
        /// "LinePattern".
        /// </summary>
        internal static void SetLinePattern(this I2DGeometricObjectWithLine occ, ApiLinePattern value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var nail = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailboard;
                if (nail == null)
                    throw new NotSupportedException("Property 'LinePattern' is not supported for this occurrence.");

                // Captured before the assignment so the record keeps the pattern that was in place
                // before the edit.
                var oldValue = nail.LinePattern;
                // Numeric enum cast in the other direction; an API value with no LPattern
                // counterpart is passed on as a bare number.
                LPattern newValue = (QUADATO.Harness.MathLib.Styling.LPattern)value;

                nail.LinePattern = newValue;
                // The record is made after the write, with the old and new values passed
                // explicitly rather than read back.
                cOccurrence.InvokePropertyStorageCommand(nail, "LinePattern", oldValue, newValue, null);

                cOccurrence.HpdAccessEnd(nail);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Line

        /// <summary>
        /// IOccArc is tested before IOccLine, so an object matching both takes the arc branch; any
        /// other occurrence falls through to the throw below.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetStartingPointPosition(this I2DGeometricObjectWithLine occ)
        {
            switch (occ)
            {
                case IOccArc _:
                    // The PropertyInfo comes from the static type OccNArc; the helper also uses
                    // the API name in its error messages.
                    return GetPointPositionBody<OccNArc>(
                        (Base2DOccurrence)occ,
                        typeof(OccNArc).GetProperty("StartPoint_VH"),
                        "StartingPointPosition");

                case IOccLine _:
                    return GetPointPositionBody<OccNLine>(
                        (Base2DOccurrence)occ,
                        typeof(OccNLine).GetProperty("StartPoint_VH"),
                        "StartingPointPosition");
            }

            // Reached only when neither pattern matched.
            throw new NotSupportedException("Current occurrence does not support StartingPointPosition");
        }

        /// <summary>
        /// Same dispatch as the getter, but the write goes through SetPointPositionBody, which
        /// records the change and manages grip points.
        /// </summary>
        internal static void SetStartingPointPosition(this I2DGeometricObjectWithLine occ, Transform2DProperty<LengthProperty> value)
        {
            switch (occ)
            {
                case IOccArc _:
                    SetPointPositionBody<OccNArc>(
                        (Base2DOccurrence)occ,
                        typeof(OccNArc).GetProperty("StartPoint_VH"),
                        value,
                        "StartingPointPosition");
                    // Returns so control never reaches the throw after the switch.
                    return;

                case IOccLine _:
                    SetPointPositionBody<OccNLine>(
                        (Base2DOccurrence)occ,
                        typeof(OccNLine).GetProperty("StartPoint_VH"),
                        value,
                        "StartingPointPosition");
                    return;
            }

            throw new NotSupportedException("Current occurrence does not support StartingPointPosition");
        }

        #endregion

        #region Line, Arc

        /// <summary>
        /// Same arc-then-line dispatch as the starting point, bound to EndPoint_VH.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetEndPointPosition(this I2DGeometricObjectWithLine occ)
        {
            switch (occ)
            {
                case IOccArc _:
                    return GetPointPositionBody<OccNArc>(
                        (Base2DOccurrence)occ,
                        typeof(OccNArc).GetProperty("EndPoint_VH"),
                        "EndPointPosition");

                case IOccLine _:
                    return GetPointPositionBody<OccNLine>(
                        (Base2DOccurrence)occ,
                        typeof(OccNLine).GetProperty("EndPoint_VH"),
                        "EndPointPosition");
            }

            throw new NotSupportedException("Current occurrence does not support EndPointPosition");
        }

        /// <summary>
        /// Writes EndPoint_VH on either an arc or a line; other occurrences get
        /// NotSupportedException.
        /// </summary>
        internal static void SetEndPointPosition(this I2DGeometricObjectWithLine occ, Transform2DProperty<LengthProperty> value)
        {
            switch (occ)
            {
                case IOccArc _:
                    SetPointPositionBody<OccNArc>(
                        (Base2DOccurrence)occ,
                        typeof(OccNArc).GetProperty("EndPoint_VH"),
                        value,
                        "EndPointPosition");
                    return;

                case IOccLine _:
                    SetPointPositionBody<OccNLine>(
                        (Base2DOccurrence)occ,
                        typeof(OccNLine).GetProperty("EndPoint_VH"),
                        value,
                        "EndPointPosition");
                    return;
            }

            throw new NotSupportedException("Current occurrence does not support EndPointPosition");
        }

        #endregion

        #region Rectangle, Polygon, Circle, Ellipse

        /// <summary>
        /// Wraps the FillUI of the four closed-shape types in a new ApiFilling that writes itself
        /// back to the occurrence whenever it changes.
        /// </summary>
        internal static ApiFilling GetFilling(this I2DGeometricObjectWithClosedLine occ)
        {
            ApiFilling result = null;
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                // The cast only narrows to OccBaseNailEntity; the switch below decides which
                // concrete types are accepted.
                var nail = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailEntity;
                if (nail == null)
                    throw new NotSupportedException("Current occurrence does not support filling");

                // Each accepted type exposes its own FillUI, so every case reads it separately;
                // any other OccBaseNailEntity reaches the default and throws.
                switch (nail)
                {
                    case OccNRectangle occNRectangle:
                        result = new ApiFilling(occNRectangle.FillUI);
                        break;

                    case OccNPolygon occNPolygon:
                        result = new ApiFilling(occNPolygon.FillUI);
                        break;

                    case OccNCircle occNCircle:
                        result = new ApiFilling(occNCircle.FillUI);
                        break;

                    case OccNEllipse occNEllipse:
                        result = new ApiFilling(occNEllipse.FillUI);
                        break;

                    default:
                        throw new NotSupportedException("Current occurrence does not support filling");
                }

                // Any later property change on the returned object assigns it back to occ.Filling,
                // so an edit to the ApiFilling is pushed back into the occurrence without an
                // explicit set by the caller.
                result.PropertyChanged += (sender, arg) =>
                {
                    occ.Filling = sender as ApiFilling;
                };

                // Access is closed only after the handler is attached; the handler runs later, on
                // the caller's edits.
                cOccurrence.HpdAccessEnd(nail);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Accepts any object that implements IFillable rather than the four concrete shape types
        /// used by the getter.
        /// </summary>
        internal static void SetFilling(this I2DGeometricObjectWithClosedLine occ, ApiFilling value)
        {
            try
            {
                // Casts to Base2DOccurrence, while the getter casts to BaseOccurrence.
                var cOccurrence = (Base2DOccurrence)occ;
                var hpdObject = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as IFillable;
                if (hpdObject == null)
                    throw new PropertyIsNotEnabledException("Current occurrence does not support filling");

                // The API filling is converted with ToHpdFill and assigned directly.
                hpdObject.FillUI = value.ToHpdFill();
                // HpdAccessEnd takes a project base occurrence, so the IFillable reference is cast
                // back before it is passed.
                cOccurrence.HpdAccessEnd(hpdObject as HpdBaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Builds one two-coordinate position per entry of Points_VH, keeping the stored order.
        /// </summary>
        internal static List<Transform2DProperty<LengthProperty>> GetPointsPositions(this I2DGeometricObjectWithLine occ)
        {
            var result = new List<Transform2DProperty<LengthProperty>>();
            try
            {
                var cOccurrence = (Base2DOccurrence)occ;
                var cOccPolygon = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as IMultiplePoints2DObject;
                if (cOccPolygon == null)
                    throw new NotSupportedException("Current occurrence does not support points positions");

                // The explicit element type makes foreach cast each entry to ValueHolderList;
                // entry [0] becomes the first coordinate and [1] the second.
                foreach (ValueHolderList pointPosition in cOccPolygon.Points_VH)
                {
                    result.Add(new Transform2DProperty<LengthProperty>(
                        new LengthProperty(pointPosition[0]),
                        new LengthProperty(pointPosition[1])));
                }

                cOccurrence.HpdAccessEnd(cOccPolygon as HpdBaseOccurrence);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }

            // Returned after the try; when Points_VH is empty the list comes back empty.
            return result;
        }

        /// <summary>
        /// Replaces every polygon point in place, records the change, and requires the new list to
        /// have exactly as many points as the occurrence already has, with no two equal.
        /// </summary>
        internal static void SetPointsPositions(this I2DGeometricObjectWithLine occ, List<Transform2DProperty<LengthProperty>> value)
        {
            try
            {
                // Equality is the one Distinct uses for Transform2DProperty; for example [A, B, A]
                // gives 2 distinct against a count of 3 and is rejected before the occurrence is
                // opened.
                if (value.Distinct().Count() != value.Count)
                    throw new ArgumentException("It is not allowed to set two points with equal position.");

                var cOccurrence = (Base2DOccurrence)occ;
                var nail = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccBaseNailEntity;
                if (nail == null)
                    throw new NotSupportedException("Current occurrence does not support points positions");

                var polygon = nail as IMultiplePoints2DObject;
                // Null when the entity is not a multi-point object or has no point list; both
                // cases end in the throw below.
                var oldValue = polygon?.Points_VH;
                if (oldValue == null)
                    throw new NotSupportedException("Current occurrence does not support points positions");

                // The stored list is edited in place by the loop below, so this copy is the only
                // pre-edit state handed to the record.
                var oldValueForStorage = oldValue.Clone();

                // A polygon with 4 points accepts only a 4-item list; 3 or 5 items throw without
                // changing anything.
                if (value.Count != oldValue.Count)
                    throw new ArgumentException("Number of points in list does not match the number of points on original occurrence.");

                // A BaseTransform2DLayerRenderable is required because its grip points are shown
                // before the write and released after it.
                var gpRenderable = nail.GetRenderable() as BaseTransform2DLayerRenderable;
                if (gpRenderable == null)
                    throw new NotSupportedException("Current occurrence does not support points positions");

                // Opens the grip-point bracket that BeforeDelete closes after the record is made.
                gpRenderable.ShowGripPoints(gpRenderable.Parent);

                // IndexOf finds the first equal item, so each item maps to its own index only
                // because the duplicate check above ruled out equal points.
                foreach (var transformProperty in value)
                {
                    // Overwrites slot i of the existing list with the converted position; for
                    // value [P0, P1, P2], P1 lands at index 1.
                    oldValue[value.IndexOf(transformProperty)] = transformProperty.GetValueHolderList();
                }

                (nail as IMultiplePoints2DObject).Points_VH = oldValue;

                // A separate list built from the input, used as the new value in the record.
                var newValue = value.Select(tp => tp.GetValueHolderList()).ToList();

                // The record receives the clone taken before the loop, not the list that was just
                // edited.
                cOccurrence.InvokePropertyStorageCommand(nail, "Points_VH", oldValueForStorage, newValue, null);

                // Closes the grip-point bracket before access ends.
                gpRenderable.BeforeDelete();
                cOccurrence.HpdAccessEnd(nail);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Arc

        /// <summary>
        /// The arc's centre is stored in MiddlePoint_VH.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetCenterPointPosition(this IOccArc occ)
        {
            return GetPointPositionBody<OccNArc>(
                (Base2DOccurrence)occ,
                typeof(OccNArc).GetProperty("MiddlePoint_VH"),
                "CenterPointPosition");
        }

        /// <summary>
        /// Writes the arc centre through the shared helper, which records the change and brackets
        /// it with grip points.
        /// </summary>
        internal static void SetCenterPointPosition(this IOccArc occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNArc>(
                (Base2DOccurrence)occ,
                typeof(OccNArc).GetProperty("MiddlePoint_VH"),
                value,
                "CenterPointPosition");
        }

        #endregion

        #region Ellipse

        /// <summary>
        /// The main vertex is stored in Major_VH.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetMainVertexPosition(this IOccEllipse occ)
        {
            return GetPointPositionBody<OccNEllipse>(
                (Base2DOccurrence)occ,
                typeof(OccNEllipse).GetProperty("Major_VH"),
                "MainVertexPosition");
        }

        /// <summary>
        /// Writes Major_VH through the shared helper, which records the change.
        /// </summary>
        internal static void SetMainVertexPosition(this IOccEllipse occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNEllipse>(
                (Base2DOccurrence)occ,
                typeof(OccNEllipse).GetProperty("Major_VH"),
                value,
                "MainVertexPosition");
        }

        /// <summary>
        /// The auxiliary vertex is stored in Minor_VH.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetAuxiliaryVertexPosition(this IOccEllipse occ)
        {
            return GetPointPositionBody<OccNEllipse>(
                (Base2DOccurrence)occ,
                typeof(OccNEllipse).GetProperty("Minor_VH"),
                "AuxiliaryVertexPosition");
        }

        /// <summary>
        /// Writes Minor_VH through the shared helper, which records the change.
        /// </summary>
        internal static void SetAuxiliaryVertexPosition(this IOccEllipse occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNEllipse>(
                (Base2DOccurrence)occ,
                typeof(OccNEllipse).GetProperty("Minor_VH"),
                value,
                "AuxiliaryVertexPosition");
        }

        #endregion

        #region Rectangle

        /// <summary>
        /// The four rectangle corners map one-to-one onto Point1_VH through Point4_VH; all eight
        /// accessors use the shared helpers.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetPoint1Position(this IOccRectangle occ)
        {
            return GetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point1_VH"),
                "Point1Position");
        }

        /// <summary>
        /// The write replaces Point1_VH only; the other corners are left to the underlying
        /// rectangle.
        /// </summary>
        internal static void SetPoint1Position(this IOccRectangle occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point1_VH"),
                value,
                "Point1Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint2Position(this IOccRectangle occ)
        {
            return GetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point2_VH"),
                "Point2Position");
        }

        internal static void SetPoint2Position(this IOccRectangle occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point2_VH"),
                value,
                "Point2Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint3Position(this IOccRectangle occ)
        {
            return GetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point3_VH"),
                "Point3Position");
        }

        internal static void SetPoint3Position(this IOccRectangle occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point3_VH"),
                value,
                "Point3Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint4Position(this IOccRectangle occ)
        {
            return GetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point4_VH"),
                "Point4Position");
        }

        internal static void SetPoint4Position(this IOccRectangle occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNRectangle>(
                (Base2DOccurrence)occ,
                typeof(OccNRectangle).GetProperty("Point4_VH"),
                value,
                "Point4Position");
        }

        #endregion

        #region Simple text

        /// <summary>
        /// Reads only the horizontal part of the text's alignment.
        /// </summary>
        internal static ApiTextAlignment GetAlignment(this IOccText occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'Alignment' is not supported for this occurrence.");

                // Numeric cast from HLocation to ApiTextAlignment; the member values must line up.
                var result = (ApiTextAlignment)simpleText.AlignmentUI.Alignment.HLocation;
                cOccurrence.HpdAccessEnd(simpleText);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Replaces the alignment with a new FlexAlignment whose horizontal part is the given value
        /// and whose vertical part is copied from the current one.
        /// </summary>
        internal static void SetAlignment(this IOccText occ, ApiTextAlignment value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'Alignment' is not supported for this occurrence.");

                var oldValue = simpleText.AlignmentUI;
                // If the alignment is (h, v), setting h2 yields (h2, v), so the vertical component
                // survives the change.
                var newValue = new FlexAlignment(new FlexLocation((TxtHLocation)value, simpleText.AlignmentUI.Alignment.VLocation));
                simpleText.AlignmentUI = newValue;
                // oldValue still refers to the alignment object that was in place before the
                // assignment, so the record holds both objects.
                cOccurrence.InvokePropertyStorageCommand(simpleText, "AlignmentUI", oldValue, newValue, null);
                cOccurrence.HpdAccessEnd(simpleText);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Wraps FontUI in a new ApiFont that writes itself back to occ.Font on every property
        /// change, as GetFilling does for fills.
        /// </summary>
        internal static ApiFont GetFont(this IOccText occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'Font' is not supported for this occurrence.");

                var result = new ApiFont(simpleText.FontUI);
                // The handler captures occ, so the returned font stays tied to this occurrence for
                // as long as the handler is attached.
                result.PropertyChanged += (sender, arg) =>
                {
                    occ.Font = sender as ApiFont;
                };

                cOccurrence.HpdAccessEnd(simpleText);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Converts the API font with ToHpd and assigns FontUI directly.
        /// </summary>
        internal static void SetFont(this IOccText occ, ApiFont value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'Alignment' is not supported for this occurrence.");

                simpleText.FontUI = value.ToHpd();
                cOccurrence.HpdAccessEnd(simpleText);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns the horizontal part of LocationUI, cast by numeric value to the API enum.
        /// </summary>
        internal static ApiTextHorizontalLocation GetHorizontalLocation(this IOccText occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'HorizontalLocation' is not supported for this occurrence.");

                var result = simpleText.LocationUI.HLocation;
                cOccurrence.HpdAccessEnd(simpleText);

                return (QUADATO.Harness.API.Common.Enums.ApiTextHorizontalLocation)result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Builds a new FlexLocation that changes only the horizontal part and keeps the current
        /// vertical part.
        /// </summary>
        internal static void SetHorizontalLocation(this IOccText occ, ApiTextHorizontalLocation value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'Alignment' is not supported for this occurrence.");

                var oldValue = simpleText.LocationUI;
                // For a location (h, v) and input h2 the result is (h2, v).
                var newValue = new FlexLocation((QUADATO.Harness.MathLib.Styling.TxtHLocation)value, oldValue.VLocation);
                simpleText.LocationUI = newValue;
                // The record gets the whole old and new FlexLocation objects under "LocationUI".
                cOccurrence.InvokePropertyStorageCommand(simpleText, "LocationUI", oldValue, newValue, null);
                cOccurrence.HpdAccessEnd(simpleText);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns the vertical part of LocationUI, cast by numeric value to the API enum.
        /// </summary>
        internal static ApiTextVerticalLocation GetVerticalLocation(this IOccText occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'VerticalLocation' is not supported for this occurrence.");

                var result = simpleText.LocationUI.VLocation;
                cOccurrence.HpdAccessEnd(simpleText);

                return (QUADATO.Harness.API.Common.Enums.ApiTextVerticalLocation)result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Mirror of SetHorizontalLocation: keeps the horizontal part and replaces the vertical
        /// one.
        /// </summary>
        internal static void SetVerticalLocation(this IOccText occ, ApiTextVerticalLocation value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'VerticalLocation' is not supported for this occurrence.");

                var oldValue = simpleText.LocationUI;
                // For a location (h, v) and input v2 the result is (h, v2).
                var newValue = new FlexLocation(oldValue.HLocation, (QUADATO.Harness.MathLib.Styling.TxtVLocation)value);
                simpleText.LocationUI = newValue;
                cOccurrence.InvokePropertyStorageCommand(simpleText, "LocationUI", oldValue, newValue, null);
                cOccurrence.HpdAccessEnd(simpleText);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Exposes the Spacing number of LineSpacingUI as a DecimalProperty.
        /// </summary>
        internal static DecimalProperty GetLineSpacing(this IOccText occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'LineSpacing' is not supported for this occurrence.");

                var result = new DecimalProperty(simpleText.LineSpacingUI.Spacing);
                cOccurrence.HpdAccessEnd(simpleText);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Wraps the given number in a new FlexSpacing and records the change under
        /// "LineSpacingUI".
        /// </summary>
        internal static void SetLineSpacing(this IOccText occ, DecimalProperty value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var simpleText = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNText;
                if (simpleText == null)
                    throw new NotSupportedException("Property 'LineSpacing' is not supported for this occurrence.");

                var oldValue = simpleText.LineSpacingUI;
                // The value is narrowed to float, so the spacing that is stored carries float
                // precision.
                var newValue = new FlexSpacing((float)value.Value);
                simpleText.LineSpacingUI = newValue;
                // The undo record stores the old and new FlexSpacing objects, matching the
                // property type.
                cOccurrence.InvokePropertyStorageCommand(simpleText, "LineSpacingUI", oldValue, newValue, null);
                cOccurrence.HpdAccessEnd(simpleText);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Point

        /// <summary>
        /// Wraps the point's Size_VH in a DecimalProperty.
        /// </summary>
        internal static DecimalProperty GetSize(this IOccPoint occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var nPoint = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNPoint;
                if (nPoint == null)
                    throw new NotSupportedException("Property 'Size' is not supported for this occurrence.");

                var result = new DecimalProperty(nPoint.Size_VH);
                cOccurrence.HpdAccessEnd(nPoint);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Writes Size_VH and records the old and new sizes.
        /// </summary>
        internal static void SetSize(this IOccPoint occ, DecimalProperty value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var nPoint = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNPoint;
                if (nPoint == null)
                    throw new NotSupportedException("Property 'Size' is not supported for this occurrence.");

                var oldValue = nPoint.Size_VH;
                // Narrowed to float before it is stored, so both the stored value and the recorded
                // value carry float precision.
                var newValue = (float)value.Value;
                nPoint.Size_VH = newValue;
                cOccurrence.InvokePropertyStorageCommand(nPoint, "Size_VH", oldValue, newValue, null);
                cOccurrence.HpdAccessEnd(nPoint);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Circle

        /// <summary>
        /// Wraps the circle's Radius_VH in a LengthProperty.
        /// </summary>
        internal static LengthProperty GetRadius(this IOccCircle occ)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var nCircle = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNCircle;
                if (nCircle == null)
                    throw new NotSupportedException("Property 'Radius' is not supported for this occurrence.");

                var result = new LengthProperty(nCircle.Radius_VH);
                cOccurrence.HpdAccessEnd(nCircle);

                return result;
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Writes Radius_VH between ShowGripPoints and BeforeDelete and records the change.
        /// </summary>
        internal static void SetRadius(this IOccCircle occ, LengthProperty value)
        {
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var nCircle = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNCircle;

                // Requires a BaseTransform2DLayerRenderable, as the point setters do, because its
                // grip points bracket the edit.
                var gpRenderable = nCircle.GetRenderable() as BaseTransform2DLayerRenderable;
                if (gpRenderable == null)
                    throw new NotSupportedException("Current occurrence does not support points positions");

                gpRenderable.ShowGripPoints(gpRenderable.Parent);

                var oldValue = nCircle.Radius_VH;
                // The new value comes from the LengthProperty's own conversion through
                // GetValueHolder.
                var newValue = value.GetValueHolder();
                nCircle.Radius_VH = newValue;
                cOccurrence.InvokePropertyStorageCommand(nCircle, "Radius_VH", oldValue, newValue, null);

                gpRenderable.BeforeDelete();
                cOccurrence.HpdAccessEnd(nCircle);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Grid corners map one-to-one onto Point1_VH through Point4_VH of OccNGrid, through the
        /// same helpers as the rectangle.
        /// </summary>
        internal static Transform2DProperty<LengthProperty> GetPoint1Position(this IOccGrid occ)
        {
            return GetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point1_VH"),
                "Point1Position");
        }

        /// <summary>
        /// The write replaces Point1_VH only; the other corners are left to the underlying grid.
        /// </summary>
        internal static void SetPoint1Position(this IOccGrid occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point1_VH"),
                value,
                "Point1Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint2Position(this IOccGrid occ)
        {
            return GetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point2_VH"),
                "Point2Position");
        }

        internal static void SetPoint2Position(this IOccGrid occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point2_VH"),
                value,
                "Point2Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint3Position(this IOccGrid occ)
        {
            return GetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point3_VH"),
                "Point3Position");
        }

        internal static void SetPoint3Position(this IOccGrid occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point3_VH"),
                value,
                "Point3Position");
        }

        internal static Transform2DProperty<LengthProperty> GetPoint4Position(this IOccGrid occ)
        {
            return GetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point4_VH"),
                "Point4Position");
        }

        internal static void SetPoint4Position(this IOccGrid occ, Transform2DProperty<LengthProperty> value)
        {
            SetPointPositionBody<OccNGrid>(
                (Base2DOccurrence)occ,
                typeof(OccNGrid).GetProperty("Point4_VH"),
                value,
                "Point4Position");
        }

        /// <summary>
        /// The column count is read from Dividing1UI.
        /// </summary>
        internal static UnsignedIntegerProperty GetColumns(this IOccGrid occ)
        {
            UnsignedIntegerProperty result;
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var grid = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNGrid;

                result = new UnsignedIntegerProperty(grid.Dividing1UI);
                cOccurrence.HpdAccessEnd(grid);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }

        /// <summary>
        /// Writes Dividing1UI as the column count, bracketed by grip points and recorded.
        /// </summary>
        internal static void SetColumns(this IOccGrid occ, UnsignedIntegerProperty value)
        {
            // Checked before the try, so this ArgumentException reaches the caller directly rather
            // than through ExceptionResolver; a value whose int cast is 0 or negative is rejected.
            if ((int)value.Value < 1)
                throw new ArgumentException("Number of columns must be greater than 0.");
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var grid = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNGrid;

                // The renderable's grip points are shown before the count changes and released
                // after the record.
                var gpRenderable = grid.GetRenderable() as BaseTransform2DLayerRenderable;
                gpRenderable.ShowGripPoints(gpRenderable.Parent);

                var oldValue = grid.Dividing1UI;
                // The same int cast as the check, so the stored count is the value that passed it.
                var newValue = (int)value.Value;
                grid.Dividing1UI = newValue;
                cOccurrence.InvokePropertyStorageCommand(grid, "Dividing1UI", oldValue, newValue, null);

                gpRenderable.BeforeDelete();
                cOccurrence.HpdAccessEnd(grid);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// The row count is read from Dividing2UI.
        /// </summary>
        internal static UnsignedIntegerProperty GetRows(this IOccGrid occ)
        {
            UnsignedIntegerProperty result;
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var grid = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNGrid;

                result = new UnsignedIntegerProperty(grid.Dividing2UI);
                cOccurrence.HpdAccessEnd(grid);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            return result;
        }

        /// <summary>
        /// Same steps as SetColumns, applied to Dividing2UI.
        /// </summary>
        internal static void SetRows(this IOccGrid occ, UnsignedIntegerProperty value)
        {
            // As with columns, a count whose int cast is below 1 is rejected before the grid is
            // opened.
            if ((int)value.Value < 1)
                throw new ArgumentException("Number of rows must be greater than 0.");
            try
            {
                var cOccurrence = (BaseOccurrence)occ;
                var grid = cOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as OccNGrid;

                var gpRenderable = grid.GetRenderable() as BaseTransform2DLayerRenderable;
                gpRenderable.ShowGripPoints(gpRenderable.Parent);

                var oldValue = grid.Dividing2UI;
                var newValue = (int)value.Value;
                grid.Dividing2UI = newValue;
                cOccurrence.InvokePropertyStorageCommand(grid, "Dividing2UI", oldValue, newValue, null);

                gpRenderable.BeforeDelete();
                cOccurrence.HpdAccessEnd(grid);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Shared getter for point-valued properties: opens the occurrence as T, reads the
        /// ValueHolderList behind propInfo, and turns its first two entries into a two-coordinate
        /// position.
        /// </summary>
        private static Transform2DProperty<LengthProperty> GetPointPositionBody<T>(
            Base2DOccurrence apiOccurrence,
            PropertyInfo propInfo,
            string apiName)
            where T : OccBaseNailEntity
        {
            Transform2DProperty<LengthProperty> result;
            try
            {
                // The `as` cast uses the generic type, so an occurrence of another kind yields
                // null and NotSupportedException.
                var nail = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as T;
                if (nail == null)
                    throw new NotSupportedException($"Current occurrence does not support {apiName}");

                var tClass = nail.GetType();

                ValueHolderList centerPoint = null;
                // The value is read only when the runtime type resolves the property name to the
                // same PropertyInfo that was passed in; otherwise centerPoint stays null and the
                // call throws.
                if (tClass.GetProperty(propInfo.Name)?.Equals(propInfo) == true)
                {
                    centerPoint = propInfo.GetValue(nail) as ValueHolderList;
                }

                // Also reached when the property exists but holds null or a value that is not a
                // ValueHolderList.
                if (centerPoint == null)
                    throw new NotSupportedException($"Current occurrence does not support {apiName}");

                // Entry 0 becomes the first coordinate and entry 1 the second, wrapped as
                // LengthProperty values.
                result = new Transform2DProperty<LengthProperty>(new LengthProperty(centerPoint[0]), new LengthProperty(centerPoint[1]));
                apiOccurrence.HpdAccessEnd(nail);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
            // Returned after the try; any failure has already left through the resolver.
            return result;
        }

        /// <summary>
        /// Shared setter for point-valued properties: opens the occurrence as T, shows grip points,
        /// replaces the list behind propInfo, records the change, then releases the grip points and
        /// ends access.
        /// </summary>
        private static void SetPointPositionBody<T>(Base2DOccurrence apiOccurrence, PropertyInfo propInfo, Transform2DProperty<LengthProperty> value, string apiName)
            where T : OccBaseNailEntity
        {
            try
            {
                var nail = apiOccurrence.HpdAccessBegin(ApiDataReaderRequest.Common) as T;
                if (nail == null)
                    throw new NotSupportedException("Current occurrence does not support middle point");

                // A renderable of this type is required because the grip-point bracket below
                // depends on it.
                var gpRenderable = nail.GetRenderable() as BaseTransform2DLayerRenderable;
                if (gpRenderable == null)
                    throw new NotSupportedException("Current occurrence does not support middle point");

                // Opens the grip-point bracket before the property is read or written.
                gpRenderable.ShowGripPoints(gpRenderable.Parent);

                // The same PropertyInfo identity check as the getter guards the read of the
                // current value.
                var tClass = nail.GetType();
                ValueHolderList oldValue = null;
                if (tClass.GetProperty(propInfo.Name)?.Equals(propInfo) == true)
                {
                    oldValue = propInfo.GetValue(nail) as ValueHolderList;
                }

                if (oldValue == null)
                    throw new NotSupportedException($"Current occurrence does not support {apiName}");

                // The copy is taken before the write, so the record keeps the pre-edit
                // coordinates.
                var oldValueForStore = oldValue.Clone();

                // Writes a list built by GetValueHolderList from the given position.
                propInfo.SetValue(nail, value.GetValueHolderList());

                // Recorded under propInfo.Name, which matches the property name passed to
                // GetProperty by each caller.
                apiOccurrence.InvokePropertyStorageCommand(nail, propInfo.Name, oldValueForStore, value.GetValueHolderList(), null);

                // Closes the grip-point bracket after the record and before access ends.
                gpRenderable.BeforeDelete();
                apiOccurrence.HpdAccessEnd(nail);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        #endregion
    }
}
