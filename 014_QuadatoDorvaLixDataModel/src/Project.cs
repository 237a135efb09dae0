using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Class project.</summary>
    public partial class Project : StorableObject, IArticleUser
    {
        private PagesFilter m_pFilter;
        /// <summary>
        /// Starts at zero in the default constructor; used by the locking code of this partial
        /// class.
        /// </summary>
        private int m_nLockCount;

        private void DisposeManaged()
        {
            // The filter is disposed with the project, including one assigned through the setter,
            // so a filter must not be shared with another project.
            PagesFilter pagesFilter = this.m_pFilter;
            if (pagesFilter == null)
                return;
            ((IDisposable)pagesFilter).Dispose();
        }

        private void DisposeUnmanaged()
        {
        }

        private protected unsafe Project(ProjectHandle* handle)
          : base((BaseHandle*)handle)
        {
        }

        /// <summary>Default constructor.</summary>
        public Project()
        {
            this.m_pFilter = null;
            this.m_nLockCount = 0;
        }

        /// <summary>Gets access to properties of the project.</summary>
        public ProjectPropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = this.properties;
                if (universalPropertyList == null)
                    universalPropertyList = this.createPropertyList();
                return (ProjectPropertyList)universalPropertyList;
            }
        }

        /// <summary>Gets or sets the pages filter of the project.</summary>
        public PagesFilter Filter
        {
            get
            {
                // Created lazily on first read, so the getter never returns null unless null was
                // set afterwards.
                if (this.m_pFilter == null)
                    this.m_pFilter = new PagesFilter();
                return this.m_pFilter;
            }
            set
            {
                // Replaces the filter without disposing the old one; the old filter is no longer
                // disposed by this project.
                this.m_pFilter = value;
            }
        }

        /// <summary>Gets the layer table of the project.</summary>
        public GraphicalLayerTable LayerTable
        {
            get
            {
                // Each read makes a new wrapper bound to this project.
                return new GraphicalLayerTable(this);
            }
        }

        /// <summary>Adds an article reference to the project.</summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount)
        {
            return this.AddArticleReference(strArticleNR, strVariantNR, nCount, false);
        }

        /// <summary>Adds an article reference with the first variant and a count of one.</summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR)
        {
            // Uses variant "1" and a count of 1.
            return this.AddArticleReference(strArticleNR, "1", 1u);
        }

        /// <summary>Gets the project settings.</summary>
        public ProjectSettings Settings
        {
            get
            {
                // A new settings object is made per read; it is IDisposable, so callers holding it
                // should dispose it.
                return new ProjectSettings(this);
            }
        }

        /// <summary>Gets the device tag check settings.</summary>
        public Project.DeviceTagSettings DeviceTagConfig
        {
            get
            {
                return new Project.DeviceTagSettings(this);
            }
        }

        /// <summary>Gets the project sections.</summary>
        public unsafe ProjectSections Sections
        {
            get
            {
                // Wraps the database id of this project; the ProjectSections constructor calls
                // into the native layer on each read.
                return new ProjectSections(Module1.rro((DMHandleBase*)this.getHandle()));
            }
        }

        internal void StoreArticles(ArrayList arrArticles)
        {
            this.StoreArticles(arrArticles, false);
        }

        internal static ushort getStaticTypeId()
        {
            return Module1.uml();
        }

        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            Module1.vot(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            ProjectPropertyList projectPropertyList = new ProjectPropertyList(this);
            this.properties = projectPropertyList;
            return projectPropertyList;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>Characteristic types of projects.</summary>
        public enum FunctionGroup
        {
            /// <summary>Structural parts sheets.</summary>
            Page,
            /// <summary>The general functions of the device without the definition of functional groups.</summary>
            Common,
            /// <summary>The interface is omitted in the circuit diagram representation.</summary>
            Terminal,
            /// <summary>Interface omitted for a terminal diagram representation.</summary>
            Plug,
            /// <summary>Empty symbol.</summary>
            BlackBox,
            /// <summary>A cable.</summary>
            Cable,
            /// <summary>Interface.</summary>
            InterruptionPoint,
            /// <summary>Bus (bus signal).</summary>
            Bus,
            /// <summary>Function fluid (pipe).</summary>
            Fluid,
            /// <summary>Function fluid pipe distributor, piping other functions fan out from this one.</summary>
            FluidDistributor,
            /// <summary>Another function machine.</summary>
            MechanicalDevice,
            /// <summary>Function (box) positions.</summary>
            LocationBox,
        }

        /// <summary>The hierarchical organization of structures.</summary>
        public enum Hierarchy
        {
            /// <summary>I.e. organization of elements according to the structure of rafting function or aggregate.</summary>
            Functional,
            /// <summary>Structure of the enterprise. System Plant Designation.</summary>
            Plant,
            /// <summary>Location of the habitat.</summary>
            Place,
            /// <summary>The location of specific premises.</summary>
            Location,
            /// <summary>System of designation by printing.</summary>
            Installation,
            /// <summary>Each place is an building society.</summary>
            Document,
            /// <summary>Native method drawing hierarchy of objects.Used for external objects.</summary>
            UserDef,
            /// <summary>You cannot set the structure id hierarchies.</summary>
            NotSpecified = -1,
        }

        /// <summary>Relative position of the new base point.</summary>
        public enum LocationRelativePosition
        {
            /// <summary>Place above the buildings, which includes information.</summary>
            Before,
            /// <summary>Put below the issued Places.</summary>
            After,
        }

        /// <summary>Sequencing of locations.</summary>
        public enum LocationSortOrder
        {
            /// <summary>In reverse order placed in the document.</summary>
            Back,
            /// <summary>Alphabetically location IDs.</summary>
            Alphabetic,
        }

        /// <summary>Project type.</summary>
        public enum ProjectType
        {
            /// <summary>A regular scheme project.</summary>
            Schematic = 1,
            /// <summary>Project macros.</summary>
            Macro = 2,
        }

        /// <summary>Control load of the project.</summary>
        public partial class DeviceTagSettings
        {
            private ProjectSettings settings;

            /// <summary>Activating inspection device tags.</summary>
            public bool EnableSyntaxCheck
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Settings are addressed by dotted path; the trailing 0 is passed unchanged to
                    // every getter and setter here.
                    return this.settings.GetBoolSetting("XDtcDeviceTagCheck.Hierarchy.ActivateDeviceTagCheck", 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.settings.SetBoolSetting("XDtcDeviceTagCheck.Hierarchy.ActivateDeviceTagCheck", value, 0);
                }
            }

            /// <summary>Custom characters.</summary>
            public string UserCharacters
            {
                get
                {
                    return this.settings.GetStringSetting("XDtcDeviceTagCheck.Hierarchy.UserCharacters", 0);
                }
                set
                {
                    this.settings.SetStringSetting("XDtcDeviceTagCheck.Hierarchy.UserCharacters", value, 0);
                }
            }

            /// <summary>Use custom characters.</summary>
            public bool AllowUserCharacters
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.settings.GetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowUserCharacters", 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.settings.SetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowUserCharacters", value, 0);
                }
            }

            /// <summary>Using blockers.</summary>
            public bool AllowedLetters
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.settings.GetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowedLetters", 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.settings.SetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowedLetters", value, 0);
                }
            }

            /// <summary>Use of special characters.</summary>
            public bool AllowSpecialCharacters
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.settings.GetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowSpecialCharacters", 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.settings.SetBoolSetting("XDtcDeviceTagCheck.Hierarchy.AllowSpecialCharacters", value, 0);
                }
            }

            /// <summary>Numbers using only dynamically (with no alphabetic characters).</summary>
            public bool PlantDesignationNumbersOnly
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.settings.GetBoolSetting("XDtcDeviceTagCheck.Hierarchy.PlantDesignationNumbersOnly", 0);
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.settings.SetBoolSetting("XDtcDeviceTagCheck.Hierarchy.PlantDesignationNumbersOnly", value, 0);
                }
            }
        }

        /// <summary>Main creature project.</summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 14,
        }
    }

}
