using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.ApiProperties.UnitProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.CableDrawing;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents.Camera;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Commands.EPIS;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.Nailboard.Commands.Comon2D;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using BaseOccurrence = QUADATO.Harness.API.Occurrences.BaseOccurrence;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;
using StudioSettings = QUADATO.Harness.Core.Settings.StudioSettings;
using IOccLabel = QUADATO.Harness.ProjectCore.IOccLabel;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Represents a Nailboard/Cable2D drawing
    /// </summary>
    public abstract class Drawing2D : GraphicDocument
    {
        // Drawing properties and information.
        public abstract DateTimeProperty LastUpdate { get; }
        public abstract ElectricalConfigurationInfo ElectricalConfigurationInfo { get; }
        public abstract EntityInfo CurrentDisplayConfiguration { get; }

        // Drawing actions
        public abstract void ApplyDisplayConfiguration(EntityInfo displayConfiguration);
        public abstract void Update();
        public abstract void RemoveSources(IEnumerable<DerivationSource> sources);
        public abstract IEnumerable<IOcc2DBalloon> PlaceBalloons();

        #region place command factory access
        internal abstract CmdN2DPlaceSpecialComponentsTable GetPlaceSpecialComponentTableCmd(Flex2DDrawing drawing, ProjectCore.Occurrences.BaseOccurrence specialComponent, Transform2DProperty<LengthProperty> position);
        internal abstract CmdN2DPlaceSpliceSpider GetPlaceSpiderDiagramCmd(Flex2DDrawing drawing, ProjectCore.Occurrences.BaseOccurrence specialComponent, Transform2DProperty<LengthProperty> position);
        internal abstract Actuator.Commands.CommonOcc.CmdDeleteOcc GetDeleteOccCmd(Flex2DDrawing drawing, IEnumerable<ProjectCore.Occurrences.BaseOccurrence> occs);
        #endregion

        #region importing drawings and images

        /// <summary>
        /// Imports a drawing file to current drawing.
        /// </summary>
        /// <param name="fileName">Absolute path to input file.</param>
        /// <param name="position">The position on the drawing.</param>
        /// <returns>Imported drawing occurrence.</returns>
        public I2DDrawing ImportDrawing(string fileName, Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { fileName });
            Validations.ValidateNonNullArguments(() => new[] { position });
            try
            {
                CheckFilePath(fileName, ExchangeManager.Import2DExtensions);

                var posInMeters = ConvertToMeters(position);

                var point = new Point3((float)posInMeters.X.Value, (float)posInMeters.Y.Value, 0);

                var drawing = PrepareDrawingForWriting();

                var cmd = new CmdN2DImportSymbolDynamic(drawing, fileName, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Import drawing command failed.");

                // The result is the API wrapper of the created symbol; a cast to the wrong type
                // gives null.
                var result = OccFactory.GetApiOccurrence(cmd.CreatedSymbol) as I2DDrawing;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        
        /// <summary>
        /// Imports an image file to current drawing.
        /// </summary>
        /// <param name="fileName">Absolute path to input file.</param>
        /// <param name="position">The position on the drawing.</param>
        /// <param name="width">Width of the image occurrence.</param>
        /// <returns>Imported image occurrence.</returns>
        public I2DImage ImportImage(string fileName, Transform2DProperty<LengthProperty> position, LengthProperty width)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { fileName });
            Validations.ValidateNonNullArguments(() => new object[] { position, width });
            try
            {
                
                CheckFilePath(fileName, ExchangeManager.ImportImageExtensions);

                var posInMeters = ConvertToMeters(position);

                var point = new Point3((float)posInMeters.X.Value, (float)posInMeters.Y.Value, 0);

                // The width is cloned, so the caller's object keeps its unit.
                var w = (width.Clone() as LengthProperty);
                w.Convert(Unit.Meter);

                var drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DImportImageDynamic(drawing, fileName, point, (float)w.Value);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Import image command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.CreatedImage) as I2DImage;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private void CheckFilePath(string fileName, string[] allowedExtensions)
        {
            if (!FlexIOBase.FileExists(fileName))
                throw new FileNotFoundException(fileName);

            var extension = FlexIOBase.GetExtension(fileName);
            if (!allowedExtensions.Contains(extension))
                throw new FileExtensionException("Not supported extension. (" + extension + ")");
        }

        /// <summary>
        /// Returns a converted clone; the caller's position is not changed.
        /// </summary>
        internal Transform2DProperty<UnitClassProperty> ConvertToMeters(Transform2DProperty<LengthProperty> position)
        {
            var posInMeters = position.Clone();
            posInMeters.Convert(Unit.Meter);
            return posInMeters;
        }

        #endregion

        #region placing occurrences

        /// <summary>
        /// Places symbol from library to this document, beginning in the specified position.
        /// </summary>
        /// <param name="symbol">Symbol to be placed.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the library part that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed occurrence.</returns>
        public I2DSymbol PlaceSymbol(Lib2DSymbol symbol, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            return PlaceSymbolInternal(symbol, position, view) as I2DSymbol;
        }

        /// <summary>
        /// Places a part from library to this document, beginning in the specified position. 
        /// Example of a part: machine, box, mechanical element, ...
        /// </summary>
        /// <param name="part">Part to be placed.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the library part that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed occurrence.</returns>
        public IOcc2DPart PlacePartSymbol(BaseLibMechanicalPart part, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            return PlaceSymbolInternal(part, position, view) as IOcc2DPart;
        }

        /// <summary>
        /// Places a symbol of drawing border to the drawing.
        /// </summary>
        /// <param name="border">Drawing border to be placed.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>Placed occurrence.</returns>
        public IOccDrawingBorder PlaceDrawingBorder(LibDrawingBorder border, Transform2DProperty<LengthProperty> position)
        {
            return PlaceSymbolInternal(border, position, null) as IOccDrawingBorder;
        }

        /// <summary>
        /// Places a symbol of drawing header to the drawing.
        /// </summary>
        /// <param name="header">Drawing header to be placed.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>Placed occurrence.</returns>
        public IOccDrawingHeader PlaceDrawingHeader(LibDrawingHeader header, Transform2DProperty<LengthProperty> position)
        {
            return PlaceSymbolInternal(header, position, null) as IOccDrawingHeader;
        }

        /// <summary>
        /// Places the print frame to this drawing. The print frame is used to set the area of the drawing for printing.
        /// </summary>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>Placed occurrence.</returns>
        public IOccPlotFrame PlacePlotFrame(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { position });
            try
            {
                var drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertPrintFrame(drawing);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place plot frame command failed.");

                var plotFrame = OccFactory.GetApiOccurrence(cmd.CreatedPrintFrame) as IOccPlotFrame;

                HpdAccessEnd(drawing);

                // The position is applied through the API occurrence after the frame is created,
                // because the insert command takes no position.
                plotFrame.Position = position;

                return plotFrame;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places the raster with x and y positions to this drawing and returns related occurrence.
        /// Each drawing can contain just one raster.
        /// </summary>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>Placed occurrence.</returns>
        public IOccRaster PlaceRasterWithPositions(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { position });
            // The one-raster rule is checked before the try block, so this exception reaches the
            // caller without going through ExceptionResolver.
            if (GetAllOccurrences<IOccRaster>().Any())
                throw new AlreadyDefinedRasterException("Raster with positions is already defined in this drawing. Each drawing can contain just one raster.");
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();

                // This converts the caller's position in place, while ImportDrawing works on a
                // clone.
                position.Convert(Unit.Meter);

                var point = new Point3((float)position.X.Value, (float)position.Y.Value, 0);

                CmdN2DPlaceRaster cmd = new CmdN2DPlaceRaster(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place raster command failed.");

                var raster = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccRaster;

                HpdAccessEnd(drawing);

                return raster;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates the symbol of label point (it is a specific symbol to label the current cable drawing)
        /// and it places that symbol to the cable drawing or nailboard.
        /// </summary>
        /// <param name="labelPoint">LabelPoint of the label point.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the label point that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed symbol occurrence.</returns>
        public I2DSymbol PlaceLabelSymbol(IOcc2DLabel labelPoint, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { labelPoint, position });

                string viewId = GetViewId((labelPoint as BaseOccurrence).LibraryPart, view);

                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var point = drawing.GetOccurrenceByID(labelPoint.ID) as IOccLabel;
                var cmd = new CmdN2DPlaceLabelSymbolFromApi(drawing, point, ConvertPosition(position), viewId);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place symbol command failed.");

                // Takes the first label symbol the command created; if it created none, the result
                // is null rather than an exception.
                var symbol = cmd.CreatedOccurrences.OfType<OccNLabelSymbol>().FirstOrDefault();

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(symbol) as I2DSymbol;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates the symbol of tie point (it is a specific symbol to label the current cable drawing)
        /// and it places that symbol to the cable drawing or nailboard.
        /// </summary>
        /// <param name="tiePoint">TiePoint of the tie point.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the tie point that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed symbol occurrence.</returns>
        public I2DSymbol PlaceCableTieSymbol(IOcc2DCableTie tiePoint, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { tiePoint, position });

                string viewId = GetViewId((tiePoint as BaseOccurrence).LibraryPart, view);

                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var point = drawing.GetOccurrenceByID(tiePoint.ID) as IOccTie;
                var cmd = new CmdN2DPlaceTieSymbolFromApi(drawing, point, ConvertPosition(position), viewId);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place symbol command failed.");

                var symbol = cmd.CreatedOccurrences.OfType<OccNTieSymbol>().FirstOrDefault();

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(symbol) as I2DSymbol;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates the symbol of special component (it is a specific symbol to label the current cable drawing)
        /// and it places that symbol to the cable drawing or nailboard.
        /// </summary>
        /// <param name="scPoint">SpecialComponent of the special component.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the special component that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed symbol occurrence.</returns>
        public I2DSymbol PlaceSpecialComponentSymbol(I2DSpecialComponent scPoint, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { scPoint, position });

                string viewId = GetViewId((scPoint as BaseOccurrence).LibraryPart, view);

                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var point = drawing.GetOccurrenceByID(scPoint.ID) as IOccSpecialComponent;
                var cmd = new CmdN2DPlaceSpecialComponentSymbolFromApi(drawing, point, ConvertPosition(position), viewId);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place symbol command failed.");

                var symbol = cmd.CreatedOccurrences.OfType<OccNBaseComponentSymbol>().FirstOrDefault();

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(symbol) as I2DSymbol;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates the symbol of connector in nailboard or cable drawing (it is a symbol that is used to represent
        /// the connector in the current cable drawing or nailboard drawing).
        /// It places that symbol into the cable drawing or nailboard.
        /// </summary>
        /// <param name="point">Connectable object end symbol in cable drawing, or control point in nailboard.</param>
        /// <param name="connectable">Connectable object that the connector is placed to.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <param name="view">View of the connector that should be inserted. If null, the first 2D view of the library part is selected.</param>
        /// <returns>Placed symbol occurrence.</returns>
        public I2DSymbol PlaceConnectableObjectSymbol(BaseOccurrence point, IOcc2DConnectableObject connectable, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view = null)
        {
            try
            {
                // On a nailboard a control point is accepted; everywhere else the point must be a
                // connectable object end symbol.
                if (!(this is Nailboard) || !(point is IOcc2DControlPoint))
                {
                    if (!(point is OccCdConnectableObjectEndSymbol))
                        throw new ArgumentException("Invalid type of point occurrence.");
                }

                Validations.ValidateNonNullArguments(() => new object[] { connectable, position });

                // A connectable that is not a BaseOccurrence gives a null part here, so a view
                // must be passed explicitly.
                string viewId = GetViewId((connectable as BaseOccurrence)?.LibraryPart, view);

                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var connectableOcc = drawing.GetOccurrenceByID(connectable.ID) as IConnectableOccurrence2D;
                var pointOcc = drawing.GetOccurrenceByID(point.ID);

                // On a nailboard the resolved internal occurrence must also be a fan point.
                if(this is Nailboard && (!(pointOcc is IFanPointBase)))
                    throw new ArgumentException("Invalid type of point occurrence.");

                var cmd = new CmdN2DPlaceConnObjSymbolFromApi(drawing, pointOcc, connectableOcc, ConvertPosition(position), viewId);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place symbol command failed.");

                var symbol = cmd.CreatedOccurrences.OfType<OccNConnectorSymbol>().FirstOrDefault();

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(symbol) as I2DSymbol;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Mutates the caller's position to meters, unlike GetHpdPoint and ConvertToMeters, which
        /// work on a clone.
        /// </summary>
        private Point3 ConvertPosition(Transform2DProperty<LengthProperty> position)
        {
            position.Convert(Unit.Meter);
            return new Point3((float)position.X.Value, (float)position.Y.Value, 0);
        }

        private BaseOccurrence PlaceSymbolInternal(BaseLibraryPart part, Transform2DProperty<LengthProperty> position, LibPart2DViewInfo view)
        {
            Validations.ValidateNonNullArguments(() => new object[] { part, position });
            // The library reference is rebuilt from GUID and version for the core command.
            var guidVer = new Core.Common.GUIDVer(part.GuidVer.GUID, part.GuidVer.Version);

            var point = ConvertPosition(position);

            string viewId = GetViewId(part, view);

            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DPlaceLibPartDynamicToPoint(drawing, guidVer, point, viewId);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place symbol command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard);

                HpdAccessEnd(drawing);

                return result;

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        private string GetViewId(BaseLibraryPart part, LibPart2DViewInfo view)
        {
            // With no explicit view, the first 2D view of the part is used; a part with no 2D
            // views throws.
            var viewInfo = view ?? part?.Views?.OfType<LibPart2DViewInfo>().FirstOrDefault();

            if (viewInfo == null)
                throw new OperationFailedException($"Library part '{part.PartNumber}' ({part.GuidVer.GUID}_{part.GuidVer.Version}) has no 2D views.");

            // An explicit view must match one of the part's own 2D views by Id.
            if (view != null && (part?.Views == null || !part.Views.OfType<LibPart2DViewInfo>().Any(v => v.Id == view.Id)))
                throw new ArgumentException($"Selected view ({view.Id} - {view.Name}) is not view of this library part ({part.PartNumber}).");

            return viewInfo.Id;
        }

        #endregion

        #region creating graphic elements (Static Symbols)

        /// <summary>
        /// Creates a point on this drawing.
        /// </summary>
        /// <param name="position">Position where the point should be created.</param>
        /// <returns>The created point.</returns>
        public IOccPoint CreatePoint(Transform2DProperty<LengthProperty> position)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { position });
                position = ConvertUnitsToMeters(position);

                // Shape creation uses PrepareDrawing, without the read-only check done by
                // PrepareDrawingForWriting, although RunCommand performs that check itself.
                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawPoint(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var point = new Point3((float)position.X.Value, (float)position.Y.Value, 0);
                // The point is created after the command has already been run; the command object
                // is then used to add the point dynamically. The same order is used for the other
                // shapes.
                cmd.CreatePointDynamic(point);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccPoint;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a line on this drawing. The line is created between two points on this drawing.
        /// </summary>
        /// <param name="point1">First point position of the created line.</param>
        /// <param name="point2">Second point position of the created line.</param>
        /// <returns>The created line.</returns>
        public IOccLine CreateLine(Transform2DProperty<LengthProperty> point1, Transform2DProperty<LengthProperty> point2)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { point1, point2 });
                point1 = ConvertUnitsToMeters(point1);
                point2 = ConvertUnitsToMeters(point2);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawLine(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var p1 = new Point3((float)point1.X.Value, (float)point1.Y.Value, 0);
                var p2 = new Point3((float)point2.X.Value, (float)point2.Y.Value, 0);
                cmd.CreateLineDynamic(p1, p2);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccLine;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a polyline on this drawing.
        /// The polyline is created between all of the given points.
        /// </summary>
        /// <param name="positions">The positions of the created points of the polyline.</param>
        /// <returns>The created polyline.</returns>
        public IOccPolyLine CreatePolyLine(List<Transform2DProperty<LengthProperty>> positions)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { positions });
                positions.ForEach(p => Validations.ValidateNonNullArguments(() => new object[] { p }));
                positions = ConvertUnitsToMeters(positions);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawPolyline(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var points = new List<Point3>();
                points.AddRange(positions.Select(p => new Point3((float)p.X.Value, (float)p.Y.Value, 0)));
                cmd.CreatePolylineDynamic(points);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccPolyLine;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a spline on this drawing from the given control points.
        /// </summary>
        /// <param name="positions">The positions of the control points of the curve.</param>
        /// <returns>The created spline.</returns>
        public IOccSpline CreateSpline(List<Transform2DProperty<LengthProperty>> positions)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { positions });
                positions.ForEach(p => Validations.ValidateNonNullArguments(() => new object[] { p }));
                positions = ConvertUnitsToMeters(positions);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawSpline(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var points = new List<Point3>();
                points.AddRange(positions.Select(p => new Point3((float)p.X.Value, (float)p.Y.Value, 0)));
                cmd.CreateSplineDynamic(points);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccSpline;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a rectangle on this drawing. The rectangle is created from three points.
        /// </summary>
        /// <param name="point1">Fist vertex of the rectangle.</param>
        /// <param name="point2">Second vertex of the rectangle.</param>
        /// <param name="point3">Third vertex of the rectangle.</param>
        /// <returns>The created rectangle.</returns>
        public IOccRectangle CreateRectangle(Transform2DProperty<LengthProperty> point1, Transform2DProperty<LengthProperty> point2, Transform2DProperty<LengthProperty> point3)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { point1, point2, point3 });
                point1 = ConvertUnitsToMeters(point1);
                point2 = ConvertUnitsToMeters(point2);
                point3 = ConvertUnitsToMeters(point3);

                if (PointsLieOnLine(point1, point2, point3))
                    throw new ArgumentException("Points must not lie on one line");

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawRectangle(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var p1 = new Point3((float)point1.X.Value, (float)point1.Y.Value, 0);
                var p2 = new Point3((float)point2.X.Value, (float)point2.Y.Value, 0);
                var p3 = new Point3((float)point3.X.Value, (float)point3.Y.Value, 0);
                cmd.CreateRectangleDynamic(p1, p2, p3);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccRectangle;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a polygon on this drawing.
        /// The polygon is created from all of the given points.
        /// The last point is connected to the first point of the polygon.
        /// </summary>
        /// <param name="positions">The positions of the created points of the polygon.</param>
        /// <returns>The created polygon.</returns>
        public IOccPolygon CreatePolygon(List<Transform2DProperty<LengthProperty>> positions)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { positions });
                positions.ForEach(p => Validations.ValidateNonNullArguments(() => new object[] { p }));
                positions = ConvertUnitsToMeters(positions);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawPolygon(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var points = new List<Point3>();
                points.AddRange(positions.Select(p => new Point3((float)p.X.Value, (float)p.Y.Value, 0)));
                cmd.CreatePolygonDynamic(points);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccPolygon;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a circle on this drawing. The circle is created from three points.
        /// </summary>
        /// <param name="point1">Fist point of the circle.</param>
        /// <param name="point2">Second point of the circle.</param>
        /// <param name="point3">Third point of the circle.</param>
        /// <returns>The created circle.</returns>
        public IOccCircle CreateCircle(Transform2DProperty<LengthProperty> point1, Transform2DProperty<LengthProperty> point2, Transform2DProperty<LengthProperty> point3)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { point1, point2, point3 });
                point1 = ConvertUnitsToMeters(point1);
                point2 = ConvertUnitsToMeters(point2);
                point3 = ConvertUnitsToMeters(point3);

                if (PointsLieOnLine(point1, point2, point3))
                    throw new ArgumentException("Points must not lie on one line");

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawCircleBy3(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var p1 = new Point3((float)point1.X.Value, (float)point1.Y.Value, 0);
                var p2 = new Point3((float)point2.X.Value, (float)point2.Y.Value, 0);
                var p3 = new Point3((float)point3.X.Value, (float)point3.Y.Value, 0);
                cmd.CreateCircleDynamic(p1, p2, p3);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccCircle;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a circle on this drawing. The circle is created from center and radius.
        /// </summary>
        /// <param name="center">Center point of the circle.</param>
        /// <param name="radius">Radius of the circle.</param>
        /// <returns>The created circle.</returns>
        public IOccCircle CreateCircle(Transform2DProperty<LengthProperty> center, LengthProperty radius)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { center, radius });

                // The sign is checked before conversion to meters; a positive length stays
                // positive in any unit.
                if (radius.Value <= 0)
                    throw new ArgumentException("Radius has to be a positive number");

                center = ConvertUnitsToMeters(center);
                radius.Convert(Unit.Meter);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawCircleByR(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var centerPoint = new Point3((float)center.X.Value, (float)center.Y.Value, 0);
                // The radius is passed as a second point straight above the center. With a center
                // at (1, 2) and a radius of 0.5, that point is (1, 2.5).
                var radiusPoint = new Point3((float)center.X.Value, (float)(center.Y + radius).Value, 0);
                cmd.CreateCircleDynamic(centerPoint, radiusPoint);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccCircle;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a ellipse on this drawing. The ellipse is created from center, major radius and minor radius.
        /// </summary>
        /// <param name="center">Center point of the ellipse.</param>
        /// <param name="radiusMajor">Major radius of the ellipse.</param>
        /// <param name="radiusMinor">Minor radius of the ellipse.</param>
        /// <returns>The created ellipse.</returns>
        public IOccEllipse CreateEllipse(Transform2DProperty<LengthProperty> center, LengthProperty radiusMajor, LengthProperty radiusMinor)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { center, radiusMajor, radiusMinor });
                if (radiusMinor.Value <= 0 || radiusMajor.Value <= 0)
                    throw new ArgumentException("Radius has to be a positive number");

                center = ConvertUnitsToMeters(center);
                // The radii are converted in place, so the caller's LengthProperty objects end up
                // in meters.
                radiusMajor.Convert(Unit.Meter);
                radiusMinor.Convert(Unit.Meter);

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawEllipseByR(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var centerPoint = new Point3((float)center.X.Value, (float)center.Y.Value, 0);
                // The major radius is laid along X and the minor radius along Y from the center,
                // so the ellipse is always axis-aligned.
                var radiusMajorPoint = new Point3((float)(center.X + radiusMajor).Value, (float)center.Y.Value, 0);
                var radiusMinorPoint = new Point3((float)center.X.Value, (float)(center.Y + radiusMinor).Value, 0);
                cmd.CreateEllipseDynamic(centerPoint, radiusMajorPoint, radiusMinorPoint);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccEllipse;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a circular arc on this drawing. The circular arc is created from three points.
        /// </summary>
        /// <param name="point1">Fist point of the arc.</param>
        /// <param name="point2">Second point of the arc.</param>
        /// <param name="point3">Third point of the arc.</param>
        /// <returns>The created arc.</returns>
        public IOccArc CreateArc(Transform2DProperty<LengthProperty> point1, Transform2DProperty<LengthProperty> point2, Transform2DProperty<LengthProperty> point3)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { point1, point2, point3 });
                point1 = ConvertUnitsToMeters(point1);
                point2 = ConvertUnitsToMeters(point2);
                point3 = ConvertUnitsToMeters(point3);

                if (PointsLieOnLine(point1, point2, point3))
                    throw new ArgumentException("Points must not lie on one line");

                var drawing = PrepareDrawing();
                var cmd = new CmdN2DDrawArcBy3(drawing, drawing.CurrentView.Scene);
                RunCommand(cmd);
                var p1 = new Point3((float)point1.X.Value, (float)point1.Y.Value, 0);
                var p2 = new Point3((float)point2.X.Value, (float)point2.Y.Value, 0);
                var p3 = new Point3((float)point3.X.Value, (float)point3.Y.Value, 0);
                cmd.CreateArcDynamic(p1, p2, p3);

                HpdAccessEnd(drawing);

                return OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccArc;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a dimension on the selected drawing.
        /// </summary>
        /// <param name="position1">Start position prescribed.</param>
        /// <param name="position2">End position prescribed.</param>
        /// <param name="textPosition">Text position prescribed.</param>
        /// <returns>The created dimension.</returns>
        public I2DDimension CreateDimension(Transform2DProperty<LengthProperty> position1, Transform2DProperty<LengthProperty> position2,
            Transform2DProperty<LengthProperty> textPosition)
        {
            Validations.ValidateNonNullArguments(() => new[] { position1, position2, textPosition });
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var position1InMeter = position1.Clone();
                position1InMeter.Convert(Unit.Meter);
                var position2InMeter = position2.Clone();
                position2InMeter.Convert(Unit.Meter);
                var textPositionInMeter = textPosition.Clone();
                textPositionInMeter.Convert(Unit.Meter);
                var point1 = new Point3((float)position1InMeter.X.Value, (float)position1InMeter.Y.Value, 0);
                var point2 = new Point3((float)position2InMeter.X.Value, (float)position2InMeter.Y.Value, 0);
                var textPoint = new Point3((float)textPositionInMeter.X.Value, (float)textPositionInMeter.Y.Value, 0);

                var cmd = new CmdN2DInsertDimensionDynamic(drawing, point1, point2, textPoint);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place dimension command failed.");

                var dimension = OccFactory.GetApiOccurrence(cmd.CreatedDimension) as I2DDimension;

                HpdAccessEnd(drawing);

                return dimension;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Converts the given object in place and returns that same object; callers' positions are
        /// left in meters.
        /// </summary>
        private Transform2DProperty<LengthProperty> ConvertUnitsToMeters(Transform2DProperty<LengthProperty> position)
        {
            position.Convert(Unit.Meter);
            return position;
        }

        private List<Transform2DProperty<LengthProperty>> ConvertUnitsToMeters(List<Transform2DProperty<LengthProperty>> positions)
        {
            // The list is new, but each element is the caller's object, now converted in place.
            return positions.Select(ConvertUnitsToMeters).ToList();
        }

        /// <summary>
        /// The inputs are expected to be in meters already, because the tolerance is absolute.
        /// </summary>
        private static bool PointsLieOnLine(Transform2DProperty<LengthProperty> point1, Transform2DProperty<LengthProperty> point2,
            Transform2DProperty<LengthProperty> point3)
        {
            float dx1 = (float)point1.X.Value;
            float dx2 = (float)point2.X.Value;
            float dx3 = (float)point3.X.Value;
            float dy1 = (float)point1.Y.Value;
            float dy2 = (float)point2.Y.Value;
            float dy3 = (float)point3.Y.Value;

            // Twice the signed area of the triangle formed by the three points; below 1e-05 the
            // points count as collinear. The values are already in meters, so for example (0,0),
            // (1,0), (2,0.000001) gives 2e-06 and is rejected.
            return Math.Abs((dx1 * (dy2 - dy3)) + (dx2 * (dy3 - dy1)) + (dx3 * (dy1 - dy2))) < 1e-05f;
        }

        #endregion

        #region placing tables
        /// <summary>
        /// Places an accessory list table.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created accessory list table occurrence.</returns>
        public IOccAccessoryListTable PlaceAccessoryListTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertAccessoryListTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place accessory list table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccAccessoryListTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places an assembly table.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created assembly table occurrence.</returns>
        public IOccAssemblyTable PlaceAssemblyTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertAssemblyTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place assembly table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccAssemblyTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places Bill of Material table.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created Bill of Material table occurrence.</returns>
        public IOccBomTable PlaceBomTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertBOMTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place BOM table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccBomTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places drawing notes table from file which is specified in StudioSettings.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created drawing notes table occurrence.</returns>
        public IOccNotesTable PlaceDrawingNotesTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                // The notes come from the file set in StudioSettings, and every note is marked as
                // shown before the table is built.
                var cmd = new Actuator.Commands.CableDrawing.CmdC2DInsertCuNotesTable<Actuator.Commands.CableDrawing.WizCreateNotesTable>(drawing, point, GetNotesFromFile());
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place drawing notes table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccNotesTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places surface protection table.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created surface protection table occurrence.</returns>
        public IOccSurfProtectionTable PlaceSurfaceProtectionTable(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertSurfProtTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place surface protection table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccSurfProtectionTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places surface protection legend.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created surface protection legend occurrence.</returns>
        public IOccPatternLegendTable PlaceSurfaceProtectionLegend(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertPatternLegendTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place surface protection legend command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccPatternLegendTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places wire list table.
        /// </summary>
        /// <param name="position">The position for inserting.</param>
        /// <returns>The created wire list table occurrence.</returns>
        public IOccWireRunTable PlaceWireList(Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new[] { position });
            var point = GetHpdPoint(position);
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertWireRunTable(drawing, point);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place wire list table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOccWireRunTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Creates a custom table.
        /// </summary>
        /// <param name="tableTopPosition">The position of the top left corner of the table.</param>
        /// <param name="rows">Number of rows to create.</param>
        /// <param name="columns">Number of columns to be created.</param>
        /// <param name="columnWidth">Width of the created columns.</param>
        /// <param name="rowHeight">Height of the created rows.</param>
        /// <returns>The created table occurrence.</returns>
        public IOccCustomTable PlaceCustomTable(Transform2DProperty<LengthProperty> tableTopPosition, IntegerProperty rows, IntegerProperty columns, LengthProperty columnWidth, LengthProperty rowHeight)
        {
            Validations.ValidateNonNullArguments(() => new[] { tableTopPosition });
            Validations.ValidateNonNullArguments(() => new[] { rows, columns });
            // Rows and columns are checked before the cast to int below; columnWidth and rowHeight
            // are not null-checked before their Value is read.
            if (rows.Value < 1)
                throw new ArgumentException("Not possible to create table with non-positive number of rows.");
            if (columns.Value < 1)
                throw new ArgumentException("Not possible to create table with non-positive number of columns.");
            var topPosition = GetHpdPoint(tableTopPosition);
            if (columnWidth.Value <= 0)
                throw new ArgumentException("Column width must be a positive number.");
            if (rowHeight.Value <= 0)
                throw new ArgumentException("Row height must be a positive number.");

            // These conversions change the caller's width and height objects in place.
            columnWidth.Convert(Unit.Meter);
            rowHeight.Convert(Unit.Meter);

            var colWidth = (float)columnWidth.Value;
            var rHeight = (float)rowHeight.Value;

            // The table grows right and down from its top-left corner: 3 rows of 0.01 m and 4
            // columns of 0.05 m from (0.1, 0.2) give a bottom-right corner of (0.3, 0.17).
            Point3 bottomRightCorner = new Point3(topPosition.X + colWidth * (float)columns.Value, topPosition.Y - rHeight * (float)rows.Value, 0);

            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();
                var cmd = new CmdN2DInsertTable(drawing, drawing.CurrentView.Scene, topPosition, bottomRightCorner, (int)rows.Value, (int)columns.Value);
                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place custom table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.CreatedOccurrence) as IOccCustomTable;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion

        #region private methods

        private List<Note> GetNotesFromFile()
        {
            if (StudioSettings.Instance.CableDrawingNotesPath.IsNullOrEmpty())
                throw new ArgumentException("No file for notes has been set.");

            // The notes are read with the separator set in StudioSettings; a null result means the
            // read failed.
            List<Note> notes = new SeparatedNotesReader(StudioSettings.Instance.CableDrawingSeparator, string.Empty, true, true)
                .ReadNotes(StudioSettings.Instance.CableDrawingNotesPath);

            if (notes == null)
                throw new OperationFailedException("Reading of drawing notes file failed.");

            notes.ForEach(n => n.Show = true);

            return notes;
        }

        /// <summary>
        /// Works on a clone, so the caller's position keeps its original unit.
        /// </summary>
        private Point3 GetHpdPoint(Transform2DProperty<LengthProperty> position)
        {
            var meterPosition = position.Clone();
            meterPosition.Convert(Unit.Meter);
            return new Point3((float)meterPosition.X.Value, (float)meterPosition.Y.Value, 0);
        }
        #endregion

        #region Getters setters

        /// <summary>
        /// Indicates whether we are currently working with a valid drawing or not.
        /// If drawing is not valid, it can be because close was called.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // Any failure other than ObjectInvalidException propagates out of this getter
                    // instead of reporting false.
                    HpdAccessBegin(ApiDataReaderRequest.Common);
                    return true;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the underlying drawing and reads its data up to the required extent.
        /// </summary>
        /// <param name="dataRequest"> The extent of the required data. </param>
        internal Flex2DDrawing HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The drawing is looked up by ID each time; once it has been closed, the lookup
            // returns null.
            var drawing = FlexBaseOrganizer.FindInstance(_ID) as Flex2DDrawing;
            if (drawing == null)
                throw new ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");

            // The drawing is re-read only when it holds less data than requested; the comparison
            // relies on the order of the enum values, so a reader status that is already at or
            // above the request is reused as is.
            if ((int)drawing.ReaderStatus < (int)dataRequest)
            {
                // Data that is loaded, but not to the extent needed, is discarded before the new
                // read; a Locked or lower status is never disposed here.
                if (drawing.ReaderStatus > DataReaderStatus.Common)
                    drawing.DisposeData();

                drawing.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return drawing;
        }

        internal void HpdAccessEnd(Flex2DDrawing hpdObject)
        {
            if (hpdObject != null)
            {
                // Only data read to the Common extent is released at the end of an access; Full
                // data read by PrepareDrawing stays loaded for later calls.
                if (hpdObject.ReaderStatus == DataReaderStatus.Common)
                    hpdObject.DisposeData();
                // The ID is taken back from the drawing so that the next HpdAccessBegin looks up
                // the same instance through FindInstance.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Gets an environment of the drawing, which includes project settings
        /// for each drawing type, library settings, and session accessory
        /// settings.
        /// Defines: Project settings, Library Paths, Accessory- and Session Symbol Settings, etc.
        /// </summary>
        public QUADATO.Harness.API.Settings.DrawingSettings Settings => GetSettings() as QUADATO.Harness.API.Settings.DrawingSettings;

        /// <summary>
        /// Gets a camera for the current drawing.
        /// </summary>
        /// <returns>
        /// A <see cref="Camera2D"/> for this drawing.
        /// If the document is not opened the returned value is null.
        /// </returns>
        public Camera2D Camera
        {
            get
            {
                if (!this.IsOpened)
                    return null;

                return new Camera2D(this);
            }
        }


        /// <summary>
        /// Checks whether a drawing saved on the medium is modified and to be replaced with the version opened in the memory.
        /// </summary>
        public bool IsUpToDate
        {
            get
            {
                try
                {
                    var drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                    var upToDate = drawing.IsUpToDate();

                    HpdAccessEnd(drawing);

                    return upToDate;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets a global grid for that the defaults for new instances of GridStyles should be used.
        /// </summary>
        public I2DGlobalGridStyle GlobalGrid
        {
            get
            {
                try
                {
                    var drawing = PrepareDrawing();
                    var globalGrid = OccFactory.GetApiOccurrence(drawing.OccGlobalGrid) as I2DGlobalGridStyle;
                    HpdAccessEnd(drawing);
                    return globalGrid;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion

        #region IDocument methods

        /// <summary>
        /// Object stuff. Only intended for internal API usage and not for direct usage by API users.
        /// </summary>
        internal Drawing2D(string id, Base2DOccsFactory factory) : base(id, factory)
        {
        }

        /// <summary>
        /// Open document in Studio.
        /// </summary>
        /// <param name="tryReadOnly">If <c>true</c> try open in ReadOnly mode.</param>
        /// <param name="useBackup">If <c>true</c>, the backup generated by QUADATO Harness wire Studio is used. If an error occurs while opening the backup file, the drawing is not opened.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileReadOnlyException">Cannot open document in read only mode.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileAlreadyOpenedException">Attempt to open an already opened document.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectPathException">Project name and project path have both been specified and do not match.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentException">First open the project in QUADATO or QUADATO Harness wire Studio before accessing the object.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileLockedException">File is locked.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileNotFoundException">File was not found.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Exception is being thrown when no more specific exception is known.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.PathException">Project path must be absolute.</exception>
        public override void Open(bool tryReadOnly, bool useBackup)
        {
            base.Open(tryReadOnly, useBackup);

            var document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
            var drawing = document as Flex2DDrawing;

            ((IGraphicsControl2D)drawing.CurrentView).ZOrderMng.SwitchOn = false;

            drawing.LayerMan.ZOrderMan = ((IGraphicsControl2D)drawing.CurrentView).ZOrderMng;

            // Load grids.
            drawing.LoadGrids();

            HpdDocAccessEnd(document);
        }

        /// <summary>
        /// Saves document if document was not opened as read-only.
        /// </summary>
        public override void Save()
        {
            // Errors while saving grids are swallowed so that the base save still runs.
            try
            {
                var document = HpdDocAccessBegin(ApiDataReaderRequest.Common);
                if (document.IsOpened && !document.IsOpenAsReadOnly)
                {
                    (document as Flex2DDrawing).SaveGrids();
                }
                HpdDocAccessEnd(document);
            }
            catch (Exception)
            {
            }
            base.Save();
        }

        /// <summary>
        /// Gets a list of all table occurrences from the drawing.
        /// </summary>
        /// <returns> The list of the table occurrences. </returns>
        public List<BaseOccurrence> GetAllTables()
        {
            try
            {
                var drawing = PrepareDrawing();

                var result = drawing.GetOrganizerOccurrencesIs<IDrawingTableOccurrence, ProjectCore.Occurrences.BaseOccurrence>().Select(o => OccFactory.GetApiOccurrence(o)).ToList();

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the collection of all occurrences in the drawing.
        /// </summary>
        /// <returns>An enumeration of occurrences in the drawing.</returns>
        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            try
            {
                var drawing = PrepareDrawing();

                // The result is a lazy query that runs after HpdAccessEnd; occurrences without an
                // API counterpart are dropped.
                var result = drawing.GetOrganizerOccurrences().Select(o => OccFactory.GetApiOccurrence(o)).WhereNotNull();

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the collection of all environment occurrences in the drawing.
        /// </summary>
        /// <returns>An enumeration of environment occurrences in the drawing.</returns>
        public override IEnumerable<BaseOccurrence> GetEnvironmentOccurrences()
        {
            try
            {
                var drawing = PrepareDrawing();

                var result = drawing.GetOrganizerOccurrencesIs<OccNPrintFrame, ProjectCore.Occurrences.BaseOccurrence>().Select(o => OccFactory.GetApiOccurrence(o)).ToList();

                HpdAccessEnd(drawing);

                // The global grid is fetched after the access has ended, because GlobalGrid opens
                // and closes its own access.
                result.Add(this.GlobalGrid as BaseOccurrence);
                
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets a list of structures representing all layers of a drawing.
        /// </summary>
        /// <returns> The list of layers. </returns>
        public IEnumerable<LayerInfo> GetLayers()
        {
            try
            {
                var drawing = PrepareDrawing();

                // This query is lazy and is enumerated only after the access has ended.
                var result = drawing.DrawingData.LayerMan.Layers.Select(l => new LayerInfo(l));

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the default layer of the drawing.
        /// </summary>
        /// <returns> The layer. </returns>
        public LayerInfo GetDefaultLayer()
        {
            try
            {
                var drawing = PrepareDrawing();

                var result = new LayerInfo(drawing.DrawingData.LayerMan.DefaultLayer);

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Export the document into a graphics file.
        /// </summary>
        /// <param name="exportDrawingType"> Output format. </param>
        /// <param name="directoryPath"> Absolute path to directory where to export. </param>
        /// <param name="customDrawingName"> Name of the exported file. If null, the drawing name is used. </param>
        public void Export(ApiExportDrawingType exportDrawingType, string directoryPath, string customDrawingName = null)
        {
            // The variable is declared outside the try so the finally block can end the access
            // even when the export fails; HpdAccessEnd ignores null.
            Flex2DDrawing drawing = null;
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });
                drawing = HpdAccessBegin(ApiDataReaderRequest.Common);

                // The export type is cast straight to the output format, so both enums must keep
                // matching values.
                var format = (SymbolOutputFormat)exportDrawingType;
                string visualFilePath = GetExportFilePath(exportDrawingType, directoryPath,  customDrawingName ?? drawing.Name);

                var id = new Core.EPIS.DrawingId(drawing.ID, Core.DrawingSourceType.Document);
                var command = new CmdExport2dDrawingToDocuments(id, visualFilePath, format, drawing.Project);
                command.Execute();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            finally
            {
                HpdAccessEnd(drawing);
            }
        }

        /// <summary>
        /// Get list of all sources of drawing.
        /// </summary>
        public IEnumerable<DerivationSource> GetSources()
        {
            try
            {
                var drawing = PrepareDrawing();

                // This is also lazy and is enumerated after the access has ended.
                var result = drawing.DataSources.GetSources().Select(s => new DerivationSource(s.ReportedObjectID, s.ReportedObjectName, s.ParentID, s.ParentName));

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region OccurrenceModifier

        /// <summary>
        /// Deletes an occurrence from the drawing.
        /// </summary>
        /// <param name="occurrence">Selected occurrence to delete.</param>
        public void DeleteOccurrence(IOccurrence occurrence)
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { occurrence });

                // Deleting an occurrence that is already invalid is a silent no-op.
                if (!occurrence.IsValid)
                    return;

                if (occurrence is IEnvironmentOccurrence)
                    throw new ArgumentException("Cannot delete an environment occurrence.");

                var drawing = PrepareDrawingForWriting();

                var occ = drawing.GetOccurrenceByID(occurrence.ID);
                // An occurrence that is missing from this drawing, or marked as not deletable, is
                // rejected before the command is built.
                if (occ == null || occ.DisabledActions.HasFlag(OccurrenceActionType.Delete))
                    throw new ArgumentException($"Cannot delete occurrence '{occurrence.Name}' ({occurrence.ID}) from this drawing.");

                // The delete command comes from the derived drawing type, so nailboards and cable
                // drawings can delete in their own way.
                var deleteSpecSplice = GetDeleteOccCmd(drawing, new List<ProjectCore.Occurrences.BaseOccurrence>(){ occ });

                RunCommand(deleteSpecSplice);

                if (deleteSpecSplice.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Delete occurrence command failed.");

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }

        }

        /// <summary>
        /// Flips the occurrence horizontally.
        /// </summary>
        /// <param name="occurrence">Selected nailboard occurrence to flip.</param>
        public void FlipObjectHorizontally(IOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new[] { occurrence });

            try
            {
                var drawing = PrepareDrawingForWriting();

                // The current selection is saved, because the flip command acts on the selection;
                // it is restored afterwards. If the command fails, the selection is not restored.
                var selection = drawing.SelectSet.ToList();

                var occ = drawing.GetOccurrenceByID(occurrence.ID);
                // An ID not found in this drawing gives a null occ and fails here with a null
                // reference.
                if (occ.DisabledActions.HasFlag(OccurrenceActionType.FlipHorizontal))
                    throw new ArgumentException($"Occurrence '{occurrence.Name}' ({occurrence.ID}) cannot be flipped.");

                drawing.SelectSet.Clear();
                drawing.SelectSet.Add(occ);

                var cmd = new CmdN2DFlipHorizontal(drawing);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Flip object horizontally command failed.");

                drawing.SelectSet.Clear();

                selection.ForEach(o => drawing.SelectSet.Add(o));

                HpdAccessEnd(drawing);

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Flips the occurrence vertically.
        /// </summary>
        /// <param name="occurrence">Selected nailboard occurrence to flip.</param>
        public void FlipObjectVertically(IOccurrence occurrence)
        {
            Validations.ValidateNonNullArguments(() => new[] { occurrence });

            try
            {
                var drawing = PrepareDrawingForWriting();

                var selection = drawing.SelectSet.ToList();

                var occ = drawing.GetOccurrenceByID(occurrence.ID);
                // An ID not found in this drawing gives a null occ and fails here with a null
                // reference.
                if (occ.DisabledActions.HasFlag(OccurrenceActionType.FlipVertical))
                    throw new ArgumentException($"Occurrence '{occurrence.Name}' ({occurrence.ID}) cannot be flipped.");

                drawing.SelectSet.Clear();
                drawing.SelectSet.Add(occ);

                var cmd = new CmdN2DFlipVertical(drawing);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Flip object vertically command failed.");

                drawing.SelectSet.Clear();

                selection.ForEach(o => drawing.SelectSet.Add(o));

                HpdAccessEnd(drawing);

            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region tables and diagrams placing


        /// <summary>
        /// Places the special component table in a cable drawing or nailboard and returns occurence of it.
        /// </summary>
        /// <param name="specialComponent">Special component occurrence.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>The placed special component table occurrence.</returns>
        public IComponentTableBase PlaceSpecialComponentTable(I2DSpecialComponent specialComponent, Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { specialComponent, position });
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var occ = drawing.GetOccurrenceByID(specialComponent.ID);

                var cmd = GetPlaceSpecialComponentTableCmd(drawing, occ, position);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place special component table command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IComponentTableBase;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Places the spider diagram of a splice in a cable drawing or nailboard and returns occurence of it.
        /// </summary>
        /// <param name="splice">Splice occurrence.</param>
        /// <param name="position">The position where placement should start.</param>
        /// <returns>The placed spider diagram occurrence.</returns>
        public IOcc2DSpiderDiagram PlaceSpiderDiagram(I2DSplice splice, Transform2DProperty<LengthProperty> position)
        {
            Validations.ValidateNonNullArguments(() => new object[] { splice, position });
            try
            {
                Flex2DDrawing drawing = PrepareDrawingForWriting();

                var occ = drawing.GetOccurrenceByID(splice.ID);

                var cmd = GetPlaceSpiderDiagramCmd(drawing, occ, position);

                RunCommand(cmd);

                if (cmd.Status != Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                    throw new OperationFailedException("Place spider diagram command failed.");

                var result = OccFactory.GetApiOccurrence(cmd.OccAsBaseNailboard) as IOcc2DSpiderDiagram;

                HpdAccessEnd(drawing);

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
        #endregion

        #region document run command

        internal override void CloseFlexDocument(IFlexStudioDocument document)
        {
            // Dispose of the CurrentView if it exists.
            (document as FlexBaseOrganizer).CurrentView?.Dispose();

            base.CloseFlexDocument(document);
        }

        /// <summary>
        /// Sends selected drawing layer forward.
        /// </summary>
        /// <param name="occurrence">Drawing objects selected to be sent forward.</param>
        internal void SendLayerForward(IOccurrence occurrence)
        {
            try
            {
                var drawing = PrepareDrawingForWriting();

                var target = GetZOrderItem(drawing, occurrence);

                var cmd = new CmdN2DSendForward(drawing, new[] { target });

                RunCommand(cmd);

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sends selected drawing layer backward.
        /// </summary>
        /// <param name="occurrence">Drawing objects selected to be sent backward</param>
        internal void SendLayerBackward(IOccurrence occurrence)
        {
            try
            {
                var drawing = PrepareDrawingForWriting();

                var target = GetZOrderItem(drawing, occurrence);

                var cmd = new CmdN2DSendBackward(drawing, new[] { target });

                RunCommand(cmd);

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sends selected drawing layer to the front.
        /// </summary>
        /// <param name="occurrence">Drawing objects selected to be sent to the front</param>
        internal void SendLeyerToFront(IOccurrence occurrence)
        {
            try
            {
                var drawing = PrepareDrawingForWriting();

                var target = GetZOrderItem(drawing, occurrence);

                var cmd = new CmdN2DSendToFront(drawing, new[] { target });

                RunCommand(cmd);

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Sends selected drawing layer to the back.
        /// </summary>
        /// <param name="occurrence">Drawing objects selected to be sent to the back.</param>
        internal void SendLayerToBack(IOccurrence occurrence)
        {
            try
            {
                var drawing = PrepareDrawingForWriting();

                var target = GetZOrderItem(drawing, occurrence);

                var cmd = new CmdN2DSendToBack(drawing, new[] { target });

                RunCommand(cmd);

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Shows all hidden occurrences.
        /// </summary>
        public void ShowAllObjects()
        {
            try
            {
                var drawing = PrepareDrawing();
                // This runs through the invoker directly, not through RunCommand, so the read-only
                // check is skipped.
                drawing.CommandInvoker.ExecuteCommand(new CmdShowAllHiddenOcc(drawing));
                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Shows selected occurrences.
        /// </summary>
        /// <param name="occurrences">Collection of occurrences to show.</param>
        public void Show(IEnumerable<IOccurrence> occurrences)
        {
            try
            {
                var drawing = PrepareDrawing();

                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                // This is a lazy query; it is evaluated again by Any and by the command, so each
                // ID is looked up more than once.
                var occs = occurrences.Select(o => drawing.GetOccurrenceByID(o.ID));

                // Every ID must exist in this drawing; the message names the first missing one.
                if (occs.Any(o => o == null))
                    throw new OccurrenceMissingInDocumentException($"Occurrence with ID '{occurrences.FirstOrDefault(o => drawing.GetOccurrenceByID(o.ID) == null).ID}' missing in drawing '{drawing.Name}'");

                drawing.CommandInvoker.ExecuteCommand(new CmdHideShow<ProjectCore.Occurrences.BaseOccurrence>(drawing.CurrentView, occs, true));

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Hides selected occurrences.
        /// </summary>
        /// <param name="occurrences">Collection of occurrences to hide.</param>
        public void Hide(IEnumerable<IOccurrence> occurrences)
        {
            try
            {
                var drawing = PrepareDrawing();

                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                var occs = occurrences.Select(o => drawing.GetOccurrenceByID(o.ID));

                // Every ID must exist in this drawing before any of them is hidden.
                if (occs.Any(o => o == null))
                    throw new OccurrenceMissingInDocumentException($"Occurrence with ID '{occurrences.FirstOrDefault(o => drawing.GetOccurrenceByID(o.ID) == null).ID}' missing in drawing '{drawing.Name}'");

                drawing.CommandInvoker.ExecuteCommand(new CmdHideShow<ProjectCore.Occurrences.BaseOccurrence>(drawing.CurrentView, occs, false));

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Hides all occurrences except the given ones.
        /// </summary>
        /// <param name="occurrences">Collection of occurrences not to hide.</param>
        public void HideAllButMe(IEnumerable<IOccurrence> occurrences)
        {
            try
            {
                var drawing = PrepareDrawing();

                Validations.ValidateNonNullArguments(() => new[] { occurrences });

                var occs = occurrences.Select(o => drawing.GetOccurrenceByID(o.ID));

                // Every ID must exist in this drawing before the others are hidden.
                if (occs.Any(o => o == null))
                    throw new OccurrenceMissingInDocumentException($"Occurrence with ID '{occurrences.FirstOrDefault(o => drawing.GetOccurrenceByID(o.ID) == null).ID}' missing in drawing '{drawing.Name}'");

                drawing.CommandInvoker.ExecuteCommand(new CmdHideAllNotMeOcc(drawing, occs));

                HpdAccessEnd(drawing);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region private methods

        private string GetExportFilePath(ApiExportDrawingType exportDrawingType, string directoryPath, string drawingName)
        {
            if (!FlexIOBase.DirExists(directoryPath))
                throw new DirectoryNotFoundException("Directory " + directoryPath + " does not exist.");

            string visualFilename = string.Empty;
            // A drawing name that already has an extension gets it replaced, otherwise the export
            // extension is appended.
            if (!string.IsNullOrEmpty(FlexIOBase.GetExtension(drawingName)))
            {
                visualFilename = FlexIOBase.ChangeExtension(drawingName, exportDrawingType.GetExtension());
            }
            else
            {
                visualFilename = FlexIOBase.AddExtension(drawingName, exportDrawingType.GetExtension());
            }

            string visualFilePath = FlexIOBase.BuildPath(directoryPath, visualFilename);
            return visualFilePath;
        }

        /// <summary>
        /// Checks that the drawing is opened and reads its full data.
        /// </summary>
        /// <returns> The drawing on which the operation is to be performed. </returns>
        internal Flex2DDrawing PrepareDrawing()
        {
            // A closed document throws before any data is read; an open one gets its full data
            // loaded.
            if (!IsOpened)
                throw new FileClosedException("Drawing is closed.");

            return HpdAccessBegin(ApiDataReaderRequest.Full);
        }

        internal Flex2DDrawing PrepareDrawingForWriting()
        {
            var drawing = PrepareDrawing();
            // Read-only documents are resolved before any change is made.
            ResolveReadOnlyDocument(drawing);
            return drawing;
        }
        #endregion

        internal override void RunCommand(ICommand cmd)
        {
            // The drawing is prepared for writing again here, so every command run this way passes
            // the read-only check, even when the caller already prepared it.
            var drawing = PrepareDrawingForWriting();

            // Commands that can expose actions are told not to, so running them through the API
            // does not surface those actions.
            if (cmd is IExposeAction command)
            {
                command.ExposeActions = false;
                drawing.CommandInvoker.ExecuteCommand(cmd);
            }
            else
            {
                drawing.CommandInvoker.ExecuteCommand(cmd);
            }
        }

        internal IEnumerable<ProjectCore.Occurrences.BaseOccurrence> InsertBalloonsCmd()
        {
            // Balloons are created for BOM annotations that do not exist yet, and only the new
            // ones are returned.
            var cmd = new CmdN2DInsertBOMAnnotations(PrepareDrawingForWriting());
            RunCommand(cmd);
            return cmd.NewBomAnnotations;
        }

        /// <summary>
        /// Only graphic occurrences have a renderable; anything else, or an ID not found in this
        /// drawing, is rejected.
        /// </summary>
        private IRenderable GetZOrderItem(Flex2DDrawing drawing, IOccurrence occ)
        {
            var target = (drawing.GetOccurrenceByID(occ.ID) as BaseGraphOcc)?.GetRenderable();

            if (target == null)
                throw new ArgumentException($"Occurrence {occ.Name} ({occ.ID}) is not drawable.");

            return target;
        }
    }
}
