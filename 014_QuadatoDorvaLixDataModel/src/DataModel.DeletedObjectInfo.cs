using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Container for properties of a deletedobjectinfo. It extends the base class <see cref="T:Quadato.DorvaLix.DataModel.SymbolReferencePropertyList" />.
    /// </summary>
    public class DeletedObjectInfoPropertyList : SymbolReferencePropertyList
    {
        public DeletedObjectInfoPropertyList(StorableObject obj) : base(obj)
        {
        }

        public DeletedObjectInfoPropertyList()
        {
        }

        /// <summary>
        /// Left empty, so all release work falls to SymbolReferencePropertyList.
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
        /// Identifiers from 36600 to 36617 are contiguous; every one is documented as read-only, so
        /// these setters are not meant for ordinary edits.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTNAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36600, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTNAME] - Name of the deleted object. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTNAME { set { this.setProp((AnyPropertyId)36600, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTTYPE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36601, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTTYPE] - Type of the deleted object. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTTYPE { set { this.setProp((AnyPropertyId)36601, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_USER(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36602, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/USER] - User who deleted the object. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_USER { set { this.setProp((AnyPropertyId)36602, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_TIME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36603, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/TIME] - Time when the object was deleted. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_TIME { set { this.setProp((AnyPropertyId)36603, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_PROJECTREVISION_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36604, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/PROJECTREVISION_NAME] - Name of the project revision in which the object was deleted. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_PROJECTREVISION_NAME { set { this.setProp((AnyPropertyId)36604, value); } }

        /// <summary>
        /// The _HIST variants from 36605 to 36609 mirror 36600 to 36604 but apply only to deleted
        /// objects from the history.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTNAME_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36605, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTNAME_HIST] - Name of the deleted object (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTNAME_HIST { set { this.setProp((AnyPropertyId)36605, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTTYPE_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36606, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTTYPE_HIST] - Type of the deleted object (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTTYPE_HIST { set { this.setProp((AnyPropertyId)36606, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_USER_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36607, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/USER_HIST] - User who deleted the object (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_USER_HIST { set { this.setProp((AnyPropertyId)36607, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_TIME_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36608, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/TIME_HIST] - Time when the object was deleted (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_TIME_HIST { set { this.setProp((AnyPropertyId)36608, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_PROJECTREVISION_NAME_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36609, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/PROJECTREVISION_NAME_HIST] - Name of the project revision in which the object was deleted (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_PROJECTREVISION_NAME_HIST { set { this.setProp((AnyPropertyId)36609, value); } }

        /// <summary>
        /// 36610 and 36611 form a current and history pair, like the pairs above.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_PROJECTREVISION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36610, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/PROJECTREVISION] - Project revision in which the object was deleted. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_PROJECTREVISION { set { this.setProp((AnyPropertyId)36610, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_PROJECTREVISION_HIST(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36611, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/PROJECTREVISION_HIST] - Project revision in which the object was deleted (relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_PROJECTREVISION_HIST { set { this.setProp((AnyPropertyId)36611, value); } }

        /// <summary>
        /// Hidden from the editor and marked obsolete, so callers compiling against it get a
        /// warning; it is for internal use only.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTTYPE_INT(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36612, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTTYPE_INT] - Type of the deleted object (encrypted type). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTTYPE_INT { set { this.setProp((AnyPropertyId)36612, value); } }

        /// <summary>
        /// The history counterpart of 36612, marked and hidden the same way.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_OBJECTTYPE_HIST_INT(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36613, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/OBJECTTYPE_HIST_INT] - Type of the deleted object (encrypted type; relates only to deleted objects from the history). Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        [Obsolete("This property is for internal use only.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PropertyValue DMDELETEDOBJECTINFO_OBJECTTYPE_HIST_INT { set { this.setProp((AnyPropertyId)36613, value); } }

        /// <summary>
        /// Identifiers from 36614 to 36617 repeat the revision log fields; the class indexer writes
        /// to 36617.
        /// </summary>
        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_REVISION_LOG_NAME(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36614, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/REVISION_LOG_NAME] - Name of the log entry. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_REVISION_LOG_NAME { set { this.setProp((AnyPropertyId)36614, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_REVISION_LOG_DESCRIPTION(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36615, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/REVISION_LOG_DESCRIPTION] - Description of changes. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_REVISION_LOG_DESCRIPTION { set { this.setProp((AnyPropertyId)36615, value); } }

        [SpecialName]
        public void set_DMDELETEDOBJECTINFO_REVISION_LOG_CHANGE(int index, PropertyValue pv) { this.setProp((AnyPropertyId)36616, index, pv); }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/REVISION_LOG_CHANGE] - Change of the status. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_REVISION_LOG_CHANGE { set { this.setProp((AnyPropertyId)36616, value); } }

        /// <summary>
        /// Indexed value of [DMDELETEDOBJECTINFO/EDITINGAREA].
        /// </summary>
        public PropertyValue this[int index] { set { this.setProp((AnyPropertyId)36617, index, value); } }

        /// <summary>
        /// [DMDELETEDOBJECTINFO/EDITINGAREA] - Editing area. Default value: "". Read-only. Don't use the <seealso cref="P:Quadato.DorvaLix.DataModel.PropertyValueBase.e_set_Value(Quadato.DorvaLix.Base.V2.e_dt_type)" /> setter.
        /// </summary>
        public PropertyValue DMDELETEDOBJECTINFO_EDITINGAREA { set { this.setProp((AnyPropertyId)36617, value); } }

        /// <summary>
        /// Dispose method
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // True means an explicit Dispose call; false means the finalizer path.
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
