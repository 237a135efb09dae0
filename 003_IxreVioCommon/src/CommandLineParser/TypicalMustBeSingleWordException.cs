namespace IxreVio.Common.CommandLineParser
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The /K: typical identifier holds a blank; the parser hands it back serialized as JSON.
    /// </summary>
    [Serializable]
    public class TypicalMustBeSingleWordException : Exception
    {
        public TypicalMustBeSingleWordException(string typical)
            : base(string.Format("The typical identifier '{0}' must be a single word.", typical))
        {
        }

        protected TypicalMustBeSingleWordException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
