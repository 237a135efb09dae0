/*
 * Wraps a string between a configurable prefix and suffix. Process(object) handles only strings
 * and returns null for anything else. The Prefix and Suffix setters store null as an empty string
 * and raise the processor-changed event with the current validity. The processor counts as valid
 * only when at least one of the two affixes is non-empty.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    [UvpUvProcessor(
        "StringToStringUvProc", 
        "StringToStringUvProcName",
        "StringToStringUvProcDescr",
        "Project",
        typeof(System.String),
        typeof(System.String)
    )]
    public class UvStringToStringProcessor : UvProcessor
    {
        /// <summary>
        /// Both affixes start empty and are never null, because the constructor and both setters
        /// substitute String.Empty.
        /// </summary>
        protected String _prefix;
        protected String _suffix;

        public UvStringToStringProcessor()
        {
            _prefix = String.Empty;
            _suffix = String.Empty;
        }

        public String Process(String Value)
        {
            // With prefix "<", value "ab" and suffix ">", the result is "<ab>". A null value is
            // formatted as empty, giving "<>".
            return String.Format("{0}{1}{2}", _prefix, Value, _suffix);
        }
        
        public override object Process(object Value)
        {
            // A null or non-string input falls through to null, so this overload never formats it.
            if (Value is String)
            {
                return Process(Value as String);
            }
            return null;
        }
        
        public override UvProcessor Clone()
        {
            var clone = new UvStringToStringProcessor();
            // The copy gets the same affixes but none of this instance's event subscribers.
            clone._prefix = _prefix;
            clone._suffix = _suffix;
            return clone;
        }
        
        public override UvProcessorControl GetControl()
        {
            StringToStringControl c = new StringToStringControl(this);
            c.Initialize(this);
            return c;
        }
        
        #region Properties
        [UvProcessorSerialization]
        public String Prefix
        {
            get { return _prefix; }
            set
            {
                _prefix = value ?? String.Empty;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            }
        }
        
        [UvProcessorSerialization]
        public String Suffix
        {
            get { return _suffix; }
            set
            {
                _suffix = value ?? String.Empty;
                OnUvProcessorChanged(new UvProcessorChangedEventArgs(IsValid));
            }
        }
        
        public override bool IsValid
        {
            get
            {
                // With both affixes empty the processor would return its input unchanged, so it
                // reports invalid.
                return (!String.IsNullOrEmpty(_prefix) || !String.IsNullOrEmpty(_suffix));
            }
        }
        #endregion
    }
}
