// The parts of the position classes (an item's accessories, templates, drillings, panels ...):
// each wraps a native position record of its item, released with it. The safety-related values are read from and
// written to that record by property id; a write marks the item as changed.
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDAccessoryListPosition
    {
        /// <summary>
        /// Takes over the record given by its parent item, so this object is what later deletes it.
        /// </summary>
        internal unsafe MDAccessoryListPosition(MDPartsDatabaseItem parent, DMPartAccessoryListPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void ReleaseNative()
        {
            // Nulling after delete makes a repeated release a no-op. The same pattern is used in
            // every position class below.
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDAccessoryPlacementPosition
    {
        internal unsafe MDAccessoryPlacementPosition(MDPartsDatabaseItem parent, DMPartAccessoryPlacementPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void ReleaseNative()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDAccessoryPosition
    {
        internal unsafe MDAccessoryPosition(MDPartsDatabaseItem parent, DMPartAccessoryPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void ReleaseNative()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDConfigurablePropertyPosition
    {
        /// <summary>
        /// The record type here is DMPartUserFreePropertyPosition. This class releases it through
        /// Free instead of ReleaseNative.
        /// </summary>
        internal unsafe MDConfigurablePropertyPosition(MDPartsDatabaseItem parent, DMPartUserFreePropertyPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDConnectionPointPosition
    {
        /// <summary>
        /// Connection points are built on a DMPartTerminalPosition record.
        /// </summary>
        internal unsafe MDConnectionPointPosition(MDPartsDatabaseItem parent, DMPartTerminalPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDDoorPosition
    {
        internal unsafe MDDoorPosition(MDPartsDatabaseItem parent, DMPartDoorPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void ReleaseNative()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDDrillingPosition
    {
        internal unsafe MDDrillingPosition(MDPartsDatabaseItem parent, DMPartDrillingPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDFunctionTemplatePosition
    {
        internal unsafe MDFunctionTemplatePosition(MDPartsDatabaseItem parent, DMPartFunctionTemplatePosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void ReleaseNative()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartAssemblyPosition
    {
        /// <summary>
        /// Uses the same DMPartAssemblyModulePosition record type as MDPartModulePosition.
        /// </summary>
        internal unsafe MDPartAssemblyPosition(MDPartsDatabaseItem parent, DMPartAssemblyModulePosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartLockedMountingAreaPosition
    {
        /// <summary>
        /// Locked mounting areas are built on a DMPartBlockingSurfacePosition record.
        /// </summary>
        internal unsafe MDPartLockedMountingAreaPosition(MDPartsDatabaseItem parent, DMPartBlockingSurfacePosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartModulePosition
    {
        /// <summary>
        /// Shares its record type with MDPartAssemblyPosition but keeps its own pointer, which it
        /// deletes in Free.
        /// </summary>
        internal unsafe MDPartModulePosition(MDPartsDatabaseItem parent, DMPartAssemblyModulePosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartMountingPanelPosition
    {
        internal unsafe MDPartMountingPanelPosition(MDPartsDatabaseItem parent, DMPartMountingPanelPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartPartConstructionPosition
    {
        internal unsafe MDPartPartConstructionPosition(MDPartsDatabaseItem parent, DMPartPartConstructionPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }

    public partial class MDPartSafetyRelatedValuePosition
    {
        /// <summary>
        /// The safety-related value accessors below all read and write this one record.
        /// </summary>
        internal unsafe MDPartSafetyRelatedValuePosition(MDPartsDatabaseItem parent, DMArticleSafetyRelatedValuePosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            // Once this has run, m_pData is null, and the accessors below would pass null to the
            // native calls.
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }

        private unsafe string getString(ushort id)
        {
            // A missing value gives "". The cast throws InvalidCastException if the id holds a
            // value that is not a string.
            return (string)NativeMasterData.GetPositionValue(this.m_pData, id) ?? "";
        }

        private unsafe void setString(ushort id, string value)
        {
            // The value is written first and the item is then marked changed, even when the new
            // text equals the old one.
            NativeMasterData.SetPositionValue(this.m_pData, id, value);
            this.SetModified();
        }

        private unsafe MultiLangString getMultiLangString(ushort id)
        {
            // A value that is missing or not a MultiLangString gives an empty MultiLangString. For
            // example, an id holding a plain string reads back as empty.
            return NativeMasterData.GetPositionValue(this.m_pData, id) as MultiLangString ?? new MultiLangString();
        }

        private unsafe void setMultiLangString(ushort id, MultiLangString value)
        {
            // Like setString, this writes through the record and then marks the item changed.
            NativeMasterData.SetPositionValue(this.m_pData, id, value);
            this.SetModified();
        }
    }

    public partial class MDPartSupportBarPosition
    {
        /// <summary>
        /// Support bars follow the same ownership as the other positions: the record comes from the
        /// parent and this object deletes it in Free.
        /// </summary>
        internal unsafe MDPartSupportBarPosition(MDPartsDatabaseItem parent, DMPartSupportBarPosition* pData)
            : base(parent)
        {
            this.m_pData = pData;
        }

        private unsafe void Free()
        {
            if (this.m_pData != null)
            {
                NativeMasterData.DeletePosition(this.m_pData);
                this.m_pData = null;
            }
        }
    }
}
