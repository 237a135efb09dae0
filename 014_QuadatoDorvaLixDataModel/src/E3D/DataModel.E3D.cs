using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
    /// <summary>
    /// Container for properties of an installation space instance. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.E3D.Function3DPropertyList" />.
    /// </summary>
    public class InstallationSpacePropertyList : Function3DPropertyList
    {
        public InstallationSpacePropertyList(StorableObject obj) : base(obj)
        {
        }

        public InstallationSpacePropertyList()
        {
        }

        /// <summary>
        /// Left empty, so disposing with true frees nothing of this class's own and the work falls
        /// to Function3DPropertyList.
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
        /// Identifiers from 10190 to 10193 hold the revision log user; each property pairs an
        /// indexed setter with a plain setter on the same identifier.
        /// </summary>
        [SpecialName]
        public void set_PROJ_REVISION_LOG_USERCODE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)10190, index, pv); }

        /// <summary>
        /// [PROJ_REVISION_LOG/USER_USERCODE] - User name (code). Default value: "".
        /// </summary>
        public PropertyValue PROJ_REVISION_LOG_USERCODE { set { this.setProp((AnyPropertyId)10190, value); } }

        [SpecialName]
        public void set_PROJ_REVISION_LOG_USERNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)10191, index, pv); }

        /// <summary>
        /// [PROJ_REVISION_LOG/USER_USERNAME] - User name (in plain text). Default value: "".
        /// </summary>
        public PropertyValue PROJ_REVISION_LOG_USERNAME { set { this.setProp((AnyPropertyId)10191, value); } }

        [SpecialName]
        public void set_PROJ_REVISION_LOG_USERPHONE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)10192, index, pv); }

        /// <summary>
        /// [PROJ_REVISION_LOG/USER_USERPHONE] - Phone number of the user. Default value: "".
        /// </summary>
        public PropertyValue PROJ_REVISION_LOG_USERPHONE { set { this.setProp((AnyPropertyId)10192, value); } }

        [SpecialName]
        public void set_PROJ_REVISION_LOG_USEREMAIL(int index, PropertyValue pv) { this.setProp((AnyPropertyId)10193, index, pv); }

        /// <summary>
        /// [PROJ_REVISION_LOG/USER_USEREMAIL] - Email of the user. Default value: "".
        /// </summary>
        public PropertyValue PROJ_REVISION_LOG_USEREMAIL { set { this.setProp((AnyPropertyId)10193, value); } }

        /// <summary>
        /// The identifiers are not contiguous (11008, 11014, 11018 and so on), so each one must be
        /// checked against its own documentation line.
        /// </summary>
        [SpecialName]
        public void set_PAGE_MACRO_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11008, index, pv); }

        /// <summary>
        /// [PAGE_MACRO_NAME] - Name of the page derivative. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue PAGE_MACRO_NAME { set { this.setProp((AnyPropertyId)11008, value); } }

        [SpecialName]
        public void set_PAGE_MACRO_DESCRIPTION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11014, index, pv); }

        /// <summary>
        /// [PAGE_MACRO_DESCRIPTION] - Description of the page derivative. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue PAGE_MACRO_DESCRIPTION { set { this.setProp((AnyPropertyId)11014, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_MACRO_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11018, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE_MACRO/NAME] - Name of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_MACRO_NAME { set { this.setProp((AnyPropertyId)11018, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_MACRO_DESCRIPTION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11019, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE_MACRO/DESCRIPTION] - Description of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_MACRO_DESCRIPTION { set { this.setProp((AnyPropertyId)11019, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_MACRO_VERSION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11025, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE_MACRO/VERSION] - Version of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_MACRO_VERSION { set { this.setProp((AnyPropertyId)11025, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_MACROSOURCEREF(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11026, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE_MACRO/SOURCEREF] - Reference to the source of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_MACROSOURCEREF { set { this.setProp((AnyPropertyId)11026, value); } }

        /// <summary>
        /// Identifiers from 11070 to 11088 form the page revision log, with gaps at 11076 and from
        /// 11080 to 11086.
        /// </summary>
        [SpecialName]
        public void set_PAGE_REVISION_LOG_USER(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11070, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_USER] - User who edited the installation space. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_USER { set { this.setProp((AnyPropertyId)11070, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11071, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_NAME] - Name of the log entry. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_NAME { set { this.setProp((AnyPropertyId)11071, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_DESCRIPTION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11072, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_DESCRIPTION] - Description of changes. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_DESCRIPTION { set { this.setProp((AnyPropertyId)11072, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_CHANGE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11073, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_CHANGE] - Change of the status. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_CHANGE { set { this.setProp((AnyPropertyId)11073, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_DATE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11074, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_DATE] - Log date. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_DATE { set { this.setProp((AnyPropertyId)11074, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_PROJ_REV(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11075, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/PROJ_REV] - Revision number of the project. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_PROJ_REV { set { this.setProp((AnyPropertyId)11075, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_PROJ_REVNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11077, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/PROJ_REVNAME] - Name of the revision number. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_PROJ_REVNAME { set { this.setProp((AnyPropertyId)11077, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_TIME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11078, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_TIME] - Log time. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_TIME { set { this.setProp((AnyPropertyId)11078, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_EDITINGAREA(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11079, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_EDITINGAREA] - Editing area. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_EDITINGAREA { set { this.setProp((AnyPropertyId)11079, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_APPROVEDBY(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11087, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_APPROVEDBY] - Designer of the approved revision. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_APPROVEDBY { set { this.setProp((AnyPropertyId)11087, value); } }

        [SpecialName]
        public void set_PAGE_REVISION_LOG_APPROVEDDATE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)11088, index, pv); }

        /// <summary>
        /// [PAGE_REVISION_LOG/REVISION_LOG_APPROVEDDATE] - Approval date. Default value: "".
        /// </summary>
        public PropertyValue PAGE_REVISION_LOG_APPROVEDDATE { set { this.setProp((AnyPropertyId)11088, value); } }

        /// <summary>
        /// Identifiers from 36450 to 36457 are the installation space's own properties; 36019
        /// stands on its own.
        /// </summary>
        [SpecialName]
        public void set_INSTALLATIONSPACE_MACRO_VARIANT(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36019, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE_MACRO/VARIANT] - Variant of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_MACRO_VARIANT { set { this.setProp((AnyPropertyId)36019, value); } }

        /// <summary>
        /// The documented default is 0, not an empty string, so this value is numeric.
        /// </summary>
        [SpecialName]
        public void set_INSTALLATIONSPACE_GRIDSIZE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36450, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/GRID_SIZE] - Printing grid size. Default value: 0. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_GRIDSIZE { set { this.setProp((AnyPropertyId)36450, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_REVISION_LOG_DRAFT(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36451, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/REVISION_LOG_DRAFT] - Designer of the working revision (draft). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_REVISION_LOG_DRAFT { set { this.setProp((AnyPropertyId)36451, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_DESIGNATION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36452, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/DESIGNATION] - Designation of the installation space. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_DESIGNATION { set { this.setProp((AnyPropertyId)36452, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_IDENTNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36453, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/IDENTNAME] - Internal identifier of the installation space for system purposes. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_IDENTNAME { set { this.setProp((AnyPropertyId)36453, value); } }

        /// <summary>
        /// The documented format text is kept exactly as it appears.
        /// </summary>
        [SpecialName]
        public void set_INSTALLATIONSPACE_FULLNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36454, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/FULLNAME] - Name of the installation space in detail. Format: &lt;furnish=value, furnish..value&gt;PROJECTNAME::PAGENAME?? Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_FULLNAME { set { this.setProp((AnyPropertyId)36454, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_NAME_IN_EVALUATION_FORMAT(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36455, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/NAME_IN_EVALUATION_FORMAT] - Name of the installation space in an evaluation format. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_NAME_IN_EVALUATION_FORMAT { set { this.setProp((AnyPropertyId)36455, value); } }

        [SpecialName]
        public void set_INSTALLATIONSPACE_AUTO_CREATED_INFO(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36456, index, pv); }

        /// <summary>
        /// [INSTALLATIONSPACE/AUTO_CREATED_INFO] - Installation space that was created by a macro. Encoding: Character set: Unicode (UTF-8) Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_AUTO_CREATED_INFO { set { this.setProp((AnyPropertyId)36456, value); } }

        /// <summary>
        /// Indexed value of [INSTALLATIONSPACE/KEPP_PARTS_BY_INSERT_MACRO].
        /// </summary>
        public PropertyValue this[int index] { set { this.setProp((AnyPropertyId)36457, index, value); } }

        /// <summary>
        /// [INSTALLATIONSPACE/KEPP_PARTS_BY_INSERT_MACRO] - The installation space remained unchanged when a macro was replaced. Default value: 0. Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue INSTALLATIONSPACE_KEPP_PARTS_BY_INSERT_MACRO { set { this.setProp((AnyPropertyId)36457, value); } }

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
                // The try and finally make Function3DPropertyList release its resources even if
                // ReleaseManaged throws.
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // The base call comes last so this class's own release runs first.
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
                    // Passing false keeps the base class on the finalizer path as well.
                    base.Dispose(false);
                }
            }
        }
    }
}
