using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Serializers
{
    /// <summary>
    /// What a scene node stores of the renderable that draws it: the renderable's class and the
    /// values of its public read-write properties of plain types (text, numbers, flags, ids,
    /// points, colours, data). Reading builds the renderable again (<see cref="Build"/>) with those
    /// values, so a library part's connection points, pins, images ... come back as renderables.
    /// </summary>
    internal static class RenderableState
    {
        private enum Kind : byte { String = 1, Bool, Int, Long, Float, Double, Enum, Guid, Vector3, Point3, Bytes, Color }

        /// <summary>Properties kept elsewhere (the node) or only meaningful while the program runs.</summary>
        private static readonly HashSet<string> Skipped = new HashSet<string>
        {
            nameof(IRenderable.Name), nameof(IRenderable.Color), nameof(IRenderable.Dirty),
            nameof(IRenderable._needUpdate), "Visible", "Style", "Properties",
            // The shown text, made from the stored OriginalText or TextUI with prefix, suffix and brackets.
            "R2DText.Text"
        };

        public static void Write(BinaryWriter w, SceneNode n)
        {
            var r = n.RenderableOrNull;
            w.Write(r == null ? string.Empty : r.GetType().FullName + ", " + r.GetType().Assembly.GetName().Name);
            if (r == null)
                return;
            var values = new List<KeyValuePair<PropertyInfo, object>>();
            foreach (var p in StoredProperties(r.GetType()))
            {
                try
                {
                    values.Add(new KeyValuePair<PropertyInfo, object>(p, p.GetValue(r)));
                }
                catch (Exception)
                {
                    // A property that cannot be read in this state is not stored.
                }
            }
            values.RemoveAll(kv => kv.Value == null);
            w.Write(values.Count);
            foreach (var kv in values)
            {
                w.Write(kv.Key.Name);
                WriteValue(w, kv.Key.PropertyType, kv.Value);
            }
        }

        public static void Read(BinaryReader r, SceneNode n)
        {
            var typeName = r.ReadString();
            if (typeName.Length == 0)
                return;
            n.StoredRenderableType = typeName;
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var name = r.ReadString();
                n.StoredRenderableState[name] = ReadValue(r);
            }
        }

        private static IEnumerable<PropertyInfo> StoredProperties(Type t) =>
            t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
             .Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                         && !Skipped.Contains(p.Name) && !Skipped.Contains(p.DeclaringType.Name + "." + p.Name) && KindOf(p.PropertyType) != 0)
             .GroupBy(p => p.Name).Select(g => g.First());

        private static Kind KindOf(Type t)
        {
            if (t == typeof(string)) return Kind.String;
            if (t == typeof(bool)) return Kind.Bool;
            if (t == typeof(int)) return Kind.Int;
            if (t == typeof(long)) return Kind.Long;
            if (t == typeof(float)) return Kind.Float;
            if (t == typeof(double)) return Kind.Double;
            if (t.IsEnum) return Kind.Enum;
            if (t == typeof(Guid)) return Kind.Guid;
            if (t == typeof(Vector3)) return Kind.Vector3;
            if (t == typeof(Point3)) return Kind.Point3;
            if (t == typeof(byte[])) return Kind.Bytes;
            if (t == typeof(FlexColor)) return Kind.Color;
            return 0;
        }

        private static void WriteValue(BinaryWriter w, Type t, object v)
        {
            var kind = KindOf(t);
            w.Write((byte)kind);
            switch (kind)
            {
                case Kind.String: w.Write((string)v); break;
                case Kind.Bool: w.Write((bool)v); break;
                case Kind.Int: w.Write((int)v); break;
                case Kind.Long: w.Write((long)v); break;
                case Kind.Float: w.Write((float)v); break;
                case Kind.Double: w.Write((double)v); break;
                case Kind.Enum: w.Write(Convert.ToInt64(v)); break;
                case Kind.Guid: w.Write(((Guid)v).ToByteArray()); break;
                case Kind.Vector3: var vec = (Vector3)v; w.Write(vec.X); w.Write(vec.Y); w.Write(vec.Z); break;
                case Kind.Point3: var p = (Point3)v; w.Write(p.X); w.Write(p.Y); w.Write(p.Z); break;
                case Kind.Bytes: var b = (byte[])v; w.Write(b.Length); w.Write(b); break;
                case Kind.Color: var c = (FlexColor)v; w.Write(c.R); w.Write(c.G); w.Write(c.B); w.Write(c.A); break;
            }
        }

        private static object ReadValue(BinaryReader r)
        {
            switch ((Kind)r.ReadByte())
            {
                case Kind.String: return r.ReadString();
                case Kind.Bool: return r.ReadBoolean();
                case Kind.Int: return r.ReadInt32();
                case Kind.Long: return r.ReadInt64();
                case Kind.Float: return r.ReadSingle();
                case Kind.Double: return r.ReadDouble();
                case Kind.Enum: return r.ReadInt64();
                case Kind.Guid: return new Guid(r.ReadBytes(16));
                case Kind.Vector3: return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
                case Kind.Point3: return new Point3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
                case Kind.Bytes: return r.ReadBytes(r.ReadInt32());
                case Kind.Color: return new FlexColor(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
                default: throw new InvalidDataException("Unknown renderable property kind");
            }
        }

        /// <summary>
        /// Hangs what the loaded node <paramref name="loaded"/> holds into <paramref name="target"/>:
        /// its geometries into the target's node and its sub-nodes as child renderables.
        /// </summary>
        public static void MergeInto(BaseRenderable_New target, SceneNode loaded, LoadingContext context, bool register)
        {
            foreach (var g in loaded.Geometries.ToList())
                SceneNode.MoveGeometry(g, loaded, target.Node);
            foreach (var sub in loaded.SubNodes.ToList())
                target.Add(Build(sub, context, register));
        }

        /// <summary>
        /// The renderable a loaded node stood for, with the node's id, transform, look, data and
        /// stored property values; a node stored without renderable gets a plain one.
        /// </summary>
        public static BaseRenderable_New Build(SceneNode n, LoadingContext context, bool register)
        {
            var r = Create(n.StoredRenderableType) ?? new BaseRenderable_NI();
            var node = r.Node;
            node.LoadingContext = context ?? n.LoadingContext;
            r.CreateNewID(true, false, GuidUtils.GUIDtoString(n.ID));
            node.Name = n.Name;
            node.RenderableType = n.RenderableType;
            node.Flags = n.Flags;
            node.Loader = n.Loader;
            node.IsVisible = n.IsVisible;
            if (n.Style != null)
                node.Style = n.Style;
            node.UserProperties.AddRange(n.UserProperties);
            foreach (var kv in n.AllData)
                node.SetData(kv.Value, kv.Key);
            var stored = StoredProperties(r.GetType()).ToDictionary(p => p.Name);
            foreach (var kv in n.StoredRenderableState)
            {
                // Only the properties Write stores (a name hidden by a derived class counts once).
                if (!stored.TryGetValue(kv.Key, out var p))
                    continue;
                try
                {
                    p.SetValue(r, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, kv.Value) : kv.Value);
                }
                catch (Exception)
                {
                    // A value the renderable refuses now keeps its default.
                }
            }
            // Renderables that draw from geometries they make themselves keep those (set again by
            // the property values above); the others draw the stored geometries.
            if (node.Geometries.Count == 0)
                foreach (var g in n.Geometries.ToList())
                    SceneNode.MoveGeometry(g, n, node);
            else
                // Geometries they make themselves take the stored data of a stored geometry of their type
                // (a tube's points are no property value).
                for (int i = 0; i < node.Geometries.Count && i < n.Geometries.Count; i++)
                    if (node.Geometries[i].GetType() == n.Geometries[i].GetType())
                        n.Geometries[i].CopyDataTo(node.Geometries[i]);
            node.Translation = n.Translation;
            node.Orientation = n.Orientation;
            node.Scale = n.Scale;
            foreach (var sub in n.SubNodes.ToList())
                r.Add(Build(sub, context, register));
            if (node.LoadingContext != null)
                node.LoadingContext.NodeCache[node.ID] = node;
            node.ClearChanges();
            if (register)
                r.Register();
            return r;
        }

        private static BaseRenderable_New Create(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            var fullName = typeName.Split(',')[0].Trim();
            var type = Type.GetType(typeName, false)
                       ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
            if (type == null || type.IsAbstract || !typeof(BaseRenderable_New).IsAssignableFrom(type))
                return null;
            // The constructor with the fewest parameters, given default values; the stored
            // property values set the rest.
            foreach (var ctor in type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                     .OrderBy(c => c.GetParameters().Length))
            {
                try
                {
                    var args = ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                    return (BaseRenderable_New)ctor.Invoke(args);
                }
                catch (Exception)
                {
                    // Try the next constructor.
                }
            }
            return null;
        }
    }
}
