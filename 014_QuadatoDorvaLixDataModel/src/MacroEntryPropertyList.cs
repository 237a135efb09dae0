namespace Quadato.DorvaLix.DataModel {
    /// <summary>
    /// Property list for placed macros. Most of its properties describe the macro's origin and how
    /// it was inserted.
    /// </summary>
    public class MacroEntryPropertyList : PlacementPropertyList {
        public MacroEntryPropertyList(StorableObject obj) : base(obj)
        {
        }

        public MacroEntryPropertyList()
        {
        }

        private void ReleaseManaged() {
        }
        private void ReleaseUnmanaged() {
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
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
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_MACRO(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_MACRO, index, pv);
        }
        /// <summary>
        /// Macro ID for identifying the Macro in the Macro administration for old format .ema macro files (which are not defined by a QUADATO management unit). 
        /// </summary>
        public PropertyValue MACROBOX_MACRO {
            set {
                this.setProp(AnyPropertyId.MACROBOX_MACRO, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_MACRO_VERSION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_MACRO_VERSION, index, pv);
        }
        /// <summary>
        /// For old format .ema macros which are not defined by an QUADATO management unit: 
        /// Version of Macro entered with QUADATO's Macro administration. The version information can later be displayed from the Macro administration via the Macro (line) properties. 
        /// </summary>
        public PropertyValue MACROBOX_MACRO_VERSION {
            set {
                this.setProp(AnyPropertyId.MACROBOX_MACRO_VERSION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_MACRO_SOURCE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_MACRO_SOURCE, index, pv);
        }
        /// <summary>
        /// Company that originally defined the  .ema macro file. This property is evaluated when inserting a macro which is not defined by a QUADATO management unit, but is an .ema macro file defined by a third-party provider. 
        /// </summary>
        public PropertyValue MACROBOX_MACRO_SOURCE {
            set {
                this.setProp(AnyPropertyId.MACROBOX_MACRO_SOURCE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_MACRO_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_MACRO_DESCRIPTION, index, pv);
        }
        /// <summary>
        /// For old format .ema macros which are not defined by an QUADATO management unit: Description of the Macro. 
        /// </summary>
        public PropertyValue MACROBOX_MACRO_DESCRIPTION {
            set {
                this.setProp(AnyPropertyId.MACROBOX_MACRO_DESCRIPTION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_SOURCEPROJECT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_SOURCEPROJECT, index, pv);
        }
        /// <summary>
        /// Path of the project from which a Macro was inserted or copied. The path is only specified if it is saved within a Macro administration variant. 
        /// </summary>
        public PropertyValue MACROBOX_SOURCEPROJECT {
            set {
                this.setProp(AnyPropertyId.MACROBOX_SOURCEPROJECT, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_INSERTED_BY(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_INSERTED_BY, index, pv);
        }
        /// <summary>
        /// Function by which the Macro was inserted = "MacroPlacement" 
        /// </summary>
        public PropertyValue MACROBOX_INSERTED_BY {
            set {
                this.setProp(AnyPropertyId.MACROBOX_INSERTED_BY, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_REPRESENTATION_TYPE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_REPRESENTATION_TYPE, index, pv);
        }
        /// <summary>
        /// Representation type of the Macro within a project (for example, Graphical for graphical Macros) 
        /// </summary>
        public PropertyValue MACROBOX_REPRESENTATION_TYPE {
            set {
                this.setProp(AnyPropertyId.MACROBOX_REPRESENTATION_TYPE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_VARIANT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_VARIANT, index, pv);
        }
        /// <summary>
        /// Macro variant 
        /// </summary>
        public PropertyValue MACROBOX_VARIANT {
            set {
                this.setProp(AnyPropertyId.MACROBOX_VARIANT, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_NAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_NAME, index, pv);
        }
        /// <summary>
        /// Macro name 
        /// </summary>
        public PropertyValue MACROBOX_NAME {
            set {
                this.setProp(AnyPropertyId.MACROBOX_NAME, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_TYPE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_TYPE, index, pv);
        }
        /// <summary>
        /// Primary type of macro that is currently being placed on a page within the project. 
        /// </summary>
        public PropertyValue MACROBOX_TYPE {
            set {
                this.setProp(AnyPropertyId.MACROBOX_TYPE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_USAGE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_USAGE, index, pv);
        }
        /// <summary>
        /// Usage of macro. 
        /// </summary>
        public PropertyValue MACROBOX_USAGE {
            set {
                this.setProp(AnyPropertyId.MACROBOX_USAGE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_USEPROTECTEDGROUP(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_USEPROTECTEDGROUP, index, pv);
        }
        /// <summary>
        /// Read protection property for the macro – read protection was not selected.
        ///        <label text="->"/>0 Read protection from macro administration was not taken over for project level
        ///        <br/>
        ///        <label text="->"/>1 Read protection from macro administration was taken over for project level
        /// </summary>
        public PropertyValue MACROBOX_USEPROTECTEDGROUP {
            set {
                this.setProp(AnyPropertyId.MACROBOX_USEPROTECTEDGROUP, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_INSERTMODE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_INSERTMODE, index, pv);
        }
        /// <summary>
        /// Insertion mode used last when inserting a macro that was defined by a QUADATO management unit. 
        /// </summary>
        public PropertyValue MACROBOX_INSERTMODE {
            set {
                this.setProp(AnyPropertyId.MACROBOX_INSERTMODE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_USECONNECTIONPOINTDESIGNATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_USECONNECTIONPOINTDESIGNATION, index, pv);
        }
        /// <summary>
        /// Either manual or automatic connection point designation of a macro. 
        ///        <label text="->"/>True: All connection point designations of the macro are used as they are defined in the macro.
        ///        <br/>
        ///        <label text="->"/>False: Connection point designations of the macro are generated based on the next free designations in the project. 
        /// </summary>
        public PropertyValue MACROBOX_USECONNECTIONPOINTDESIGNATION {
            set {
                this.setProp(AnyPropertyId.MACROBOX_USECONNECTIONPOINTDESIGNATION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_MACROBOX_DIRECTORY(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.MACROBOX_DIRECTORY, index, pv);
        }
        public PropertyValue MACROBOX_DIRECTORY {
            set {
                this.setProp(AnyPropertyId.MACROBOX_DIRECTORY, value);
            }
        }
    }
}
