/*
 * Write-only property list for a piping definition that extends PotentialDefinitionPropertyList
 * with thirteen properties: five ARTICLE_ values, seven CONNECTION_ values and
 * PIPELINE_CHANGE_SOURCE_TARGET. Every property has a plain setter and an indexed set_ method
 * marked SpecialName. Both forward to setProp with the matching AnyPropertyId, and the indexed
 * form also passes its index. This class has no getters and no validation, so whatever
 * PropertyValue is given reaches setProp as is. Only CONNECTION_PLAOBJECT is marked obsolete and
 * hidden from editors.
 */
namespace Quadato.DorvaLix.DataModel {
    public class PipingDefinitionPropertyList : PotentialDefinitionPropertyList {
        public PipingDefinitionPropertyList(StorableObject obj) : base(obj)
        {
        }

        public PipingDefinitionPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Chaining in finally keeps the PotentialDefinitionPropertyList cleanup running, with
            // the same flag, even if the local release step throws.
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
        /// Indexed setter: index and pv go to setProp with the ARTICLE_MATERIAL id, and the
        /// property below does the same write without an index.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_ARTICLE_MATERIAL(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.ARTICLE_MATERIAL, index, pv);
        }
        /// <summary>
        /// The plain setter passes value to setProp without an index.
        /// </summary>
        public PropertyValue ARTICLE_MATERIAL {
            set {
                this.setProp(AnyPropertyId.ARTICLE_MATERIAL, value);
            }
        }
        /// <summary>
        /// Same pattern for ARTICLE_PIPECLASS: the index and the value pass unchanged to setProp.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_ARTICLE_PIPECLASS(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, index, pv);
        }
        public PropertyValue ARTICLE_PIPECLASS {
            set {
                this.setProp(AnyPropertyId.ARTICLE_PIPECLASS, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_ARTICLE_WIDTHRATING(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, index, pv);
        }
        public PropertyValue ARTICLE_WIDTHRATING {
            set {
                this.setProp(AnyPropertyId.ARTICLE_WIDTHRATING, value);
            }
        }
        /// <summary>
        /// ARTICLE_PRESSURELEVEL is separate from CONNECTION_PRESSURE below, and each one writes
        /// its own id.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_ARTICLE_PRESSURELEVEL(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, index, pv);
        }
        public PropertyValue ARTICLE_PRESSURELEVEL {
            set {
                this.setProp(AnyPropertyId.ARTICLE_PRESSURELEVEL, value);
            }
        }
        /// <summary>
        /// ARTICLE_NORM is the last of the ARTICLE_ properties.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_ARTICLE_NORM(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.ARTICLE_NORM, index, pv);
        }
        public PropertyValue ARTICLE_NORM {
            set {
                this.setProp(AnyPropertyId.ARTICLE_NORM, value);
            }
        }
        /// <summary>
        /// The CONNECTION_ group starts here. Like the ARTICLE_ properties above, none of them has
        /// a summary except CONNECTION_PLAOBJECT.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_MEDIUM(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_MEDIUM, index, pv);
        }
        /// <summary>
        /// Write-only: the setter forwards value with no index.
        /// </summary>
        public PropertyValue CONNECTION_MEDIUM {
            set {
                this.setProp(AnyPropertyId.CONNECTION_MEDIUM, value);
            }
        }
        /// <summary>
        /// CONNECTION_STATE uses its own id, and this class enforces no relation to the other
        /// connection values.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_STATE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_STATE, index, pv);
        }
        public PropertyValue CONNECTION_STATE {
            set {
                this.setProp(AnyPropertyId.CONNECTION_STATE, value);
            }
        }
        /// <summary>
        /// Pressure, temperature and flow each map to their own CONNECTION_ id, and the value's
        /// unit or type is not checked here.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_PRESSURE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_PRESSURE, index, pv);
        }
        public PropertyValue CONNECTION_PRESSURE {
            set {
                this.setProp(AnyPropertyId.CONNECTION_PRESSURE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_TEMPERATURE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_TEMPERATURE, index, pv);
        }
        public PropertyValue CONNECTION_TEMPERATURE {
            set {
                this.setProp(AnyPropertyId.CONNECTION_TEMPERATURE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_FLOW(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_FLOW, index, pv);
        }
        public PropertyValue CONNECTION_FLOW {
            set {
                this.setProp(AnyPropertyId.CONNECTION_FLOW, value);
            }
        }
        /// <summary>
        /// The indexed setter of CONNECTION_PLAOBJECT is not marked obsolete, unlike its property,
        /// so it can be called without a warning.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_PLAOBJECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_PLAOBJECT, index, pv);
        }
        /// <summary>
        /// Connection Point Piping: PCF Pipeline Reference
        ///        Alphanumeric attribute, function 2D / symbol 
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue CONNECTION_PLAOBJECT {
            // Using this setter raises an obsolete warning, and editors hide the property, per the
            // attributes above.
            set {
                this.setProp(AnyPropertyId.CONNECTION_PLAOBJECT, value);
            }
        }
        /// <summary>
        /// CONNECTION_PIPENAME follows the same two-setter pattern.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_CONNECTION_PIPENAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.CONNECTION_PIPENAME, index, pv);
        }
        public PropertyValue CONNECTION_PIPENAME {
            set {
                this.setProp(AnyPropertyId.CONNECTION_PIPENAME, value);
            }
        }
        /// <summary>
        /// PIPELINE_CHANGE_SOURCE_TARGET is the only PIPELINE_ id here, and its indexed and plain
        /// setters mirror the others.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_PIPELINE_CHANGE_SOURCE_TARGET(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.PIPELINE_CHANGE_SOURCE_TARGET, index, pv);
        }
        public PropertyValue PIPELINE_CHANGE_SOURCE_TARGET {
            set {
                this.setProp(AnyPropertyId.PIPELINE_CHANGE_SOURCE_TARGET, value);
            }
        }
    }
}
