namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// This class provides access to article assemblies and their storage on the project level.
    /// </summary>
    /// <remarks>
    /// This class implements the concept of a collection for parts for storing them in the projects.
    /// The primary part is assigned an optional number of accessories.
    /// Parts with their accessories are stored under unique identifiers for a given
    /// project, where an article bundle is defined by the combination of a part allocation, identified
    /// by part number and variant,
    /// and a collection of accessories for this primary assignment.
    /// </remarks>
    /// <seealso cref="Quadato::DorvaLix::DataModel::Article::IArticleInfo"/>
    public partial class Article : Quadato.DorvaLix.DataModel.StorableObject
    {
        private unsafe System.Collections.Generic.List<Quadato.DorvaLix.DataModel.Internal.ArrayPositionHandle> m_listModulesHandlers;
        /// <summary>
        /// Only used internally, to wrap an existing handle cast to the base handle type.
        /// </summary>
        private protected unsafe Article(Quadato.DorvaLix.DataModel.ArticleHandle* handle) : 
                base(((Quadato.DorvaLix.DataModel.BaseHandle*)(handle)))
        {
        }
        /// <summary>
        /// Initializes a data element representing an article of a given type and with given manufacturer
        /// data.
        /// </summary>
        /// <param name="proj">Object for a given project for generating a new part.</param>
        /// <param name="strPartnr">The part number of the primary assignment.</param>
        /// <param name="strVariant">The part variant for the primary assignment.</param>
        public unsafe Article(Quadato.DorvaLix.DataModel.Project proj, string strPartnr, string strVariant) : 
                base(null)
        {
            // When Create throws, the partly built object is disposed at once so no handle is left
            // behind; the exception still propagates.
            var created = false;
            try
            {
                this.Create(proj, strPartnr, strVariant);
                created = true;
            }
            finally
            {
                if (!created)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Initializes a data element representing an article without any detailed information.
        /// </summary>
        public unsafe Article() : 
                base(null)
        {
        }
        private void disposeManaged()
        {
        }
        private void disposeUnmanaged()
        {
        }
        /// <summary>
        /// Provides access to the storable properties of this Article object.
        /// </summary>
        /// <value>
        /// An object of the ArticlePropertyList type provide access to the storable properties  that
        /// belong to this data object.
        /// </value>
        /// <seealso cref="Quadato::DorvaLix::DataModel::ArticlePropertyList"/>
        public new Quadato.DorvaLix.DataModel.ArticlePropertyList Properties
        {
            // Same lazy caching as StorableObject.Properties; the cast depends on the override of
            // createPropertyList.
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
                return ((Quadato.DorvaLix.DataModel.ArticlePropertyList)(retVal));
            }
            /* No setter */
        }
        /// <summary>
        /// Adds a defaultly initialized accessory that is not an accessory of any accessory to the current
        /// object.
        /// </summary>
        /// <returns>The new Quadato::DorvaLix::DataModel::Article::Module object.
        /// </returns>
        public Quadato.DorvaLix.DataModel.Article.Module AddModule()
        {
            // Null is passed as the parent, which the summary describes as an accessory that
            // belongs to no other accessory.
            return this.AddModule(null);
        }
        internal override unsafe void setHandle(Quadato.DorvaLix.DataModel.BaseHandle* handle)
        {
            // The incoming handle is converted by oew before being adopted. The value 144 is also
            // passed by the other setHandle overrides shown here.
            this.useHandle(((Quadato.DorvaLix.DataModel.BaseHandle*)(Quadato.DorvaLix.DataModel.Module1.oew(handle, ((System.UInt32)(144))))));
        }
        internal static ushort getStaticTypeId()
        {
            return Quadato.DorvaLix.DataModel.Module1.uoc();
        }
        private protected override unsafe void createStorableObject(Quadato.DorvaLix.DataModel.BaseHandle* result, ushort nId)
        {
            Quadato.DorvaLix.DataModel.Module1.rpx(result, nId);
        }
        /// <summary>
        /// Overridden so the cached property list has the article-specific type expected by
        /// Properties.
        /// </summary>
        private protected override Quadato.DorvaLix.DataModel.UniversalPropertyList createPropertyList()
        {
            var pPropList = new Quadato.DorvaLix.DataModel.ArticlePropertyList(this);
            this.properties = pPropList;
            return pPropList;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Derived cleanup runs first; the finally block always chains to the base dispose,
            // which releases the property list and the handle.
            if (disposing)
            {
                try
                {
                    this.disposeManaged();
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
                    this.disposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        protected internal enum DMClassId
        {
            /// <summary>
            /// Must match Article = 117 in InternalTypeIds.TypeIds.
            /// </summary>
            InternalTypeId = 117,
        }
        /// <summary>
        /// A <c>Module</c> of an assembly assignment on the way to the data storage level.
        /// </summary>
        /// <description>	<para>An object of this class is a subset of an Article from an assembly,
        /// which is an assignment to an Article.
        /// </para>
        /// 	<para>
        /// Objects of this class can be created using the <see cref="Quadato::DorvaLix::DataModel::Article::AddModule()">AddModule()</see> function.
        /// </para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Article"/>
        public partial class Module : System.IDisposable
        {
            private unsafe Quadato.DorvaLix.DataModel.ArticleHandle* m_pArticleHandle;
            private Quadato.DorvaLix.DataModel.Internal.ArrayPositionHandle m_pPosition;
            /// <summary>
            /// ReleaseArticleHandle is called on both dispose paths, so the module is released whether it is
            /// disposed or finalized.
            /// </summary>
            private void disposeManaged()
            {
                this.ReleaseArticleHandle();
            }
            /// <summary>
            /// Obtains the current index of <c>this</c> <c>Module</c>.
            /// </summary>
            /// <value>The index of <c>this</c> in the list of all modules of its <c>Assignment</c>.
            /// </value>
            public int Index
            {
                get
                {
                    // The index is read from the position handle on every access, so it reflects
                    // the current position and is not a value cached at creation.
                    return this.m_pPosition.Index;
                }
                /* No setter */
            }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.disposeManaged();
                }
                else
                {
                    this.ReleaseArticleHandle();
                }
            }
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// A <c>Accessory</c> of a module on the way to the data storage level.
        /// </summary>
        /// <description>	<para>An object of this class is a subset of a <c>Module</c> from an assembly,
        /// which is an assignment to an <c>Article</c>.
        /// </para>
        /// </description>
        /// <seealso cref="DMObjectsLib::IArticle"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Article"/>
        public class Accessory : System.IDisposable
        {
            /// <summary>
            /// Holds only a parent reference and an index, so the accessory owns no native
            /// resources; disposal does nothing.
            /// </summary>
            protected Quadato.DorvaLix.DataModel.Article m_Parent;
            protected int m_Idx;
            private void disposeManaged()
            {
            }
            private void disposeUnmanaged()
            {
            }
            /// <summary>
            /// Internal: accessories are only made by the article code, and idx is not checked
            /// against any range.
            /// </summary>
            internal Accessory(Quadato.DorvaLix.DataModel.Article article, int idx)
            {
                this.m_Parent = article;
                this.m_Idx = idx;
            }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.disposeManaged();
                }
                else
                {
                    this.disposeUnmanaged();
                }
            }
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// This class provides some convenience function to access information in an
        /// __Article__ object.
        /// </summary>
        /// <description>	<para>This class provides some convenience function to access information in an __Article__ object.
        /// </para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Article::Module"/>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Article::Accessory"/>
        public class Assembly : System.IDisposable
        {
            private Quadato.DorvaLix.DataModel.Project m_pProject;
            private string m_strPartNr;
            private string m_strVariantNr;
            private int m_iCount;
            private void disposeManaged()
            {
            }
            private void disposeUnmanaged()
            {
            }
            public string PartNr
            {
                get
                {
                    return this.m_strPartNr;
                }
                /* No setter */
            }
            public string VariantNr
            {
                get
                {
                    return this.m_strVariantNr;
                }
                /* No setter */
            }
            public int Count
            {
                get
                {
                    return this.m_iCount;
                }
                /* No setter */
            }
            /// <summary>
            /// Takes a snapshot of the values passed in; the getters return them unchanged and
            /// never read the project again.
            /// </summary>
            internal Assembly(Quadato.DorvaLix.DataModel.Project pProject, string strPartNr, string strVariantNr, int iCount)
            {
                this.m_pProject = pProject;
                this.m_strPartNr = strPartNr;
                this.m_strVariantNr = strVariantNr;
                this.m_iCount = iCount;
            }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.disposeManaged();
                }
                else
                {
                    this.disposeUnmanaged();
                }
            }
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// Implements an object that is an implementation of the IArticleInfo interface.
        /// </summary>
        /// <description>	<para>Implements an object that is an implementation of the IArticleInfo interface.
        /// </para>
        /// </description>
        /// <seealso cref="Quadato::DorvaLix::DataModel::Article::IArticleInfo"/>
        public struct ArticleInfo : IArticleInfo
        {
            /// <summary>
            /// The struct's default value has null strings and a count of 0.
            /// </summary>
            private string m_strPartNr;
            private string m_strVariantNr;
            private uint m_nCount;
            /// <summary>
            /// Constructs an object implementing the interface.
            /// </summary>
            /// <param name="strpartNumber">The part number to be set.</param>
            /// <param name="strPartVariant">The part variant to be set.</param>
            /// <param name="count">If the assembly has to be created, the amount of modules that are to be
            /// added to the assembly for the given assignment.
            /// </param>
            public ArticleInfo(string strpartNumber, string strPartVariant, uint count)
            {
                // The values are stored as given, with no validation; a count of 0 is allowed.
                this.m_strPartNr = strpartNumber;
                this.m_strVariantNr = strPartVariant;
                this.m_nCount = count;
            }
            /// <summary>
            /// Provides the partNumber.
            /// </summary>
            public string partNumber
            {
                get
                {
                    return this.m_strPartNr;
                }
                set
                {
                    this.m_strPartNr = value;
                }
            }
            /// <summary>
            /// Provides the partVariant.
            /// </summary>
            public string partVariant
            {
                get
                {
                    return this.m_strVariantNr;
                }
                set
                {
                    this.m_strVariantNr = value;
                }
            }
            /// <summary>
            /// Provides the count.
            /// </summary>
            public uint nCount
            {
                get
                {
                    return this.m_nCount;
                }
                set
                {
                    this.m_nCount = value;
                }
            }
        }
    }
}
