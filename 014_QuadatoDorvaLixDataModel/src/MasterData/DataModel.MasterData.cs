using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    /// <summary>
    /// Container for properties of a function library definition object. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.StorableObjectPropertyList" />.
    /// </summary>
    public class FunctionDefinitionLibraryPropertyList : StorableObjectPropertyList
    {
        public FunctionDefinitionLibraryPropertyList(StorableObject obj) : base(obj)
        {
        }

        public FunctionDefinitionLibraryPropertyList()
        {
        }

        /// <summary>
        /// Left empty, so disposing with true frees nothing of this class's own and the work falls
        /// to the base class.
        /// </summary>
        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Left empty, so the finalizer path frees nothing of this class's own before the base
        /// class runs.
        /// </summary>
        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Indexed form of the setter for property identifier 3010, which writes one entry of an
        /// indexed value through setProp rather than replacing the whole value.
        /// </summary>
        [SpecialName]
        public void set_PROPUSER_LAST_USERCODE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)3010, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATIONUSER_USERCODE] - User name (code). Default value: "".
        /// </summary>
        public PropertyValue PROPUSER_LAST_USERCODE { set { this.setProp((AnyPropertyId)3010, value); } }

        [SpecialName]
        public void set_PROPUSER_LAST_USERNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)3011, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATIONUSER_USERNAME] - User name (in plain text). Default value: "".
        /// </summary>
        public PropertyValue PROPUSER_LAST_USERNAME { set { this.setProp((AnyPropertyId)3011, value); } }

        [SpecialName]
        public void set_PROPUSER_LAST_USERPHONE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)3012, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATIONUSER_USERPHONE] - Phone number of the user. Default value: "".
        /// </summary>
        public PropertyValue PROPUSER_LAST_USERPHONE { set { this.setProp((AnyPropertyId)3012, value); } }

        [SpecialName]
        public void set_PROPUSER_LAST_USEREMAIL(int index, PropertyValue pv) { this.setProp((AnyPropertyId)3013, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATIONUSER_USEREMAIL] - Email of the user. Default value: "".
        /// </summary>
        public PropertyValue PROPUSER_LAST_USEREMAIL { set { this.setProp((AnyPropertyId)3013, value); } }

        /// <summary>
        /// Identifiers from 15500 to 15505 belong to this function library, while 3010 to 3013 hold
        /// the user who last modified it.
        /// </summary>
        [SpecialName]
        public void set_FCTDEFLIB_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)15500, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/NAME] - Name of the function library. Default value: "".
        /// </summary>
        public PropertyValue FCTDEFLIB_NAME { set { this.setProp((AnyPropertyId)15500, value); } }

        [SpecialName]
        public void set_FCTDEFLIB_LASTMODIFICATIONDATE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)15501, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATIONDATE] - Last modification date. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue FCTDEFLIB_LASTMODIFICATIONDATE { set { this.setProp((AnyPropertyId)15501, value); } }

        [SpecialName]
        public void set_FCTDEFLIB_VERSION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)15502, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/VERSION] - Version of the function library. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue FCTDEFLIB_VERSION { set { this.setProp((AnyPropertyId)15502, value); } }

        [SpecialName]
        public void set_FCTDEFLIB_CREATOR(int index, PropertyValue pv) { this.setProp((AnyPropertyId)15503, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/CREATOR] - Creator of the function library. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue FCTDEFLIB_CREATOR { set { this.setProp((AnyPropertyId)15503, value); } }

        [SpecialName]
        public void set_FCTDEFLIB_CREATIONDATE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)15504, index, pv); }

        /// <summary>
        /// [FCTDEFLIB/CREATIONDATE] - Creation date. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue FCTDEFLIB_CREATIONDATE { set { this.setProp((AnyPropertyId)15504, value); } }

        /// <summary>
        /// Indexed value of [FCTDEFLIB/LASTMODIFICATOR].
        /// </summary>
        public PropertyValue this[int index] { set { this.setProp((AnyPropertyId)15505, index, value); } }

        /// <summary>
        /// [FCTDEFLIB/LASTMODIFICATOR] - Last modificator. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue FCTDEFLIB_LASTMODIFICATOR { set { this.setProp((AnyPropertyId)15505, value); } }

        /// <summary>
        /// Dispose method
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // True means an explicit Dispose call; false means the finalizer path, where only
            // unmanaged release runs.
            if (disposing)
            {
                // The try and finally make the base class release its resources even if
                // ReleaseManaged throws.
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // The base call comes last so this class's own release runs before the base
                    // resources go away.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Runs on the finalizer path, so only unmanaged state may be touched here.
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    // Passing false keeps the base class on the finalizer path as well, so it
                    // skips managed cleanup.
                    base.Dispose(false);
                }
            }
        }
    }
}
