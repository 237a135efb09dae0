using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.ProjectCore;
using System.Linq;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// API Layer information
    /// </summary>
    public class LayerInfo
    {
        internal string Id { get; }

        /// <summary>
        /// Layer visibility.
        /// </summary>
        public BooleanProperty Visible { get; }

        /// <summary>
        /// Layer selectability.
        /// </summary>
        public BooleanProperty Selectable { get; }

        /// <summary>
        /// Layer Name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Layer Types.
        /// </summary>
        public System.Collections.Generic.List<ApiLayerTypes> Types { get; }

        /// <summary>
        /// Visible and Selectable keep the layer's own property objects, and Types is a new list
        /// whose values are cast one to one from the layer types.
        /// </summary>
        internal LayerInfo(Layer layer)
        {
            Id = layer.ID;
            Visible = layer.Visibility;
            Selectable = layer.Selectability;
            Name = layer.Name;
            Types = layer.OccLayerTypes.Select(t => (ApiLayerTypes) t).ToList();
        }

        /// <summary>
        /// Object equality comparer overload.
        /// </summary>
        /// <param name="layer1">The LayerInfo we are comparing with 'layer2'.</param>
        /// <param name="layer2">The LayerInfo we are comparing with 'layer1'.</param>
        /// <returns>True if they are equal, otherwise false.</returns>
        public static bool operator ==(LayerInfo layer1, LayerInfo layer2)
        {
            // Two references to the same object, or two nulls, are equal here.
            if (ReferenceEquals(layer1, layer2))
                return true;

            // A null left side with a non-null right side is unequal; a null right side is handled
            // by Equals.
            if (ReferenceEquals(layer1, null))
                return false;

            return layer1.Equals(layer2);
        }

        /// <summary>
        /// Object equality non comparer overload.
        /// </summary>
        /// <param name="layer1">The LayerInfo we are comparing with 'layer2'.</param>
        /// <param name="layer2">The LayerInfo we are comparing with 'layer1'.</param>
        /// <returns>True if they are not equal, otherwise false.</returns>
        public static bool operator !=(LayerInfo layer1, LayerInfo layer2)
        {
            return !(layer1 == layer2);
        }

        /// <summary>
        /// Checks if the 2 objects are equal.
        /// </summary>
        /// <param name="obj">The object we check against this (for equality)./></param>
        /// <returns>True if they are equal; false if not.</returns>
        public override bool Equals(object obj)
        {
            var layer = obj as LayerInfo;
            // This == calls the overloaded operator; obj as LayerInfo is null for nulls and for
            // other types, so both give false.
            if (layer == null)
                return false;

            // Identity depends only on Id, so two layers with the same Id are equal even when
            // their names differ.
            return Id.Equals(layer.Id);
        }

        /// <summary>
        /// Hash code for the object
        /// </summary>
        /// <returns>The objects hash code.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 13;

                // Multiplying by 7 before each addition makes the result depend on the order of
                // fields; unchecked lets it wrap on overflow.
                hash = (hash*7) + Id.GetHashCode();

                return hash;
            }
        }

    }
}
