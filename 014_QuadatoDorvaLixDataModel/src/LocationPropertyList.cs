namespace Quadato.DorvaLix.DataModel {
    /// <summary>
    /// Property list for locations (WBS elements), built on StorableObjectPropertyList.
    /// </summary>
    public class LocationPropertyList : StorableObjectPropertyList {
        public LocationPropertyList(StorableObject obj) : base(obj)
        {
        }

        public LocationPropertyList()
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
        public void set_LOCATION_NAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_NAME, index, pv);
        }
        /// <summary>
        /// Object location name 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_NAME"/>.
        /// </summary>
        public PropertyValue LOCATION_NAME {
            set {
                this.setProp(AnyPropertyId.LOCATION_NAME, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_FULLNAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_FULLNAME, index, pv);
        }
        /// <summary>
        /// Object's full location designation 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_FULLNAME"/>.
        /// </summary>
        public PropertyValue LOCATION_FULLNAME {
            set {
                this.setProp(AnyPropertyId.LOCATION_FULLNAME, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_DESCRIPTION, index, pv);
        }
        /// <summary>
        /// Location description
        ///        Alphanumeric attribute, function 
        /// </summary>
        public PropertyValue LOCATION_DESCRIPTION {
            set {
                this.setProp(AnyPropertyId.LOCATION_DESCRIPTION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_FULLNAME_WITHPREFIX(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_FULLNAME_WITHPREFIX, index, pv);
        }
        /// <summary>
        /// Full plant location designation for the specific object including the plant prefix if the object is a part of a plant structure. 
        ///        <label text="->"/>There are two cases:
        ///        <br/>
        ///        <label text="->"/>Object's location is the same WBS element than the location of the object's superior WBS element. Then this value is the same than the value of <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_FULLNAME"/>.
        ///        <br/>
        ///        <label text="->"/>Object's location is different than the location of the object's superior WBS element. Then this value is the complete plant location path to the object.
        ///        For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_FULLNAME_WITHPREFIX"/>.
        /// </summary>
        public PropertyValue LOCATION_FULLNAME_WITHPREFIX {
            set {
                this.setProp(AnyPropertyId.LOCATION_FULLNAME_WITHPREFIX, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_TYPENAME(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_TYPENAME, index, pv);
        }
        /// <summary>
        /// Name of a location type including category (for example, ">KKS<DK", where ">>" is a separator).
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_TYPENAME"/>.
        /// </summary>
        public PropertyValue LOCATION_TYPENAME {
            set {
                this.setProp(AnyPropertyId.LOCATION_TYPENAME, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_USE(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_USE, index, pv);
        }
        /// <summary>
        /// Status of the object use.
        ///        Globally set values are:
        ///        <br/>
        ///        0 -> Not used (default value) 
        ///        <br/>
        ///        1 -> Used. 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_USE"/>.
        /// </summary>
        public PropertyValue LOCATION_USE {
            set {
                this.setProp(AnyPropertyId.LOCATION_USE, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_TYPENAME_NR(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_TYPENAME_NR, index, pv);
        }
        /// <summary>
        /// Name of a location type excluding category (for example, "KKS").
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_TYPENAME_NR"/>.
        /// </summary>
        public PropertyValue LOCATION_TYPENAME_NR {
            set {
                this.setProp(AnyPropertyId.LOCATION_TYPENAME_NR, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_DESCRIPTION_2(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_2, index, pv);
        }
        /// <summary>
        /// Secondary object location description 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_DESCRIPTION_2"/>.
        /// </summary>
        public PropertyValue LOCATION_DESCRIPTION_2 {
            set {
                this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_2, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_DESCRIPTION_3(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_3, index, pv);
        }
        /// <summary>
        /// Default value is "External Description Change"
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_DESCRIPTION_3"/>.
        /// </summary>
        public PropertyValue LOCATION_DESCRIPTION_3 {
            set {
                this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_3, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_DESCRIPTION_SUPPLEMENTARYFIELD(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_SUPPLEMENTARYFIELD, index, pv);
        }
        /// <summary>
        /// Object's location supplementary field description 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_DESCRIPTION_SUPPLEMENTARYFIELD"/>.
        /// </summary>
        public PropertyValue LOCATION_DESCRIPTION_SUPPLEMENTARYFIELD {
            set {
                this.setProp(AnyPropertyId.LOCATION_DESCRIPTION_SUPPLEMENTARYFIELD, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_NAMEPART(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_NAMEPART, index, pv);
        }
        /// <summary>
        /// Location name appended to the name of the superior object location (<see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_UPPERLOCATION"/>, LOCATION_UPPER_LOCATION) along with the appropriate delimiters for the currently selected location code.
        ///        For more information refer to "Technical Background - LOCATION_NAMEPART".
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_NAMEPART"/>.
        /// </summary>
        public PropertyValue LOCATION_NAMEPART {
            set {
                this.setProp(AnyPropertyId.LOCATION_NAMEPART, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_UPPERLOCATION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_UPPERLOCATION, index, pv);
        }
        /// <summary>
        /// The upper location of this object.
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_UPPERLOCATION"/>.
        /// </summary>
        public PropertyValue LOCATION_UPPERLOCATION {
            set {
                this.setProp(AnyPropertyId.LOCATION_UPPERLOCATION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_LOCATION_UPPERLOCATION_DESCRIPTION(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.LOCATION_UPPERLOCATION_DESCRIPTION, index, pv);
        }
        /// <summary>
        /// Upper location description for automatic WBS elementsconstraints with location option). 
        /// Default: this attribute has no history behavior. This attribute can contain a new history to update the upper location description automatically. This update is performed according to the settings in the superior location wbs tabpage's interesting properties list.
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.LOCATION_UPPERLOCATION_DESCRIPTION"/>.
        /// </summary>
        public PropertyValue LOCATION_UPPERLOCATION_DESCRIPTION {
            set {
                this.setProp(AnyPropertyId.LOCATION_UPPERLOCATION_DESCRIPTION, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_WRITEPROTECTED(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.WRITEPROTECTED, index, pv);
        }
        /// <summary>
        /// Write protection status for a plant WBS element.
        ///        <label text="->"/>True: A WBS element is write-protected. You cannot change it any more manually but only via an AML User Interaction or via an AML interaction. 
        ///        <br/>
        ///        <label text="->"/>False: A WBS element is not write-protected. (default) 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.WRITEPROTECTED"/>.
        /// </summary>
        public PropertyValue WRITEPROTECTED {
            set {
                this.setProp(AnyPropertyId.WRITEPROTECTED, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_WRITEPROTECTED_AUTOMATIC(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, index, pv);
        }
        /// <summary>
        /// Automatic write protection status for the location type in the plant structure where it is applied. 
        /// For more information please refer to <see cref="F:Quadato.DorvaLix.DataModel.DataPropertyIds.WRITEPROTECTED_AUTOMATIC"/>.
        /// </summary>
        public PropertyValue WRITEPROTECTED_AUTOMATIC {
            set {
                this.setProp(AnyPropertyId.WRITEPROTECTED_AUTOMATIC, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_FUNC_AML_GUID_TRANSIENT(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.FUNC_AML_GUID_TRANSIENT, index, pv);
        }
        /// <summary>
        /// Stores the AutomationML GUID when the QUADATO XML document is in transit.
        ///        It is mainly used when creating a baseline or when sending data to another projet. 
        /// </summary>
        [global::System.Obsolete("This property is for internal use only.")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public PropertyValue FUNC_AML_GUID_TRANSIENT {
            set {
                this.setProp(AnyPropertyId.FUNC_AML_GUID_TRANSIENT, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_AUTOMATIONML_OBJECTID(int index, PropertyValue pv) {
            this.setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, index, pv);
        }
        public PropertyValue AUTOMATIONML_OBJECTID {
            set {
                this.setProp(AnyPropertyId.AUTOMATIONML_OBJECTID, value);
            }
        }
    }
}
