// Members of Function (its name, articles, connection point positions,
// template state), and the native functions behind them. Each reads or writes what the native object holds through
// the native-core stand-in.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    public partial struct BaseHandle
    {
        /// <summary>The handle as a handle of the native class T.</summary>
        public unsafe T* As<T>() where T : unmanaged
        {
            fixed (BaseHandle* self = &this)
            {
                return (T*)NativeDataModel.Cast(self);
            }
        }
    }

    internal static unsafe partial class Module
    {
        /// <summary>The type id of Function.</summary>
        internal static ushort DMFunction_getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Function;

        /// <summary>The type id of Placement3D (the 3D view of a function).</summary>
        internal static ushort DMFunction3D_getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Function3D;

        /// <summary>Whether the template function is covered by a real function.</summary>
        internal static bool DMFunction_isCoveredTemplate(DMHandleBase* handle) => Module1.GetAttribute((BaseHandle*)handle, "CoveredTemplate", false);
    }

    /// <summary>The copy of a native article-terminal position.</summary>
    internal static unsafe class DMArticleTerminalPositionImpl
    {
        internal static void copy(DMArticleTerminalPosition* to, DMArticleTerminalPosition* from)
        {
            *to = *from;
        }
    }

    public partial class ConnectionPointPosition
    {
        internal unsafe ConnectionPointPosition(StorableObject pParent, short iIndex)
        {
            this.m_pParent = pParent;
            this.m_iIndex = iIndex;
            this.m_pDMArticleTerminalPosition = (DMArticleTerminalPosition*)Module1.@new((ulong)sizeof(DMArticleTerminalPosition));
            *this.m_pDMArticleTerminalPosition = default(DMArticleTerminalPosition);
        }

        private unsafe void ReleaseUnmanaged()
        {
            if (this.m_pDMArticleTerminalPosition != null)
            {
                Module1.delete(this.m_pDMArticleTerminalPosition);
                this.m_pDMArticleTerminalPosition = null;
            }
        }
    }

    public partial class Function
    {
        /// <summary>A function that is a template (of a macro or a function definition) in the project of the id.</summary>
        internal unsafe Function(DMFunctionTemplate* hTmplt, ushort* dbID, BaseHandle* hTemplateSourceFunc, ushort nTemplateIndex, bool bReadOnly)
            : base((FunctionBaseHandle*)null)
        {
            this.m_pTmplt = hTmplt;
            this.m_hTmpltParent = hTemplateSourceFunc == null ? null : Module1.CopyHandle(hTemplateSourceFunc);
            this.m_nTemplateIndex = nTemplateIndex;
            this.m_bReadOnlyTemplate = bReadOnly;
            this.m_bCheckIfThisIsTemplate = false;
        }

        /// <summary>A function object over a copy of the handle (the 3D placement forwards to it).</summary>
        internal static unsafe Function Wrap(BaseHandle* handle)
        {
            return new Function((DMFunctionHandle*)Module1.CopyHandle(handle));
        }

        /// <summary>Creates the function on the page as a function of the definition.</summary>
        public virtual unsafe void Create(Page oPage, FunctionDefinition oFunctionDefinition)
        {
            this.createInternal(Module1.GetProjectId(oPage.getHandle()));
            Module1.SetParent(this.getHandle(), oPage.getHandle());
            Module1.SetAttribute(this.getHandle(), "FunctionDefinition", oFunctionDefinition);
        }

        /// <summary>Creates the function in the project (on no page) as a function of the definition, with its category.</summary>
        public virtual unsafe void Create(Project oProject, FunctionDefinition oFunctionDefinition)
        {
            this.createInternal(Module1.GetProjectId(oProject.getHandle()));
            Module1.SetAttribute(this.getHandle(), "FunctionDefinition", oFunctionDefinition);
            Module1.SetAttribute(this.getHandle(), "Category", Module1.GetAttribute(oFunctionDefinition.getHandle(), "Category", Function.Enums.Category.Invalid));
        }

        /// <summary>Creates the function on the page with the category.</summary>
        public virtual unsafe void Create(Page oPage, Function.Enums.Category eCategory)
        {
            this.createInternal(Module1.GetProjectId(oPage.getHandle()));
            Module1.SetParent(this.getHandle(), oPage.getHandle());
            Module1.SetAttribute(this.getHandle(), "Category", eCategory);
        }

        /// <summary>The full name of the function.</summary>
        public virtual unsafe string Name
        {
            get { return Module1.GetAttribute(this.getHandle(), "Name", string.Empty); }
            set { Module1.SetAttribute(this.getHandle(), "Name", value ?? string.Empty); }
        }

        /// <summary>The name shown (without the parts hidden by the structure settings).</summary>
        public virtual unsafe string VisibleName
        {
            get { return Module1.GetAttribute(this.getHandle(), "VisibleName", this.Name); }
            set { Module1.SetAttribute(this.getHandle(), "VisibleName", value ?? string.Empty); }
        }

        /// <summary>The parts the name is made of (structure identifiers and counter), as a property list.</summary>
        public virtual FunctionBasePropertyList NameParts
        {
            get { return this.getNamePartsList("NameParts"); }
            set { this.setNamePartsList("NameParts", value); }
        }

        /// <summary>The parts of the visible name, as a property list.</summary>
        public virtual FunctionBasePropertyList VisibleNameParts
        {
            get { return this.getNamePartsList("VisibleNameParts"); }
            set { this.setNamePartsList("VisibleNameParts", value); }
        }

        private unsafe FunctionBasePropertyList getNamePartsList(string strName)
        {
            FunctionBasePropertyList parts = new FunctionBasePropertyList();
            FunctionBasePropertyList stored = Module1.GetAttribute<FunctionBasePropertyList>(this.getHandle(), strName, null);
            if (stored != null)
            {
                stored.CopyTo(parts, true);
            }
            return parts;
        }

        private unsafe void setNamePartsList(string strName, FunctionBasePropertyList value)
        {
            FunctionBasePropertyList parts = new FunctionBasePropertyList();
            if (value != null)
            {
                value.CopyTo(parts, true);
            }
            Module1.SetAttribute(this.getHandle(), strName, parts);
        }

        /// <summary>Whether the function has no name.</summary>
        public virtual bool IsNameEmpty => string.IsNullOrEmpty(this.Name);

        /// <summary>The article references of the function.</summary>
        public virtual unsafe ArticleReference[] ArticleReferences
        {
            get { return Module1.GetChildren<ArticleReference>(this.getHandle(), (uint)InternalTypeIds.TypeIds.ArticleReference); }
        }

        /// <summary>The articles of the function.</summary>
        public virtual unsafe Article[] Articles
        {
            get { return Module1.GetChildren<Article>(this.getHandle(), (uint)InternalTypeIds.TypeIds.Article); }
        }

        /// <summary>Removes the article reference from the function.</summary>
        public virtual unsafe void RemoveArticleReference(ArticleReference artRef)
        {
            if (artRef != null)
            {
                Module1.SetParent(artRef.getHandle(), null);
            }
        }

        /// <summary>Whether the function may carry article data (a main function of a device).</summary>
        public virtual unsafe bool CanHaveArticleData => Module1.GetAttribute(this.getHandle(), "CanHaveArticleData", true);

        /// <summary>Whether the device is a fixed device (no article data of its own).</summary>
        public virtual unsafe bool IsFixedDevice
        {
            get { return Module1.GetAttribute(this.getHandle(), "IsFixedDevice", false); }
            set { Module1.SetAttribute(this.getHandle(), "IsFixedDevice", value); }
        }

        /// <summary>The planning segment the function belongs to; null for none.</summary>
        public virtual unsafe Planning.PlanningSegment PlanningSegment
        {
            get { return Module1.GetAttribute<Planning.PlanningSegment>(this.getHandle(), "PlanningSegment", null); }
        }

        /// <summary>Whether the function is a template (of a macro or a function definition).</summary>
        public virtual unsafe bool IsTemplate => this.m_pTmplt != null || Module1.GetAttribute(this.getHandle(), "IsTemplate", false);

        /// <summary>Whether the function keeps property placements of its own.</summary>
        public virtual unsafe bool UseLocalPropertyPlacements
        {
            get { return Module1.GetAttribute(this.getHandle(), "UseLocalPropertyPlacements", false); }
            set { Module1.SetAttribute(this.getHandle(), "UseLocalPropertyPlacements", value); }
        }

        /// <summary>Whether the connection point positions are the function's own (not the article's).</summary>
        public virtual unsafe bool AreConnectionPointPositionsLocal
        {
            get { return Module1.GetAttribute(this.getHandle(), "ConnectionPointPositionsLocal", false); }
            set { Module1.SetAttribute(this.getHandle(), "ConnectionPointPositionsLocal", value); }
        }

        private unsafe List<ConnectionPointPosition> connectionPointPositionList()
        {
            List<ConnectionPointPosition> positions = Module1.GetAttribute<List<ConnectionPointPosition>>(this.getHandle(), "ConnectionPointPositions", null);
            if (positions == null)
            {
                positions = new List<ConnectionPointPosition>();
                Module1.SetAttribute(this.getHandle(), "ConnectionPointPositions", positions);
            }
            return positions;
        }

        /// <summary>The connection point positions of the function.</summary>
        public virtual ConnectionPointPosition[] ConnectionPointPositions => this.connectionPointPositionList().ToArray();

        /// <summary>Adds a connection point position at the next index.</summary>
        public virtual ConnectionPointPosition AddConnectionPointPosition()
        {
            List<ConnectionPointPosition> positions = this.connectionPointPositionList();
            ConnectionPointPosition position = new ConnectionPointPosition(this, (short)positions.Count);
            positions.Add(position);
            return position;
        }

        /// <summary>Stores the connection point position at the index.</summary>
        public virtual void StoreConnectionPointPosition(ConnectionPointPosition pConnectionPointPosition, short iIndex)
        {
            List<ConnectionPointPosition> positions = this.connectionPointPositionList();
            while (positions.Count <= iIndex)
            {
                positions.Add(null);
            }
            positions[iIndex] = pConnectionPointPosition;
        }

        /// <summary>Removes the connection point position at the index.</summary>
        public virtual void RemoveConnectionPointPosition(short iIndex)
        {
            List<ConnectionPointPosition> positions = this.connectionPointPositionList();
            if (iIndex >= 0 && iIndex < positions.Count)
            {
                positions.RemoveAt(iIndex);
            }
        }

        /// <summary>Checks that the handle is a function of the category; else throws with the message of the number.</summary>
        internal unsafe void testCategory(DMFunctionHandle* handle, short nCategory, uint nMessageId)
        {
            this.testCategory(handle, new Function.Enums.Category[] { (Function.Enums.Category)nCategory }, nMessageId);
        }

        /// <summary>Checks that the handle is a function of one of the categories; else throws with the message of the number.</summary>
        internal unsafe void testCategory(DMFunctionHandle* handle, Function.Enums.Category[] categories, uint nMessageId)
        {
            Function.Enums.Category eCategory = Module1.GetAttribute((BaseHandle*)handle, "Category", Function.Enums.Category.Invalid);
            if (System.Array.IndexOf(categories, eCategory) < 0)
            {
                throw new WrongCategoryException(Resource1.GetString(nMessageId));
            }
        }

        private unsafe void ReleaseResources()
        {
            if (this.m_hTmpltParent != null)
            {
                Module1.DeleteHandle(this.m_hTmpltParent);
                this.m_hTmpltParent = null;
            }
            this.m_pTmplt = null;
        }
    }
}
