// Virtual members of the data-model base classes that the derived classes override. Each reads
// or writes what the native object holds (its properties, its place in the project, its location).
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.DataModel.MasterData;

namespace Quadato.DorvaLix.DataModel
{
    public partial class StorableObject
    {
        /// <summary>The project the object is stored in; null for a transient object.</summary>
        public virtual unsafe Project Project
        {
            get
            {
                if (this.m_phObject == null)
                {
                    return null;
                }
                ProjectHandle* hProject = Module1.GetProjectHandle(this.m_phObject);
                if (hProject == null)
                {
                    return null;
                }
                try
                {
                    return (Project)InternalObjectFactory.CreateStorableObject((BaseHandle*)hProject);
                }
                finally
                {
                    Module1.DeleteHandle((BaseHandle*)hProject);
                }
            }
        }
    }

    public partial class Placement
    {
        /// <summary>The insertion point of the placement.</summary>
        public virtual unsafe PointD Location
        {
            get
            {
                return new PointD(Module1.GetAttribute(this.m_phObject, "X", 0.0), Module1.GetAttribute(this.m_phObject, "Y", 0.0));
            }
            set
            {
                Module1.SetAttribute(this.m_phObject, "X", value.X);
                Module1.SetAttribute(this.m_phObject, "Y", value.Y);
            }
        }

        /// <summary>The lower left and upper right corner of the placement; a placement without extent is its location.</summary>
        public virtual PointD[] GetBoundingBox()
        {
            PointD location = this.Location;
            return new PointD[] { location, location };
        }

        /// <summary>Whether the placement is shown.</summary>
        public virtual unsafe Placement.Visibility IsSetAsVisible
        {
            get
            {
                return Module1.GetAttribute(this.m_phObject, "Visibility", Placement.Visibility.Visible);
            }
            set
            {
                Module1.SetAttribute(this.m_phObject, "Visibility", value);
            }
        }

        /// <summary>The page the placement is on; null when it is on none.</summary>
        public virtual unsafe Page Page
        {
            get
            {
                BaseHandle* hPage = Module1.GetParentHandle(this.m_phObject);
                if (hPage == null)
                {
                    return null;
                }
                try
                {
                    return InternalObjectFactory.CreateStorableObject(hPage) as Page;
                }
                finally
                {
                    Module1.DeleteHandle(hPage);
                }
            }
        }
    }
}

namespace Quadato.DorvaLix.DataModel.Graphics
{
    public partial class GraphicalPlacement
    {
        /// <summary>The layer the placement is drawn on.</summary>
        public virtual unsafe GraphicalLayer Layer
        {
            get
            {
                return new GraphicalLayer(this.Project, Module1.GetAttribute(this.m_phObject, "LayerId", (short)0));
            }
            set
            {
                Module1.SetAttribute(this.m_phObject, "LayerId", value.Id);
            }
        }

        /// <summary>The pen the placement is drawn with.</summary>
        public virtual unsafe Pen Pen
        {
            get
            {
                return Module1.GetAttribute<Pen>(this.m_phObject, "Pen", null);
            }
            set
            {
                Module1.SetAttribute(this.m_phObject, "Pen", value);
            }
        }
    }

    public partial class Rectangle
    {
        /// <summary>Whether the surface of the rectangle is filled.</summary>
        public virtual unsafe bool IsSurfaceFilled
        {
            get
            {
                return Module1.GetAttribute(this.m_phObject, "IsSurfaceFilled", false);
            }
        }
    }
}

namespace Quadato.DorvaLix.DataModel
{
    public partial class PropertyDefinition
    {
        /// <summary>Whether the property is deprecated.</summary>
        public virtual bool IsDeprecated => false;
    }

    public abstract partial class AbstractDMObjectFilter
    {
        /// <summary>Returns the filter to the state the constructor sets: no property list to match.</summary>
        public virtual unsafe void ResetFilter()
        {
            this.OnFinalize();
        }

        /// <summary>The objects must hold the values of this list.</summary>
        internal unsafe void setFilteredPropertyList(UniversalPropertyList propList)
        {
            this.setFilteredPropertyList(propList.getPropList());
        }

        /// <summary>The objects must hold the values of this list (a copy is kept; none: every object passes).</summary>
        internal unsafe void setFilteredPropertyList(EPropertyList* pPropList)
        {
            this.OnFinalize();
            if (pPropList != null)
            {
                this.m_pPropList = Module1.NewPropertyList();
                Module1.CopyPropertyList(pPropList, this.m_pPropList, true);
            }
        }

        private unsafe void OnFinalize()
        {
            if (this.m_pPropList != null)
            {
                NativeModule.DeletePropertyList(this.m_pPropList);
                this.m_pPropList = null;
            }
        }

        ~AbstractDMObjectFilter()
        {
            this.Dispose(false);
        }
    }
}

namespace Quadato.DorvaLix.DataModel
{
    public partial class SymbolReference
    {
        /// <summary>Sets the logical area (two corners) of the symbol.</summary>
        internal virtual void setLogicalArea_internal(PointD p1, PointD p2)
        {
            this.setLogicalArea_internal(p1, p2, false);
        }

        internal void setLogicalArea_internal(PointD p1, PointD p2, bool bUpdateConnections)
        {
            this.setLogicalArea_internal(p1, p2, bUpdateConnections, false);
        }

        internal unsafe void setLogicalArea_internal(PointD p1, PointD p2, bool bUpdateConnections, bool bKeepShape)
        {
            Module1.SetAttribute(this.m_phObject, "LogicalArea", new PointD[] { p1, p2 });
        }
    }

    public partial class Function
    {
        /// <summary>The category of the function, as its function definition gives it.</summary>
        public virtual unsafe Function.Enums.Category Category
        {
            get
            {
                return Module1.GetAttribute(this.m_phObject, "Category", Function.Enums.Category.Invalid);
            }
        }

        /// <summary>The function this one belongs to (the main function of its device); null for none.</summary>
        public virtual unsafe Function ParentFunction
        {
            get
            {
                BaseHandle* hParent = Module1.GetParentHandle(this.m_phObject);
                if (hParent == null)
                {
                    return null;
                }
                try
                {
                    return InternalObjectFactory.CreateStorableObject(hParent) as Function;
                }
                finally
                {
                    Module1.DeleteHandle(hParent);
                }
            }
        }

        /// <summary>Adds a reference to the article (part) of the number and variant, the count times.</summary>
        public virtual ArticleReference AddArticleReference(string strArticleNr, string strVariantNr, uint nCount)
        {
            return this.AddArticleReference(strArticleNr, strVariantNr, nCount, false);
        }

        public virtual ArticleReference AddArticleReference(string strArticleNr, string strVariantNr, uint nCount, bool bClean)
        {
            return ArticleReference.AddArticleReference(this, strArticleNr, strVariantNr, nCount, bClean);
        }
    }
}

namespace Quadato.DorvaLix.DataModel
{
    public partial class Connection
    {
        /// <summary>The connection point the connection starts at; null when the start is not connected.</summary>
        public virtual unsafe PinBase StartSymbolConnPoint
        {
            get
            {
                return Module1.GetAttribute<PinBase>(this.m_phObject, "Start", null);
            }
        }

        /// <summary>The connection point the connection ends at; null when the end is not connected.</summary>
        public virtual unsafe PinBase EndSymbolConnPoint
        {
            get
            {
                return Module1.GetAttribute<PinBase>(this.m_phObject, "End", null);
            }
        }

        /// <summary>The pin the connection starts at; null when it starts at none.</summary>
        public virtual Pin StartPin => this.StartSymbolConnPoint as Pin;

        /// <summary>The pin the connection ends at; null when it ends at none.</summary>
        public virtual Pin EndPin => this.EndSymbolConnPoint as Pin;
    }

    public partial class Function
    {
        /// <summary>Creates the function on the page, shown with the symbol variant.</summary>
        public virtual unsafe void Create(Page oPage, SymbolVariant symbVariant)
        {
            this.createInternal(Module1.GetProjectId(oPage.getHandle()));
            Module1.SetParent(this.m_phObject, oPage.getHandle());
            Module1.SetAttribute(this.m_phObject, "SymbolVariant", symbVariant);
        }
    }
}

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Mate
    {
        /// <summary>Two mates are equal when they are the same native mate of the same placement.</summary>
        public static unsafe bool operator ==(Mate left, Mate right)
        {
            if ((object)left == null || (object)right == null)
            {
                return (object)left == (object)right;
            }
            return left.m_pMateKeeper == right.m_pMateKeeper && left.m_pSource == right.m_pSource;
        }

        public override int GetHashCode()
        {
            return (this.m_pSource == null ? 0 : this.m_pSource.GetHashCode());
        }
    }
}
