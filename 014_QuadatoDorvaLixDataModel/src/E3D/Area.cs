/*
 * Wraps a native cabinet area as a 3D function. The four Create and CreateTransient overloads
 * shown here only fill in a default PointD and forward to the matching overloads that take a
 * position. The static overloads return a new Area built with a list of additional Placement3D
 * objects, while the instance overloads act on this wrapper. getStaticTypeId and DMClassId are
 * declared new, so they hide the Function3D members for any lookup made through Area.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Area : Function3D
    {
        public static Area Create(Project oProject, FunctionDefinition oFunctionDefinition, List<Placement3D> listOfAdditionalObjects)
        {
            // default(PointD) sets every field to zero, so the position passed on is the all-zero
            // point.
            PointD zero = default(PointD);
            return Area.Create(oProject, oFunctionDefinition, zero, listOfAdditionalObjects);
        }

        public void Create(Project oProject, FunctionDefinition oFunctionDefinition)
        {
            PointD zero = default(PointD);
            this.Create(oProject, oFunctionDefinition, zero);
        }

        /// <summary>
        /// Same zero point as Create, but forwarded to the transient overload.
        /// </summary>
        public static Area CreateTransient(Project oProject, FunctionDefinition oFunctionDefinition, List<Placement3D> listOfAdditionalObjects)
        {
            PointD zero = default(PointD);
            return Area.CreateTransient(oProject, oFunctionDefinition, zero, listOfAdditionalObjects);
        }

        public void CreateTransient(Project oProject, FunctionDefinition oFunctionDefinition)
        {
            PointD zero = default(PointD);
            this.CreateTransient(oProject, oFunctionDefinition, zero);
        }

        public AreaPropertyList Properties
        {
            get
            {
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it.
                var properties = this.properties;
                UniversalPropertyList universalPropertyList;
                if (properties == null)
                {
                    universalPropertyList = this.createPropertyList();
                }
                else
                {
                    universalPropertyList = properties;
                }
                return (AreaPropertyList)universalPropertyList;
            }
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to an area handle, with 144u passed along, before
            // useHandle takes it.
            this.useHandle(NativeMethods.ToAreaHandle(handle, 144u));
        }
        /// <summary>
        /// Static members are not virtual: Area.getStaticTypeId returns the area id, while
        /// Function3D.getStaticTypeId still returns the 3D function id.
        /// </summary>
        internal static new ushort getStaticTypeId()
        {
            return NativeMethods.GetAreaTypeId();
        }
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native area handle for the given nId.
            NativeMethods.CreateAreaHandle(result, nId);
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            AreaPropertyList areaPropertyList = new AreaPropertyList(this);
            this.properties = areaPropertyList;
            return areaPropertyList;
        }
        /// <summary>
        /// The area handle is passed to Function3D as a DMCabBaseHandle.
        /// </summary>
        private protected unsafe Area(DMCabAreaHandle* handle) : base((DMCabBaseHandle*)handle)
        {
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// Hides Function3D.DMClassId, whose value is 172, with 175 for this type.
        /// </summary>
        protected internal new enum DMClassId
        {
            InternalTypeId = 175
        }
        /// <summary>
        /// Starts without a native handle, since a null pointer is passed to the base.
        /// </summary>
        public unsafe Area() : base((DMCabBaseHandle*)0)
        {
        }
    }
}
