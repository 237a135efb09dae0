/*
 * Wraps a native DMArticleSafetyRelatedValuePosition record as a child data object of a parts
 * database item. It exposes seven of its properties as typed accessors, each keyed by a fixed
 * numeric property id and routed through the inherited get and set helpers. Disposal releases the
 * record through Destroy or Free, then always runs the base disposal.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDPartSafetyRelatedValuePosition : MDPartsDatabaseItemChildData
    {
        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// The getter and setter pass the same id, 40321, to the inherited multi-language helpers,
        /// so a value written here is read back here. Hierarchy2 to Hierarchy5 follow with 40322 to
        /// 40325 in order.
        /// </summary>
        public Quadato.DorvaLix.Base.MultiLangString Hierarchy1
        {
            get
            {
                return this.getMultiLangString(40321);
            }
            set
            {
                this.setMultiLangString(40321, value);
            }
        }

        /// <summary>
        /// Uses id 40322 for both directions. It is the next id after Hierarchy1.
        /// </summary>
        public Quadato.DorvaLix.Base.MultiLangString Hierarchy2
        {
            get
            {
                return this.getMultiLangString(40322);
            }
            set
            {
                this.setMultiLangString(40322, value);
            }
        }

        public Quadato.DorvaLix.Base.MultiLangString Hierarchy3
        {
            get
            {
                return this.getMultiLangString(40323);
            }
            set
            {
                this.setMultiLangString(40323, value);
            }
        }

        public Quadato.DorvaLix.Base.MultiLangString Hierarchy4
        {
            get
            {
                return this.getMultiLangString(40324);
            }
            set
            {
                this.setMultiLangString(40324, value);
            }
        }

        /// <summary>
        /// The last hierarchy level uses 40325. The numbering is not continuous after this, since
        /// PL uses 40329.
        /// </summary>
        public Quadato.DorvaLix.Base.MultiLangString Hierarchy5
        {
            get
            {
                return this.getMultiLangString(40325);
            }
            set
            {
                this.setMultiLangString(40325, value);
            }
        }

        /// <summary>
        /// Unlike the hierarchy properties, this is a plain string and goes through getString and
        /// setString with id 40329.
        /// </summary>
        public string PL
        {
            get
            {
                return this.getString(40329);
            }
            set
            {
                this.setString(40329, value);
            }
        }

        /// <summary>
        /// A plain string property at id 40330, the id right after PL.
        /// </summary>
        public string SILCL
        {
            get
            {
                return this.getString(40330);
            }
            set
            {
                this.setString(40330, value);
            }
        }

        /// <summary>
        /// The pointer type is DMArticleSafetyRelatedValuePosition. It is returned without any
        /// check.
        /// </summary>
        internal unsafe DMArticleSafetyRelatedValuePosition* Data
        {
            get
            {
                return this.m_pData;
            }
        }

        /// <summary>
        /// Destroy or Free runs first, then the finally makes base.Dispose run with the same flag,
        /// even if the release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.Free();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        
        private unsafe DMArticleSafetyRelatedValuePosition* m_pData;
    }
}

#pragma warning restore 1591
