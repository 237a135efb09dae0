using System.Drawing;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Settings;
using HpDProjectSettings = QUADATO.Harness.Core.Settings.ProjectSettings;
using HpDRPSpecialCompDefinition = QUADATO.Harness.Core.DataStructures.RPSpecialComponentDefinition;

namespace QUADATO.Harness.API.DataStructures.RapidPrototypes
{
    /// <summary>
    /// Special component rapid definition base class.
    /// </summary>
    public abstract class RapidSpecialComponentDefinition
    {
        private LengthProperty _size;
        /// <summary>
        /// Determinatest size of definition.
        /// </summary>
        public LengthProperty Size
        {
            get { return _size; }
            // A size of zero or less is rejected, so Size is never set to a non-positive value.
            // Assigning null throws a NullReferenceException before the check.
            set
            {
                if (value.Value <= 0d)
                {
                    throw new ArgumentException("Size must be greater than zero.");
                }
                _size = value;
            }
        }
        /// <summary>
        /// Determinatest color of definition.
        /// </summary>
        public Color Color { get; set; }
        /// <summary>
        /// Determinatest number of Pins for this definition.
        /// </summary>
        public uint PinCount { get; set; }
        /// <summary>
        /// Prefix for Pin's name added automaticaly for every generated Pin.
        /// </summary>
        public string PinNamePrefix { get; set; }

        /// <summary>
        /// Copies a core definition into this wrapper. Size is assigned through its setter, so an
        /// invalid stored size throws here.
        /// </summary>
        internal void FillProperty(HpDRPSpecialCompDefinition definition)
        {
            Size = new LengthProperty(definition.Size.ValueHolder);
            Color = definition.Color.Color;
            // The stored value is read as an unsigned integer, matching the uint type of PinCount.
            PinCount = (uint)new UnsignedIntegerProperty(definition.PinCount.ValueHolder).Value;
            PinNamePrefix = definition.PinNamePrefix;
        }

        /// <summary>
        /// Unlike the cable, connector and wire definitions, this method throws
        /// ProjectNotOpenedException rather than a NullReferenceException when no project is open.
        /// </summary>
        internal HpDProjectSettings GetProjectSettings()
        {
            var pSettings = HpdApi.GetInstance().CurrentProject?.GetProjectSettings();
            if (pSettings == null)
                throw new ProjectNotOpenedException("No project is open.");
            return pSettings;
        }

        internal abstract HpDRPSpecialCompDefinition GetHpdDefinition();
    }
}
