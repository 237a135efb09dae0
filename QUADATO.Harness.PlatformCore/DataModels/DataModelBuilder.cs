// The import panel's lines made from the objects of a platform project (the
// exchange file read by PXFExportImport, P8ImportParser): harness lines with their devices, a device's
// main article and accessories below it, its pins below a pin parent line, the wires of a cable below
// the cable, and the connections linked to the devices they end at.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.P8Objects;

namespace QUADATO.Harness.PlatformCore.DataModels
{
    public static class DataModelBuilder
    {
        /// <summary>
        /// The top lines for the objects (the lines below them are their children).
        /// </summary>
        public static List<BaseLine> Build(IEnumerable<P8ObjectBase> objects)
        {
            var list = objects.ToList();
            var top = new List<BaseLine>();
            var linesByFunction = new Dictionary<Function, FunctionLine>();

            foreach (var harness in list.OfType<Function>().Where(f => f.ImportType == ImportType.Harness))
                linesByFunction[harness] = new HarnessLine(harness);

            foreach (var function in list.OfType<Function>().Where(f => f.ImportType != ImportType.Harness))
            {
                var line = CreateFunctionLine(function);
                AddArticleLines(line, function);
                if (function.Children.Count > 0)
                {
                    var pinParent = new PinParentLine();
                    foreach (var pin in function.Children)
                    {
                        var pinLine = new PinLine(pin);
                        pinLine.PinIds.Add(new PinID(pin.VisibleName ?? pin.FullName, function.FullDt, null, null));
                        pinParent.AddChildLine(pinLine);
                    }
                    line.AddChildLine(pinParent);
                }
                linesByFunction[function] = line;
            }

            foreach (var pair in linesByFunction.Where(p => !(p.Value is HarnessLine)))
                AddBelowParent(pair.Value, pair.Key.Parent?.GetReference() as Function, linesByFunction, top);

            foreach (var connection in list.OfType<P8Objects.Connection>())
            {
                var line = new ConnectionLine(connection, connection.ImportType == ImportType.Unknown ? ImportType.Connection : connection.ImportType)
                {
                    SourceParentLine = FindLine(connection.SourceConnectionEnd, linesByFunction),
                    TargetParentLine = FindLine(connection.TargetConnectionEnd, linesByFunction)
                };
                AddArticleLines(line, connection);
                var parent = connection.Parent?.GetReference() as Function;
                if (parent != null && linesByFunction.TryGetValue(parent, out var parentLine) && parentLine is CableLine cable)
                    cable.AddWire(line);
                else
                    AddBelowParent(line, parent, linesByFunction, top);
            }

            DataModelRelationExtender.ExtendRelations(top);
            return top.Concat(linesByFunction.Values.OfType<HarnessLine>().Except(top)).Distinct().ToList();
        }

        private static FunctionLine CreateFunctionLine(Function function)
        {
            switch (function.ImportType)
            {
                case ImportType.Cable:
                case ImportType.FlatCable:
                    return new CableLine(function, function.ImportType);
                case ImportType.Terminal:
                    return new TerminalLine(function);
                case ImportType.Unknown:
                    return new FunctionLine(function);
                default:
                    return new FunctionLine(function, function.ImportType);
            }
        }

        private static void AddBelowParent(BaseLine line, Function parent, Dictionary<Function, FunctionLine> linesByFunction, List<BaseLine> top)
        {
            if (parent != null && linesByFunction.TryGetValue(parent, out var parentLine) && parentLine is HarnessLine harness)
            {
                harness.AddChildLine(line);
                if (!top.Contains(harness))
                    top.Add(harness);
            }
            else
            {
                top.Add(line);
            }
        }

        /// <summary>
        /// The line of the device a connection end reaches: the end's function, or the device the
        /// end's pin belongs to.
        /// </summary>
        private static FunctionLine FindLine(ConnectionEnd end, Dictionary<Function, FunctionLine> linesByFunction)
        {
            var function = end?.Function?.GetReference();
            if (function == null)
                return null;
            if (linesByFunction.TryGetValue(function, out var line))
                return line;
            return linesByFunction.FirstOrDefault(p => p.Key.Children.Contains(function)).Value;
        }

        /// <summary>
        /// The valid articles of the object: the first as main article line, the others as accessory
        /// lines, one per piece of the article's quantity.
        /// </summary>
        private static void AddArticleLines(ObjectLine line, P8ObjectBase dataObject)
        {
            var articles = dataObject.Articles.Where(a => a.IsValid).OrderBy(a => a.Index).ToList();
            if (articles.Count == 0)
                return;
            line.AddChildLine(new MainArticleLine(articles[0]));
            foreach (var accessory in articles.Skip(1))
                for (int piece = 0; piece < Math.Max(1, (int)accessory.Quantity); piece++)
                    line.AddChildLine(new AccessoryLine(accessory, line, piece));
        }
    }

    public static class DataModelRelationExtender
    {
        /// <summary>
        /// Links every connection (also the wires below cables) to the lines of the devices it ends
        /// at: each device line lists the connections that end at it.
        /// </summary>
        public static void ExtendRelations(IEnumerable<BaseLine> lines)
        {
            var all = lines.SelectMany(l => new[] { l }.Concat(l.GetChildrenLinesRecursive())).Distinct().ToList();
            foreach (var function in all.OfType<FunctionLine>())
                function.LinkedConnections.Clear();
            foreach (var connection in all.OfType<ConnectionLine>())
            {
                connection.SourceParentLine?.LinkedConnections.Add(connection);
                if (connection.TargetParentLine != connection.SourceParentLine)
                    connection.TargetParentLine?.LinkedConnections.Add(connection);
            }
        }
    }
}
