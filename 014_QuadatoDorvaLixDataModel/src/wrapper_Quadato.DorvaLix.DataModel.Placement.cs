namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// All geographic placement elements as a base class from which all placements are derived.
    /// </summary>
    public partial class Placement : Quadato.DorvaLix.DataModel.StorableObject
    {
        protected internal enum DMClassId
        {
            /// <summary>
            /// Must match Placement = 24 in InternalTypeIds.TypeIds.
            /// </summary>
            InternalTypeId = 24,
        }
        private protected unsafe Placement(Quadato.DorvaLix.DataModel.DmgInstanceHandle* handle) : 
                base(((Quadato.DorvaLix.DataModel.BaseHandle*)(handle)))
        {
        }
        /// <summary>
        /// Kept only for compatibility; derived types must be created instead.
        /// </summary>
        [System.Obsolete("This constructor was deprecated. Please create objects of derived classes.")]
        public Placement()
        {
        }
        private void disposeManaged()
        {
        }
        private void disposeUnmanaged()
        {
        }
        /// <summary>
        /// Provides access to the properties of this Placement object.
        /// </summary>
        /// <value>
        /// An object of the PlacementPropertyList type provide access to the properties that
        /// belong to this data object.
        /// </value>
        /// <seealso cref="Quadato::DorvaLix::DataModel::PlacementPropertyList"/>
        public new Quadato.DorvaLix.DataModel.PlacementPropertyList Properties
        {
            get
            {
                Quadato.DorvaLix.DataModel.UniversalPropertyList retVal;
                {
                    var pRetVal = this.properties;
                    if ((pRetVal != null))
                    {
                        retVal = pRetVal;
                    }
                    else
                    {
                        retVal = this.createPropertyList();
                    }
                }
                return ((Quadato.DorvaLix.DataModel.PlacementPropertyList)(retVal));
            }
            /* No setter */
        }
        /// <summary>
        /// Scales the Placement object along the X and Y axes without a given scaling point.
        /// </summary>
        /// <param name="fXAxis">The scale coefficient to be applied along the X axis.</param>
        /// <param name="fYAxis">The scale coefficient to be applied along the Y axis</param>
        public void Scale(double fXAxis, double fYAxis)
        {
            // A NaN point signals to the three-argument overload that no scaling point was given.
            var ptScalingPoint = new Quadato.DorvaLix.Base.PointD(double.NaN, double.NaN);
            this.Scale(fXAxis, fYAxis, ptScalingPoint);
        }
        /// <summary>
        /// Copies the object to another group.
        /// </summary>
        /// <param name="destinationGroup">The group to which this placement is copied.</param>
        /// <returns>The new object.</returns>
        public Quadato.DorvaLix.DataModel.Placement CopyTo(Quadato.DorvaLix.DataModel.Group destinationGroup)
        {
            // false is passed as the second argument of the two-argument overload.
            return this.CopyTo(destinationGroup, false);
        }
        internal override unsafe void setHandle(Quadato.DorvaLix.DataModel.BaseHandle* handle)
        {
            // Like Article.setHandle, except the handle is converted through qwz.
            this.useHandle(((Quadato.DorvaLix.DataModel.BaseHandle*)(Quadato.DorvaLix.DataModel.Module1.qwz(handle, ((System.UInt32)(144))))));
        }
        internal static ushort getStaticTypeId()
        {
            return Quadato.DorvaLix.DataModel.Module1.ums();
        }
        private protected override Quadato.DorvaLix.DataModel.UniversalPropertyList createPropertyList()
        {
            var pPropList = new Quadato.DorvaLix.DataModel.PlacementPropertyList(this);
            this.properties = pPropList;
            return pPropList;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.disposeManaged();
                }
                finally
                {
                    // The finally block makes sure the base handle is released even when derived
                    // cleanup throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.disposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// Describes the various possible visibilities of a Placement.
        /// </summary>
        public enum Visibility
        {
            Visible = 0,
            Invisible = 1,
            ByLayer = 2,
            Undetermined = 3,
        }
    }
}
