namespace QUADATO.Harness.Core.Uvp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.LrsSystem;
    using QUADATO.Harness.Common.Uvp;
    using MathLib.Styling;
    using Props;

    /// <summary>
    /// Universal Value Processor class. This class computes values out of source objects by applying
    /// a chain of UVP processors to the object's properties involved in this UVP.
    /// See also:
    /// <seealso cref="DataCollector"/>
    /// <seealso cref="UvProcessor"/>
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class Uvp: IDebuggerDisplayable
    {
        #region Fields

        /// <summary>
        /// Delimiter used for parsing and serializing purposes.
        /// </summary>
        private static string _Delimiter;

        /// <summary>
        /// ValueHolder Type
        /// </summary>
        private static Type _ValueHolderType = typeof(ValueHolder);

        /// <summary>
        /// Color Type
        /// </summary>
        private static Type _FlexColorType = typeof(FlexColor);

        /// <summary>
        /// Data collector that controls the Uvp input.
        /// </summary>
        protected DataCollector _dataCollector;

        /// <summary>
        /// Holds the unit class for the Uvp columns
        /// </summary>
        protected UNIT_CLASS _UnitClass;

        /// <summary>
        /// List of Uvp processors that constitute this Uvp.
        /// </summary>
        protected List<UvProcessor> _uvProcessors;

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        static Uvp()
        {
            // A single delimiter separates the data collector chunk from each processor chunk,
            // both in Serialize and when parsing.
            _Delimiter = ":";
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Uvp()
        {
            _dataCollector = new DataCollector();
            _uvProcessors = new List<UvProcessor>();
            // UNDEFINED until Deserialize copies the collector's unit class. GetValue uses this to
            // pick a string fix-up.
            _UnitClass = UNIT_CLASS.NONE;
        }

        public Uvp(UvpClassInfo Source)
            : this()
        {
            // Replaces the empty collector created by the chained constructor, while keeping the
            // processor list and unit class.
            _dataCollector = new DataCollector(Source);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="DataCollector">Data collector.</param>
        private Uvp(DataCollector DataCollector)
        {
            _dataCollector = DataCollector;
            _uvProcessors = new List<UvProcessor>();
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="SerializationString">Serialization string.</param>
        private Uvp(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                throw (SerializationString == null)
                    ? new ArgumentNullException("SerializationString", "Serialization string is missing.")
                    : new ArgumentException("Serialization string is empty.", "SerializationString");
            }
        }

        #region Public properties

        public UNIT_CLASS UnitClass
        {
            get { return _UnitClass; }
            set { _UnitClass = value; }
        }

        /// <summary>
        /// Data collector that controls the Uvp input.
        /// </summary>
        public DataCollector DataCollector
        {
            get { return _dataCollector; }
        }

        /// <summary>
        /// An unmodifiable list of Uvp processors that constitute this Uvp.
        /// </summary>
        public IList<UvProcessor> UvProcessors
        {
            // The view is read-only, but it reflects later changes to the underlying list.
            get { return _uvProcessors.AsReadOnly(); }
        }

        /// <summary>
        /// Delimiter used for parsing and serializing purposes.
        /// </summary>
        public static string Delimiter
        {
            get { return _Delimiter; }
        }

        /// <summary>
        /// System.Type that describes the type of object this UVP takes as input.
        /// </summary>
        public System.Type InputType
        {
            get
            {
                if (_dataCollector != null)
                {
                    return _dataCollector.SourceType;
                }

                return null;
            }
        }

        /// <summary>
        /// System.Type that desctribes the type of object this UVP returns as output.
        /// </summary>
        public System.Type OutputType
        {
            get
            {
                if (_dataCollector != null)
                {
                    // With no processors, the output is whatever the data collector yields.
                    if (_uvProcessors.Count == 0)
                        return _dataCollector.ReturnType;
                    else
                        return _uvProcessors[_uvProcessors.Count - 1].ReturnType;
                }

                return null;
            }
        }

        /// <summary>
        /// Localized string representation of the UVP.
        /// Format: [Class display name] : [Property 1 display name], [Property 2 display name], [Property 3 display name], ... : [Processor 1 display name] : [Processor 2 display name] : ... : [Processor N display name] 
        /// </summary>
        /// <example>
        /// "Cable:Length:add:substract"
        /// </example>
        public string LocalizedString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(_dataCollector.SourceClassInfo.UiName); // Append the name of the class.
                // Properties are joined with DataCollectorUtilities.Delimiter, while processors
                // below use Uvp.Delimiter.
                for (int i = 0, count = _dataCollector.Length; i < count; i++)
                {
                    sb.Append(DataCollectorUtilities.Delimiter); // Append delimiter
                    sb.Append(_dataCollector.GetPropertyInfo(i).UiName); // Append name of property
                    if (_dataCollector.GetAggregationFunction(i) != DcAggregationFunctions.None)
                    {
                        // The aggregation tag is shown only when it is not the default, for
                        // example "Length[sum]".
                        sb.Append("[").Append(_dataCollector.GetAggregationFunction(i).toString()).Append("]");
                    }
                }

                foreach (UvProcessor uvProcessor in _uvProcessors)
                {
                    if (uvProcessor.ProcessorInfo != null)
                    {
                        sb.Append(Delimiter).Append(uvProcessor.ProcessorInfo.UiName);
                    }
                    else
                    {
                        sb.Append(Delimiter).Append(Singleton<LRS>.Instance["Project", "UnknownProcessor", "Unknown processor"]);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Allows the getting of the name of the last filter or property name
        /// if there are no filters.
        /// </summary>
        private string LastPropertyName
        {
            get
            {
                if (_dataCollector == null || _dataCollector.Length < 1) return string.Empty;

                // Returns empty when the last property info or its UI name is null.
                return _dataCollector.GetPropertyInfo(_dataCollector.Length - 1)?.UiName ?? string.Empty;
            }
        }

        /// <summary>
        /// Text shown for this UVP in the debugger.
        /// </summary>
        public string DebuggerDisplay => "Formula: {0}".FormatMe(LocalizedString);

        #endregion Public properties

        #region Methods

        /// <summary>As Deserialize(string, false): null for a string that is no valid formula.</summary>
        public static Uvp Deserialize(string SerializationString) => Deserialize(SerializationString, false);

        public static Uvp Deserialize(string SerializationString, bool returnIncorrectUvP)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                return null;
            }

            Uvp uvp = new Uvp();
            bool initializedSuccessfully = uvp.Initialize(SerializationString);
            // In strict mode a failed parse returns null. The lenient mode hands back the
            // partially built Uvp for repair, such as by CorrectUvpFormula.
            if (!returnIncorrectUvP)
            {
                //// Old initialization never returned an erroneous Uvp.
                if (initializedSuccessfully)
                {
                    // Only strictly loaded formulas get UnitClass copied from the collector.
                    // Lenient ones stay UNDEFINED.
                    uvp.UnitClass = uvp.DataCollector.UnitClass;
                    return uvp;
                }

                return null;
            }

            return uvp;
        }

        public static string CreateLocalizedString(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                return string.Empty;
            }

            Uvp uvp = Uvp.Deserialize(SerializationString, false);
            if (uvp != null)
            {
                return uvp.LocalizedString;
            }

            return string.Empty;
        }

        public static string GetLastPropertyName(string SerializationString)
        {
            if (string.IsNullOrEmpty(SerializationString))
            {
                return string.Empty;
            }

            Uvp uvp = Uvp.Deserialize(SerializationString, false);
            if (uvp != null)
            {
                return uvp.LastPropertyName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Serializes the current Uvp and returns a string representing the object that may be used later
        /// for deserialization purposes.
        /// </summary>
        /// <returns>Serialized Uvp string.</returns>
        public string Serialize()
        {
            // Error.
            if (_dataCollector == null || _uvProcessors == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // An empty collector chunk makes the whole formula unserializable.
            if (string.IsNullOrEmpty(_dataCollector.Serialize()))
            {
                return string.Empty;
            }
            sb.Append(_dataCollector.Serialize());
            if (sb.Length == 0)
            {
                return string.Empty;
            }
            sb.Append(Delimiter);
            for (int i = 0, count = _uvProcessors.Count; i < count; i++)
            {
                string str = _uvProcessors[i].Serialize();
                if (string.IsNullOrEmpty(str))
                {
                    // One processor that cannot serialize voids the whole string rather than
                    // dropping that step.
                    return string.Empty;
                }
                sb.Append(str);
                sb.Append(Delimiter);
            }
            if (sb.Length >= Uvp.Delimiter.Length)
            {
                // Trims the trailing delimiter. For example, "C:P:" plus "a:" plus "b:" becomes
                // "C:P:a:b".
                sb.Remove(sb.Length - Uvp.Delimiter.Length, Uvp.Delimiter.Length);
            }
            return sb.ToString();
        }

        public object GetValue(object SourceObject)
        {
            if (_dataCollector == null || _uvProcessors == null || SourceObject == null)
            {
                return null;
            }

            //// Retrieve the base value.
            object value = _dataCollector.GetValue(SourceObject);

            // A null base value short-circuits the chain, and callers treat null as failure.
            if (value == null)
                return null;

            //// Initial fixups for incorrect Uvps.
            if (_uvProcessors.Count > 0 && value.GetType() == _ValueHolderType)
            {
                // Adapts a raw ValueHolder to what the first processor expects. Only an exact
                // ValueHolder type triggers this, not subclasses.
                if (_uvProcessors[0].SourceType == SharedObjects.StringType)
                {
                    if (UnitClass != UNIT_CLASS.NONE)
                    {
                        //// This should "just work" because we really shouldn't do anything different
                        //// here than what should happen in later UVP operations.
                        value = new Property(this.UnitClass, value as ValueHolder).GetDisplayValue();
                    }
                    else
                    {
                        value = (value as ValueHolder).StrVal;
                    }
                }
                else if (_uvProcessors[0].SourceType == SharedObjects.DoubleType)
                {
                    value = (value as ValueHolder).NumVal;
                }
                else if (_uvProcessors[0].SourceType == SharedObjects.BooleanType && _dataCollector.UnitClass == UNIT_CLASS.NONE)
                {
                    // For a unitless value, only a NumVal of exactly 1 maps to true.
                    value = (value as ValueHolder).NumVal == 1;
                }
                //// This is a special case because a color does not contain a strVal
                else if (_uvProcessors[0].SourceType == _FlexColorType && _dataCollector.UnitClass == UNIT_CLASS.COLOR)
                {
                    value = ValueHolder.ToColor((value as ValueHolder).NumVal);
                }
                else if (_uvProcessors[0].SourceType != _ValueHolderType)
                {
                    // A ValueHolder that cannot be adapted to the first processor's input fails
                    // the whole evaluation.
                    return null;
                }
            }

            //// Apply all processors.
            foreach (UvProcessor processor in _uvProcessors)
            {
                try
                {
                    // Each processor consumes the previous output. A null at any step, or any
                    // exception, yields null for the whole formula.
                    value = processor.Process(value);
                    if (value == null)
                    {
                        return null;
                    }
                }
                catch (UvProcessorProcessFailedException)
                {
                    return null;
                }
                catch (Exception) //// Something "happened"
                {
                    return null;
                }
            }

            return value;
        }

        public bool AddUvProcessorFromApi(UvProcessor processor)
        {
            // No type check is made against the chain, so the caller is responsible for
            // compatibility, which Initialize enforces only on load.
            _uvProcessors.Add(processor);
            return true;
        }

        /// <summary>
        /// Adds a UVP processor to this Uvp at the end of the list.
        /// </summary>
        /// <param name="UvProcessor">UVP processor to be added.</param>
        /// <returns>True if the UVP processor was successfully added, false otherwise.</returns>
        public bool AddUvProcessor(UvProcessor UvProcessor)
        {
            if (UvProcessor == null)
            {
                return false;
            }

            System.Type Type = null;
            if (_uvProcessors.Count == 0)
            {
                // The new processor must accept exactly what the chain currently outputs. Subtypes
                // are not accepted here.
                Type = _dataCollector.ReturnType;
            }
            else
            {
                Type = _uvProcessors[_uvProcessors.Count - 1].ReturnType;
            }

            if (Type == UvProcessor.SourceType)
            {
                _uvProcessors.Add(UvProcessor);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a UVP processor to this Uvp at the end of the list.
        /// </summary>
        /// <param name="UvProcessorInfo">UVP processor information objet containing the UVP processor to be added.</param>
        /// <returns>True if the UVP processor was successfully added, false otherwise.</returns>
        public bool AddUvProcessor(UvProcessorInfo UvProcessorInfo)
        {
            if (UvProcessorInfo == null)
            {
                return false;
            }

            UvProcessor uvp = UvProcessor.CreateNew(UvProcessorInfo);
            if (uvp == null)
            {
                return false;
            }

            return AddUvProcessor(uvp);
        }

        public bool AddOrInsertAndCutUvProcessor(UvProcessorInfo UvProcessorInfo, int Index)
        {
            if (UvProcessorInfo == null || Index < 0 || Index > _uvProcessors.Count)
            {
                return false;
            }
            // If the same processor kind already sits at Index, it is kept as is and only the
            // steps after it are cut.
            if (Index >= _uvProcessors.Count || !UvProcessorInfoEqualityComparer.Instance.Equals(_uvProcessors[Index].GetProcessorInfo(), UvProcessorInfo))
            {
                UvProcessor uvp = UvProcessor.CreateNew(UvProcessorInfo);
                if (uvp == null)
                {
                    return false;
                }
                if (Index < _uvProcessors.Count)
                {
                    InsertUvProcessor(uvp, Index);
                    _uvProcessors.Insert(Index, uvp);
                    _uvProcessors.RemoveRange(Index + 1, _uvProcessors.Count - Index - 1);
                }
                else
                {
                    // Index equals Count here, so this appends.
                    _uvProcessors.Add(uvp);
                    //// Always ensure the processor has the same unit class as the source uvp
                    //// This prevents the processor property from inheriting a unit class that is
                    //// not compatible with the source uvp, causing any property without unit
                    //// class specification to crash.
                    if ( uvp.SourceType == typeof(ValueHolder) )
                    {
                        // The unit class is set only when the processor exposes exactly one
                        // UNIT_CLASS property, so an ambiguous property is left alone.
                        PropertyInfo[] uvpProp = ReflectionUtilities.GetProperty(uvp.GetType(), typeof(UNIT_CLASS));
                        if ( uvpProp.Length == 1 )
                        {
                            ReflectionUtilities.SetProperty(uvp, uvpProp[0], _dataCollector.UnitClass);
                        }
                    }
                }
            }
            // Everything after Index is dropped, because later steps may no longer match the new
            // step's output.
            if (Index < _uvProcessors.Count - 1)
            {
                _uvProcessors.RemoveRange(Index + 1, _uvProcessors.Count - Index - 1);
            }
            return true;
        }

        /// <summary>
        /// Change the source of this Uvp
        /// object.
        /// </summary>
        /// <param name="NewSource">The class stream item to become the new source</param>
        /// <returns>True if the new source was sucessfully assigned, otherwise false.</returns>
        public bool ResetSource(UvpClassInfo NewSource)
        {
            if (NewSource == null)
            {
                return false;
            }

            // A new source invalidates every processor, since the first processor's input type
            // depends on the source.
            _dataCollector = new DataCollector(NewSource);
            ClearUvProcessors();
            return true;
        }

        /// <summary>
        /// Clears all of the processors in the list.
        /// </summary>
        public void ClearUvProcessors()
        {
            _uvProcessors.Clear();
        }

        /// <summary>
        /// Removes all processors from index
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public bool RemoveUvProcessors(int Index)
        {
            if (Index < 0)
            {
                return false;
            }

            if (Index >= _uvProcessors.Count)
            {
                // An index past the end counts as success, since there is nothing to remove.
                return true;
            }

            _uvProcessors.RemoveRange(Index, _uvProcessors.Count - Index);
            return true;
        }

        /// <summary>
        /// String representation of the UVP in a debugging format.
        /// </summary>
        /// <returns>String representation of the UVP in a debugging format.</returns>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder("Uvp:");

                sb.Append(_dataCollector.ToString()).Append(":");

                foreach (UvProcessor processor in _uvProcessors)
                {
                    sb.Append(processor.ToString()).Append(":");
                }

                // Drops the trailing ":". The try/catch covers a null collector.
                sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
            catch (Exception )
            {
                return "Uvp";
            }
        }

        public string CorrectUvpFormula()
        {
            // Try to correct formula
            if (_uvProcessors.Count > 0)
            {
                // Repair is attempted only when the first processor cannot accept the collector
                // output. At most one adapter is inserted, the first candidate that bridges both
                // types.
                if (!UvpUtilities.AreTypesCompatible(_dataCollector.ReturnType, _uvProcessors[0].SourceType, _dataCollector.UnitClass))
                {

                    foreach (UvProcessorInfo uvp in UvProcessor.GetUvProcessors(_dataCollector.ReturnType))
                    {
                        if (UvpUtilities.AreTypesCompatible(_dataCollector.ReturnType, uvp.SourceType, _dataCollector.UnitClass)
                            && UvpUtilities.AreTypesCompatible(uvp.ReturnType, _uvProcessors[0].SourceType, _dataCollector.UnitClass))
                        {
                            UvProcessor corrProcessor = UvProcessor.CreateNew(uvp);
                            if (corrProcessor != null && corrProcessor.IsValid)
                            {
                                _uvProcessors.Insert(0, corrProcessor);
                                break;
                            }
                        }
                    }
                }
            }
            else if (_dataCollector.ReturnType != typeof(string))
            {
                foreach (UvProcessorInfo uvp in UvProcessor.GetUvProcessors(_dataCollector.ReturnType))
                {
                    if (UvpUtilities.AreTypesCompatible(_dataCollector.ReturnType, uvp.SourceType, _dataCollector.UnitClass)
                        && UvpUtilities.AreTypesCompatible(uvp.ReturnType, typeof(string), _dataCollector.UnitClass))
                    {
                        UvProcessor corrProcessor = UvProcessor.CreateNew(uvp);
                        if (corrProcessor != null && corrProcessor.IsValid)
                        {
                            _uvProcessors.Add(corrProcessor);
                            break;
                        }
                    }
                }
            }

            // The repaired formula is returned as a string. If any step cannot serialize, the
            // result is empty.
            return Serialize();
        }

        public Uvp Clone()
        {
            // Cloning goes through a string round trip, so an unserializable or strictly invalid
            // Uvp clones to null.
            string serialized = this.Serialize();

            if (!string.IsNullOrEmpty(serialized))
            {
                return Uvp.Deserialize(serialized, false);
            }

            return null;
        }
        #endregion Methods

        #region Helper methods
        /// <summary>
        /// Inserts a UVP processor into this Uvp at the specified index.
        /// </summary>
        /// <param name="UvProcessor">UVP processor to be added.</param>
        /// <param name="Index">Index at the UVP processor sholud be inserted. Must pe positive and at most count of UVP processors in this Uvp.</param>
        /// <returns>True if the UVP processor was successfully inserted, false otherwise.</returns>
        protected bool InsertUvProcessor(UvProcessor UvProcessor, int Index)
        {
            // With an empty list, any Index of 0 or more passes this check.
            if (UvProcessor == null || Index < 0 || ((_uvProcessors.Count > 0) && (Index >= _uvProcessors.Count)))
            {
                return false;
            }

            //// Inserting UVP processor at the beginning of the UVP proceseses list.
            if (Index == 0)
            {
                if (_dataCollector.ReturnType == UvProcessor.SourceType)
                {
                    // Inserting at 0 discards all existing processors first, after checking that
                    // the new one accepts the collector output.
                    _uvProcessors.Clear();
                }
                else
                {
                    return false;
                }
            }

            //// Inserting UVP processor at a medium index.
            if (Index < _uvProcessors.Count - 1 && _uvProcessors[Index + 1].SourceType != UvProcessor.ReturnType)
            {
                return false;
            }

            //// Inserting UVP processor at medium or the end of the UVP proceeses.
            if (Index > 0 && _uvProcessors[Index - 1].ReturnType != UvProcessor.SourceType)
            {
                return false;
            }

            _uvProcessors.Insert(Index, UvProcessor);

            return true;
        }

        /// <summary>
        /// Initializes the current object from a given serialization string.
        /// </summary>
        /// <param name="SerializationString">Serialization string.</param>
        /// <returns>True if the operation completed successfully, false otherwise.</returns>
        private bool Initialize(string SerializationString)
        {
            //// If not initializing, there's something wrong!
            if (string.IsNullOrEmpty(SerializationString))
            {
                return false;
            }

            //// Cut the string into chunks.
            string[] chunks = UvpUtilities.ParseUvpSerializationString(SerializationString);
            if (chunks == null)
            {
                return false;
            }
            // A collector that was already populated is replaced, so re-initializing never adds to
            // old properties.
            if (_dataCollector == null || _dataCollector.Length > 0)
            {
                _dataCollector = new DataCollector();
            }

            //// Initialize DataCollector.
            if (!_dataCollector.Initialize(chunks[0]))
            {
                return false;
            }

            _uvProcessors.Clear();

            //// Initialize UvProcessors.
            for (int i = 1, processorsCount = chunks.Length; i < processorsCount; i++)
            {
                UvProcessor uvp = UvProcessor.Deserialize(chunks[i]);

                if (uvp != null)
                {
                    _uvProcessors.Add(uvp);
                }
                else
                {
                    // One unreadable processor discards the whole chain.
                    _uvProcessors.Clear();
                    return false;
                }
            }

            // Validate the UVP
            if (_uvProcessors.Count > 0)
            {
                // The first link uses a unit-aware compatibility check. Later links only need the
                // output to be the same type as, or a descendant of, the next input.
                if (!UvpUtilities.AreTypesCompatible(_dataCollector.ReturnType, _uvProcessors[0].SourceType, _dataCollector.UnitClass))
                {
                    return false;
                }

                for (int i = 1, processorsCount = _uvProcessors.Count; i < processorsCount; i++)
                {
                    if (!ReflectionUtilities.IsTypeOrDescendant(_uvProcessors[i-1].ReturnType, _uvProcessors[i].SourceType))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion Helper methods
    }
}
