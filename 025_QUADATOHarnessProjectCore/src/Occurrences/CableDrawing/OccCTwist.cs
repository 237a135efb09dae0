using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;



namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    ///-------------------------------------------------
    /// <summary>
    /// class to represent a ctwist on the schematic
    /// </summary>
    //---------------------------------------------------

    [CodeGenAttributes.ApiClass(ApiName = "OccCdCablesTwist", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.ObjectAndVariant)]
    [SerializedClass("occctwist")]
    [Serializable]
    public class OccCTwist : OccCCableTopLayer, IControlPathWithContent
    {

        #region Constructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <since>V2.7 SP1</since>
        //---------------------------------------------------------------------
        public OccCTwist()
        {
            // Both constructors set the twist type.
            Initialize();
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="organizer">Super ordinated cable drawing.</param>
        /// <since>V2.7 SP1</since>
        //---------------------------------------------------------------------
        public OccCTwist(FlexCableDrawing organizer)
            : base(organizer)
        {
            // Runs after the base constructor, so the type set here wins.
            Initialize();
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes the cable twist.
        /// </summary>
        /// <since>V2.7 SP1</since>
        //---------------------------------------------------------------------
        void Initialize()
        {
            // Must match CableElementType, which always returns cTWIST.
            _type = OCC_TYPE.cTWIST;
        }

        #endregion

        //--------------------------------------------------------------
        /// <summary>
        /// Returns a R2DCControlPathSegment that can represent this element
        /// </summary>
        //--------------------------------------------------------------
        public override R2DCControlPathSegment GetCpathRenderable()
        {
            // A new twist renderable is created on every call.
            return new R2DCTwist();
        }

        //-------------------------------------------------
        /// <summary>
        /// Returns display configuration for this occurrence
        /// </summary>
        /// <param name="displayConfig">Display configuration used to access settings</param>
        /// <returns>Display configuration</returns>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        /// <developmentTableRow>OccCdCableTwist - </developmentTableRow>
        //-------------------------------------------------
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // A null configuration gives null settings.
            if (displayConfig == null)
            {
                return null;
            }
            // Twists read the CableTwist settings group.
            return displayConfig.AsCableDrawingDisplayConfiguration.CableTwist;
        }

        #region Public Properties

        //---------------------------------------------------------------------------
        /// <summary>
        /// Returns this element's type
        /// </summary>
        //---------------------------------------------------------------------------
        public override OCC_TYPE CableElementType
        {
            get
            {
                // Kept equal to the type set in Initialize.
                return OCC_TYPE.cTWIST;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// returns whether or not this is something that can contain other stuff
        /// </summary>
        //-------------------------------------------------------------------------
        public override bool IsContentControlPath
        {
            get
            {
                // A twist groups cables, so it reports that it holds contents.
                return true;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// En.: Returns this as a Control path with content, or null if not possible<br />
        /// De.: Gibt dies als Kontrollpfad mit Inhalt zurück, oder null falls nicht möglich<br />
        /// </summary>
        //-------------------------------------------------------------------------
        public override IControlPathWithContent AsControlPathWithContent
        {
            get
            {
                // Returns this, matching IsContentControlPath being true.
                return this;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// En.: Returns all the contents for the specified hierarchy level<br />
        /// De.: Gibt alle der angegebenen Hierarchie-Ebene Inhalte zurück<br />
        /// </summary>
        //-------------------------------------------------------------------------
        public virtual System.Collections.Generic.IEnumerable<OccCControlPath> DirectContent
        {
            get
            {
                // Uses the same content lookup as shields, on the next hierarchy level only.
                return CableDrawingUtilities.CpathGetDirectContent(this);
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// En.: Returns all the contents directly assigned and contained in sub control paths<br />
        /// De.: Gibt alle direkt zugeordnet Inhalte und enthalten in Sub Control Pfade zurück<br />
        /// </summary>
        //-------------------------------------------------------------------------
        public virtual System.Collections.Generic.IEnumerable<OccCControlPath> AllContent
        {
            get
            {
                // Includes contents of nested control paths.
                return CableDrawingUtilities.CpathGetAllContent(this);
            }
        }

        #endregion
    }
}
