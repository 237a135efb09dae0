using System;
using System.Collections.Generic;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Struct that defines a connection between two pins with a wire
    /// </summary>
    [Serializable]
    [SerializedClass("pinrel")]
    public struct PinRelation
    {
        #region Fields

        /// <summary>
        /// Gets or sets the pin id.
        /// </summary>
        /// <value>The pin id.</value>
        [Serialized("pinid")]
        public string PinId;
        /// <summary>
        /// Gets or sets the pin it id.
        /// </summary>
        /// <value>The pin it id.</value>
        [Serialized("pinitid")]
        public string PinItId;
        /// <summary>
        /// Gets or sets the wire id.
        /// </summary>
        /// <value>The wire id.</value>
        [Serialized("wireid")]
        public string WireId;
        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        [Serialized("len")]
        public float Length;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PinRelation"/> struct.
        /// </summary>
        /// <param name="pinId">The pin id.</param>
        /// <param name="pinItId">The pin it id.</param>
        /// <param name="wireId">The wire id.</param>
        /// <param name="length">The length.</param>
        public PinRelation(string pinId, string pinItId, string wireId, float length)
        {
            // A struct constructor must assign every field before it returns, so all four are set
            // here even when a caller passes null; dropping one stops the constructor from
            // compiling. No check is made that the ids are non-null or that they differ.
            PinId = pinId;
            PinItId = pinItId;
            WireId = wireId;
            // The length is stored exactly as given, so zero or negative values are kept.
            // PinRelation is a value type, so an entry read from a PinRelationList is a copy.
            // Changing its Length leaves the stored element unchanged unless the copy is written
            // back by index.
            Length = length;
        }

    }

    /// <summary>
    /// List of pin-wire relationships
    /// </summary>
    [Serializable]
    [global::QUADATO.Harness.Common.Persistence.SerializedClass("pinrellst")]
    public class PinRelationList : List<PinRelation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PinRelationList"/> class.
        /// </summary>
        public PinRelationList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PinRelationList"/> class.
        /// </summary>
        /// <param name="e">The <see cref="IEnumerable{T}"/>.</param>
        public PinRelationList(IEnumerable<PinRelation> e)
            : base(e)
        {

        }
    }
}
