/*
 * Write-only property list for an option fragment, built on OptionBasePropertyList. It exposes
 * seven properties that cover the option group, option and fragment names, their descriptions and
 * the active flag. Each property pairs a plain setter with an indexed set_ method marked
 * SpecialName. Both forward to setProp with the matching AnyPropertyId, and the indexed one adds
 * its index. No getters are defined, so values can be written but not read through this list.
 */
namespace Quadato.DorvaLix.DataModel {
    public class OptionFragmentPropertyList : OptionBasePropertyList {
        public OptionFragmentPropertyList(StorableObject obj) : base(obj)
        {
        }

        public OptionFragmentPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The finally blocks ensure base.Dispose runs with the matching flag even if
            // ReleaseManaged or ReleaseUnmanaged throws.
            if (disposing) {
                try {
                    this.ReleaseManaged();
                } finally {
                    base.Dispose(true);
                }
            } else {
                try {
                    this.ReleaseUnmanaged();
                } finally {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// Indexed setters like this one pass the index and the value to setProp together with the
        /// property id; the plain property setter calls the overload without an index.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTIONGROUP_NAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTIONGROUP_NAME, index, pv);
        }
        /// <summary>
        /// OptionGroup name
        ///        Alphanumeric attribute, function 
        /// </summary>
        public PropertyValue OPTIONGROUP_NAME {
            set {
                this.setProp(AnyPropertyId.OPTIONGROUP_NAME, value);
            }
        }
        /// <summary>
        /// Same forwarding as OPTIONGROUP_NAME, keyed by OPTION_NAME.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTION_NAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTION_NAME, index, pv);
        }
        /// <summary>
        /// Option name
        ///        Alphanumeric attribute, function 
        /// </summary>
        public PropertyValue OPTION_NAME {
            set {
                this.setProp(AnyPropertyId.OPTION_NAME, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTIONFRAGMENT_NAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTIONFRAGMENT_NAME, index, pv);
        }
        /// <summary>
        /// OptionFragment name
        ///        Alphanumeric attribute, function 
        /// </summary>
        public PropertyValue OPTIONFRAGMENT_NAME {
            set {
                this.setProp(AnyPropertyId.OPTIONFRAGMENT_NAME, value);
            }
        }
        /// <summary>
        /// OPTION_ISACTIVE is the only logical property here; the others are alphanumeric names or
        /// descriptions, per their summaries.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTION_ISACTIVE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTION_ISACTIVE, index, pv);
        }
        /// <summary>
        /// Option (OptionFragment) is activated when True.
        ///        Logical attribute, function 
        /// </summary>
        public PropertyValue OPTION_ISACTIVE {
            // The value reaches setProp as given, with no conversion to a logical value in this
            // class.
            set {
                this.setProp(AnyPropertyId.OPTION_ISACTIVE, value);
            }
        }
        /// <summary>
        /// The group and fragment descriptions are documented as symbol attributes, unlike the
        /// names above, which are function attributes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTIONGROUP_DESCR(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTIONGROUP_DESCR, index, pv);
        }
        /// <summary>
        /// OptionGroup description
        ///        Alphanumeric attribute, symbol 
        /// </summary>
        public PropertyValue OPTIONGROUP_DESCR {
            set {
                this.setProp(AnyPropertyId.OPTIONGROUP_DESCR, value);
            }
        }
        /// <summary>
        /// Fragment-level counterpart of OPTIONGROUP_DESCR.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTIONFRAGMENT_DESCR(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTIONFRAGMENT_DESCR, index, pv);
        }
        /// <summary>
        /// OptionFragment description
        ///        Alphanumeric attribute, symbol 
        /// </summary>
        public PropertyValue OPTIONFRAGMENT_DESCR {
            set {
                this.setProp(AnyPropertyId.OPTIONFRAGMENT_DESCR, value);
            }
        }
        /// <summary>
        /// Last of the seven pairs, with the same forwarding as the others and OPTION_DESCR as the
        /// id.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_OPTION_DESCR(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.OPTION_DESCR, index, pv);
        }
        public PropertyValue OPTION_DESCR {
            set {
                this.setProp(AnyPropertyId.OPTION_DESCR, value);
            }
        }
    }
}
