/*
 * Base class for the handlers that turn a Geometry1 into a primitive in the Hoops scene, using the
 * implementation held by GeometryHandlerFactory.Instance. Subclasses implement Create and Update,
 * and each returns an optional transform for the caller. Delete removes the primitive by its
 * InternalId and then resets that id to 0. Flags set in the constructor control whether quality,
 * style and window-size changes are passed on, and OnQualityChanged uses the quality flag. The
 * nested composers build comma-joined option strings for the Visibility, RenderingOptions and
 * Heuristics overrides, all of which default to null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base
{
    internal abstract class BaseHandler : IGeometryHandler
    {
        private readonly bool _reflectsQuality;

        private readonly bool _reflectsStyle;

        /// <summary>
        /// Unlike the two readonly flags, this one is protected and writable, so a subclass sets it
        /// itself; it starts false and is exposed through ReflectWindowSizeChange.
        /// </summary>
        protected bool _reflectsWindowsSize = false;

        /// <summary>
        /// A null result means the handler supplies no transform for the node.
        /// </summary>
        public abstract Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry);

        public abstract Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d,  SceneNode node, Geometry1 geometry);

        protected BaseHandler(bool reflectsQualityChange, bool reflectsStyleChange)
        {
            _reflectsQuality = reflectsQualityChange;
            _reflectsStyle = reflectsStyleChange;
        }

        public virtual void OnQualityChanged(Geometry1 geometry)
        {
            // Does nothing when the handler does not reflect quality or when no geometry is given;
            // otherwise it raises a change notification for Quality on the geometry.
            if (!ReflectQualityChange || geometry == null)
                return;
            geometry.RaisePropertyChanged(nameof(Geometry1.Quality));
        }

        /// <summary>
        /// Default is a no-op; handlers that set _reflectsWindowsSize can override it.
        /// </summary>
        public virtual void OnWindowSizeChanged(Geometry1 geometry)
        {
        }

        /// <summary>
        /// Grows linearly with the enum's integer value: a Quality whose integer value is 0 gives 8
        /// sides, and one whose value is 2 gives 8 + 2 * 4 = 16.
        /// </summary>
        public static int GetNumSides(Quality q)
        {
            return 8 + ((int)q) * 4;
        }

        /// <summary>
        /// Virtual, so a subclass can override the value given to the constructor.
        /// </summary>
        public virtual bool ReflectQualityChange => _reflectsQuality;
        public bool ReflectWindowSizeChange => _reflectsWindowsSize;
        public bool ReflectStyleChange => _reflectsStyle;
        public virtual void Delete(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            // Geometry that is null or was never created has no primitive to remove, so Delete can
            // be called safely before Create.
            if (geometry == null || !geometry.IsCreated)
                return;
            GeometryHandlerFactory.Instance.GeometryHandlerImpl.Delete(geometry.InternalId);
            geometry.InternalId = 0;
        }

        /// <summary>
        /// Null means the handler adds no option string of its own.
        /// </summary>
        public virtual string RenderingOptions => null;
        public virtual string Heuristics => null;
        public virtual string Visibility => null;


        #region Helper classes

        public class HoopsParamComposer
        {
            public const string Delimiter = ",";

            /// <summary>
            /// Appends each value followed by the delimiter, then trims the trailing delimiter:
            /// ("faces=on", "lines=on") gives "faces=on,lines=on", and no arguments give an empty
            /// string.
            /// </summary>
            public static string Compose(params string[] vis)
            {
                var stringBuilder = new StringBuilder();
                foreach (var v in vis)
                {
                    stringBuilder.Append(v);
                    stringBuilder.Append(Delimiter);
                }

                // With no values nothing was appended, and Remove on an empty builder would get a
                // negative start index.
                if (vis.Length > 0)
                {
                    var delimiterLength = Delimiter.Length;
                    stringBuilder.Remove(stringBuilder.Length - delimiterLength, delimiterLength);
                }

                return stringBuilder.ToString();
            }
        }

        public class VisibilityHelper : HoopsParamComposer
        {
            public const string Edges = "edges=on";
            public const string Perimeters = "edges=(perimeters only)";
            public const string Interior = "edges=(interior silhouettes=on)";
            public const string Faces = "faces=on";
            public const string Lines = "lines=on";
            public const string Texts = "text=on";
            public const string Marker = "markers=on";
            /// <summary>
            /// This is an instance field and not a const because Compose runs at run time; its
            /// value is "faces=on,lines=on".
            /// </summary>
            public readonly string FacesLines = Compose(Faces, Lines);

            /// <summary>
            /// The Edges flag takes precedence: when it is set, Perimeters and Interior are left
            /// out even if they are set. For example, Edges|Perimeters|Faces yields "edges=on" and
            /// then "faces=on". The output order is fixed by these checks, not by the order of the
            /// flag values.
            /// </summary>
            private static IEnumerable<string> GraphTypeToEnumerable(GRAPH_TYPE graphType)
            {
                if (graphType.HasFlag(GRAPH_TYPE.Edges))
                    yield return Edges;
                else
                {
                    if (graphType.HasFlag(GRAPH_TYPE.Perimeters))
                        yield return Perimeters;
                    if (graphType.HasFlag(GRAPH_TYPE.Interior))
                        yield return Interior;
                }
                if (graphType.HasFlag(GRAPH_TYPE.Faces))
                    yield return Faces;
                if (graphType.HasFlag(GRAPH_TYPE.Lines))
                    yield return Lines;
                if (graphType.HasFlag(GRAPH_TYPE.Text))
                    yield return Texts;
                if (graphType.HasFlag(GRAPH_TYPE.Markers))
                    yield return Marker;
            }

            /// <summary>
            /// A value with none of the checked flags composes to an empty string.
            /// </summary>
            public static string Compose(GRAPH_TYPE graphType) => Compose(GraphTypeToEnumerable(graphType).ToArray());


        }

        protected class HeuristicsHelper : HoopsParamComposer
        {
            public const string BackplaneCullingOff = "backplane cull=off";
        }

        protected class RenderingOptionsHelper : HoopsParamComposer
        {
            public const string DisableFrameBufferEffects = "no frame buffer effects";
            public const string TransparencyDepthPeeling = "transparency=(hsra=depth peeling)";

        }

        #endregion

    }

    }
