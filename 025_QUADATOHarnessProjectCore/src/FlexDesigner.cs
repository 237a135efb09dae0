/*
 * Builds a harness or cable designer that filters organizer occurrences by an electric
 * configuration, refreshes their visibility and bundle geometry, and assembles the occurrence set
 * for a nailboard. UpdateElConfigurations may first set visibility through SetVisibility with
 * automatic visibility propagation switched off, then recomputes bundle radii depth-first and
 * refreshes bundle colors. For the nailboard, the slaved occurrences of a harness are filtered by
 * configuration into one dictionary keyed by ID. Five Prepare steps then add or remove entries in
 * that dictionary in a fixed order, and each step sees what the earlier ones left. The current
 * configuration ID lives in the designer's data object, and configurations are looked up on the
 * project variant after a full read.
 */
using System;
using QUADATO.Harness.MathLib.Extensions;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Core.Tasks;

using CodeGen = QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Extensions;
using System.Xml.Linq;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Abstract Harness or cable designer base (derived from FlexBaseDesigner).
    /// </summary>
    public abstract partial class FlexDesigner : FlexBaseDesigner
    {
        private const string HARNESSES_DATA = "harnesses";
        private const string CABLEUNITS_DATA = "cusids";
        [NonSerialized]
        private ElectricConfiguration _activeElectricalConfig = null;
        [NonSerialized]
        private TaskList _tasks ;
        [NonSerialized]
        private const string TASK_DATA = "tasks";
        [NonSerialized]
        private bool _cameraRepaired;

        public abstract string LrsKeyTemplateFilt { get; }
        public abstract ArrangeType GetArrangeType();
        public event EventHandler BeforeSaveAs;
        public event EventHandler AfterSaveAs;

        public FlexDesigner()
        { }

        /// <summary>
        /// Only this constructor allocates the task list.
        /// </summary>
        public FlexDesigner(string name, FlexProject project) :
            base(name, project)
        {
            _tasks = new TaskList();
        }

        /// <summary>
        /// Delegates to the occurrence's own membership test, using the designer's stored
        /// configuration rather than the current configuration ID.
        /// </summary>
        public bool IsPartOfConfiguration(BaseOccurrence occ)
        {
            return occ.IsPartOfConfiguration(_activeElectricalConfig);
        }

        /// <summary>
        /// With showAll set, the configuration is not consulted at all and every occurrence counts
        /// as included; SetVisibility uses this when the configuration has no options.
        /// </summary>
        bool IsPartOfConfiguration(BaseOccurrence occ, bool showAll, ElectricConfiguration currentConfiguraion)
        {
            if (showAll)
            {
                return true;
            }
            return occ.IsPartOfConfiguration(currentConfiguraion);
        }        

        /// <summary>
        /// Copies the matches into a new list, so callers can change the result without touching
        /// the organizer; order follows GetOrganizerOccurrences.
        /// </summary>
        public override IEnumerable<BaseOccurrence> GetOrganizerOccurrencesFilteredByConfig()
        {

            List<BaseOccurrence> occs = new List<BaseOccurrence>();
            foreach (BaseOccurrence o in GetOrganizerOccurrences())
            {
                if (IsPartOfConfiguration(o))
                {
                    occs.Add(o);
                }
            }

            return occs;
        }        

        /// <summary>
        /// Same filtering as the parameterless overload, but only over this designer's occurrences
        /// of the given type.
        /// </summary>
        public List<BaseOccurrence> GetOrganizerOccurrencesFilteredByConfig(Type filter)
        {
            List<BaseOccurrence> occs = new List<BaseOccurrence>();
            foreach (BaseOccurrence o in GetOrganizerOccurrences(ID, filter))
            {
                if (IsPartOfConfiguration(o))
                {
                    occs.Add(o);
                }
            }
            return occs;
        }

        /// <summary>
        /// Returns null when the project has no variant for this designer or when no configuration
        /// has an Id equal to the argument; if several share the Id, the first in ElConfigurations
        /// wins.
        /// </summary>
        public ElectricConfiguration GetElectricalConfig(string id)
        {
            var project = Project.GetVariant(this);
            if (project == null)
            {
                return null;
            }
            // A partly read variant may not have its configurations loaded yet, so a full read is
            // forced before searching.
            if (project.ReaderStatus != DataReaderStatus.Full)
            {
                project.Read(DataReaderRequest.Full);
            }

            ElectricConfiguration pc = null;
            foreach (ElectricConfiguration el in project.ElConfigurations)
            {
                if (el.Id == id)
                {
                    pc = el;
                    break;
                }
            }
            return pc;
        }

        /// <summary>
        /// Returns null when the stored ID matches no configuration of the variant.
        /// </summary>
        public ElectricConfiguration GetCurrentElectricalConfig()
        {
            return GetElectricalConfig(CurrentElConfigurationID);
        }

        public string CurrentElConfigurationID
        {
            get
            {
                // Without a data object there is no stored selection, and the getter reports an
                // empty ID.
                if (_data==null)
                {
                    return string.Empty;
                }
                return (_data as FlexDesignerData).CurrentElConfigurationID;
            }
            set
            {
                // Setting the ID while no data object is attached is silently ignored.
                if (_data!=null)
                {
                    (_data as FlexDesignerData).CurrentElConfigurationID = value;
                    // Runs only after the new ID is stored in the data object.
                    SetCurrentElectricalConfig(value);
                }
            }
        }

        /// <summary>
        /// Updates display and PnP job graphics, according to the electric configuration.
        /// </summary>
        /// <param name="changeVisibility">If true, the electrical options are applied to the visibility
        /// of the occurrences before the update, otherwise the current visibility setting of the occurrences is used for the update.</param>
        /// <remarks>
        /// This method should be called by the user for the final update, after configuring the electrical occurrences.
        /// </remarks>
        public void UpdateElConfigurations(ElectricConfiguration currentConfiguration, bool changeVisibility)
        {
            // Update visibility of occurrences according to Options
            if (changeVisibility)
            {
                // AutoPropagateVisibility is static, so its value is saved and switched off while
                // each occurrence's Visible is set. Otherwise one change could cascade to related
                // occurrences. The saved value is restored afterwards.
                bool saveAutoPropagation = BaseOccurrence.AutoPropagateVisibility;
                BaseOccurrence.AutoPropagateVisibility = false;
                SetVisibility(currentConfiguration);
                BaseOccurrence.AutoPropagateVisibility = saveAutoPropagation;
            }
            
            // Runs whether or not visibility was changed, so bundle geometry is refreshed on every
            // call.
            UpdateAllBundlesAndCPs();

            //check for bundle color update
            foreach (OccBundle b in GetOrganizerOccurrences<OccBundle, OccBundle>())
            {
                // Colors are refreshed after all diameters are recomputed.
                b.UpdateColor();
            }
            
        }

        /// <summary>
        /// Sets the visibility of Occurrences depending if they are part of the current Zusammenbau (electric config)
        /// </summary>
        /// <param name="currentConfiguration">Current Zusammenbau (electric config)</param>
        void SetVisibility(ElectricConfiguration currentConfiguration)
        {
            // True when there is no configuration or it has no options. In that case each eligible
            // occurrence simply takes its VisibleByUser value.
            bool showAll = (currentConfiguration?.ElOptions == null);
            // Only graphic occurrences with editable visibility that support electrical options
            // are touched. Example: with a configuration that has options, an occurrence outside
            // it with VisibleByUser true becomes hidden, while one inside it stays visible.
            GetOrganizerOccurrences().Where(occ => occ.VisibilityEditable() && occ.SupportElectricalOptions && ( occ is BaseGraphOcc)).ForEach(occ => { occ.Visible = IsPartOfConfiguration(occ, showAll, currentConfiguration) && occ.VisibleByUser; });
        }

        /// <summary>
        /// Starts only from bundles that are not themselves bundled; nested bundles are reached
        /// through the recursion in RecomputeBundleDiameter.
        /// </summary>
        public void UpdateAllBundlesAndCPs()
        {
            //propagate minimum bend radius on bundles
            foreach (OccBundle ob in GetOrganizerOccurrences<OccBundle,OccBundle>().Where((b)=>!b.IsBundled))
            {
                RecomputeBundleDiameter(ob);
            }
        }

        /// <summary>
        /// Post-order recursion: every sub-bundle is fully processed before the parent's radius is
        /// updated.
        /// </summary>
        void RecomputeBundleDiameter(OccBundle b)
        {
            foreach (OccBundle sb in b.GetSubBundles())
            {
                RecomputeBundleDiameter(sb);
            }

            // The radius is always updated; the remaining steps depend on loaded graphics and are
            // skipped without them.
            b.UpdateRadius();

            if (!b.GraphicLoaded)
            {
                return;
            }

            // Graphic-dependent updates run in this order: control point radius, minimum bend
            // radius, start and end vectors, then dimensions.
            b.UpdateCPRadius2();

            b.UpdateMinBendRadius();
            b.SetStartEndVectors();
            b.UpdateDimensions(); 
        }
       public bool ContainsOccurrenceID(string occID)
        {
            // Exact key lookup in the data's full occurrence dictionary, not limited to the
            // current configuration.
            return GetData().GetAllOccurrences().ContainsKey( occID);
        }

        /// <summary>
        /// Creates the list of occurrence relevant for the Nailboard.
        /// This list includes the drawings, harness, control points, and connector parts
        /// </summary>
        /// <returns>The list of relevant occurrences</returns>
        public List<BaseOccurrence> GetOrganizerOccurrencesForNailboard(OccHarness harness,ElectricConfiguration ecfg)
        {
            // Keyed by occurrence ID; Add throws ArgumentException if GetSlavedOccs yields two
            // occurrences with the same ID.
            Dictionary<string, BaseOccurrence> fullOccs = new Dictionary<string, BaseOccurrence>();

            // Get all Slaved occurrences
            foreach (BaseOccurrence occ in GetSlavedOccs(harness))
            {
                fullOccs.Add(occ.ID, occ);
            }

            // Filter the occurrences according to the configuratio
            Dictionary<string, BaseOccurrence> filteredOccs = FilterByElConfig(fullOccs, ecfg);

            // Prepare Bundles and CP's
            // It is important to work on the filtered even if new dictonnary will be generated by the Filter function
            //   every chunk of code should process after each other

            PrepareBundles(ref filteredOccs,ecfg);
            PrepareControlPoints(ref filteredOccs,ecfg);
            PrepareLeadingPathes(ref filteredOccs,ecfg);
            PrepareConnectors(ref filteredOccs,ecfg);
            PrepareWiresAndCables(ref filteredOccs,ecfg);

            List<BaseOccurrence> occs = new List<BaseOccurrence>();
            // Result order is the dictionary's enumeration order.
            occs.AddRange(filteredOccs.Values);
            
            return occs;
        }

        /// <summary>
        /// add the nodes of wires and cables
        /// add the conductor shield as OccShieldWIre
        /// </summary>
        public void PrepareWiresAndCables(ref Dictionary<string, BaseOccurrence> filteredOccs,ElectricConfiguration ecfg)
        {
            // Nodes are gathered in a separate dictionary because filteredOccs is being
            // enumerated, and adding to it inside the loop would throw InvalidOperationException.
            // The indexer keeps a node shared by several wires only once.
            Dictionary<string, BaseOccurrence> newOccs = new Dictionary<string, BaseOccurrence>();
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                if (occ is OccWire)
                {
                    OccWire w = occ as OccWire;                     
                    foreach(OccNode n in w.GetNodes())
                    {
                        newOccs[n.ID] = n;                        
                    }
                }
                // Not an else branch: an occurrence that is both a wire and a cable subpart
                // contributes nodes from both.
                if (occ is IOccCablesSubpart)
                {
                    var cs = (IOccCablesSubpart)occ;
                    foreach (OccNode n in cs.GetNodes())
                    {
                        newOccs[n.ID] = n;
                    }
                }
                {
                    // Conductor shields contribute their shield wire, so it is arranged along with
                    // the conductor.
                    OccCablesShieldGraphCond cond = occ as OccCablesShieldGraphCond;
                    if(cond != null)
                    {
                        if (cond.ShieldWire!=null)
                        {
                            // A shield wire with no parent harness is first added to the
                            // conductor's harness. This changes the model as a side effect of
                            // building the list.
                            if(cond.ShieldWire.GetParentHarness()== null)
                            {
                                //ugly workaround, for old projects, where the shield wire is not yet added to a harness
                                var hrns = cond.GetParentHarness();
                                hrns.AddOccurrencesToHarness(cond.ShieldWire);
                            }                            
                            newOccs[cond.ShieldWire.ID] = cond.ShieldWire;
                        }
                    }
                }
            }
            // Merge keeps existing entries; only IDs not yet present are added.
            foreach(BaseOccurrence o in newOccs.Values)
            {
                if (!filteredOccs.ContainsKey(o.ID))
                {
                    filteredOccs.Add(o.ID, o);
                }
            }
        }


        /// <summary>
        /// Filter the occurrences according to the selected  electric config.
        /// </summary>
        /// <param name="occs">The occurrences</param>
        /// <param name="ecfg">The electric configuration</param>
        /// <returns>The filtered occurrences</returns>
        Dictionary<string, BaseOccurrence> FilterByElConfig(Dictionary<string, BaseOccurrence> occs, ElectricConfiguration ecfg)
        {

            // The input instance itself is returned, not a copy, so later changes to the result
            // also change the argument.
            if (ecfg == null)
            {
                return occs;
            }

            Dictionary<string, BaseOccurrence> filteredOccs = new Dictionary<string, BaseOccurrence>(); 
            foreach (BaseOccurrence occ in occs.Values)
            {    
                if (occ.IsPartOfConfiguration(ecfg))
                {
                    filteredOccs.Add(occ.ID, occ);
                }
            }
            return filteredOccs;
        }

        /// <summary>
        /// Runs in three phases. It drops end, non-oriented and shared points whose first top path
        /// is an occurrence without a parent harness. Next it collects control points slaved to
        /// every remaining control path, replacing connection pins by their associated pins.
        /// Finally it adds those points together with their connectors, super pins or parent parts.
        /// It always returns true.
        /// </summary>
        private bool PrepareControlPoints(ref Dictionary<string, BaseOccurrence> filteredOccs,ElectricConfiguration ecfg)
        {

            // Removing the Control points, that belong to an other wire : this can only occur for non visible objects

            List<BaseOccurrence> rCPs = new List<BaseOccurrence>();
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                if ((occ is OccEndPoint) || (occ is OccNonOrientedControlPoint) || (occ is OccSharedPoint))
                {
                    // The three types all convert to OccControlPoint, and the condition above
                    // guarantees one cast succeeds.
                    OccControlPoint sp = occ as OccEndPoint;
                    if(sp == null)
                    {
                        sp = occ as OccNonOrientedControlPoint;
                    }
                    if(sp == null)
                    {
                        sp = occ as OccSharedPoint;
                    }
                    if(sp != null)
                    {
                        IControlPath path = sp.GetTopPath_First();
                        // Paths that are not occurrences are left alone; only occurrence paths are
                        // checked for a parent harness.
                        if (Utils.ObjectIs<BaseOccurrence>(path))
                        {
                            if (((BaseOccurrence)path).GetParentHarness() == null)
                                rCPs.Add(occ);
                        }
                    }
                }
            }


            // Removal happens after the loop because the dictionary cannot change while it is
            // enumerated.
            foreach (BaseOccurrence tmpOcc in rCPs)
            {
                filteredOccs.Remove(tmpOcc.ID);
            }

            // Adding the Control points, that lile between the filtered wires
            Dictionary<string, BaseOccurrence> tmpCpOccs = new Dictionary<string, BaseOccurrence>();
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                IControlPath path = occ as IControlPath;
                if (path != null)
                {
                    foreach (OccControlPoint cp in GetSlavedOccsIs<OccControlPoint, OccControlPoint>(path as BaseOccurrence))
                    {
                        // Checking both dictionaries keeps each control point once, even when
                        // several paths share it.
                        if (!filteredOccs.ContainsKey(cp.ID) && !tmpCpOccs.ContainsKey(cp.ID))
                            tmpCpOccs.Add(cp.ID, cp);
                    }
                }
            }

            //  Adding the Pins of the attached connector.

            foreach (BaseOccurrence tmpCp in new List<BaseOccurrence>(tmpCpOccs.Values))
            {
                OccConnectionPin cp = tmpCp as OccConnectionPin;
                if (cp!=null)
                {
                    // A connection pin itself is not added; only its associated pins take its
                    // place.
                    tmpCpOccs.Remove(cp.ID);
                    foreach (BaseOccurrence pin in cp.GetAssociatedPins())
                    {
                        if (!filteredOccs.ContainsKey(pin.ID) && !tmpCpOccs.ContainsKey(pin.ID))
                            tmpCpOccs.Add(pin.ID, pin);
                    }
                }
            }

            foreach (BaseOccurrence occ in tmpCpOccs.Values)
            {
                // Fresh per occurrence; it collects the parts that must accompany this pin, and
                // null entries are skipped below.
                List<BaseOccurrence> tmpOccs = new List<BaseOccurrence>();
                if (!filteredOccs.ContainsKey(occ.ID))
                    filteredOccs.Add(occ.ID, occ);
                if (occ is IOccPin)
                {
                    // A super pin brings its connector and all pins slaved to it.
                    OccSuperPin sp = occ as OccSuperPin;
                    if (sp != null)
                    {
                        tmpOccs.Add(sp.Connector);
                        foreach (IOccPin pin in GetSlavedOccsIs<IOccPin, IOccPin>(sp))
                        {
                            tmpOccs.Add(pin as BaseOccurrence);
                        }
                    }
                    OccPin op = occ as OccPin;
                    if (op != null)
                    {
                        if(op.Connector!=null)
                        tmpOccs.Add(op.Connector);
                    }
                    // A virtual pin brings its parent part, and its super pin as well when that
                    // parent is a connector.
                    OccVirtualPin VirtualPin = occ as OccVirtualPin;
                    if (VirtualPin != null)
                    {
                        tmpOccs.Add(VirtualPin.PinParentPart);
                        if(VirtualPin.PinParentPart is OccConnector)
                        {
                            if(VirtualPin.SuperPin!=null)
                            tmpOccs.Add(VirtualPin.SuperPin);
                        }
                    }
                }
                foreach (BaseOccurrence o in tmpOccs)
                {
                    if (o != null && (!filteredOccs.ContainsKey(o.ID)))
                    {
                        filteredOccs.Add(o.ID, o);                        
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Interface to prepare Connectors to be arranged
        /// </summary>
        public bool PrepareConnectors(ref Dictionary<string, BaseOccurrence> filteredOccs,ElectricConfiguration ecfg)
        {            
            // check all superpin are correclty filtered
            Dictionary<string, BaseOccurrence> tmpOccs = new Dictionary<string, BaseOccurrence>();
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                if (occ is OccSuperPin)
                {
                    var conn = (occ as OccSuperPin).Connector;
                    if(conn!=null)
                    {
                        if(!filteredOccs.ContainsKey(conn.ID) && !tmpOccs.ContainsKey(conn.ID))
                        {
                            tmpOccs.Add(conn.ID,conn);
                        }
                    }
                }
            
            }
            // The first pass's additions are merged before the second pass, so connectors added
            // here are also seen when wires are scanned.
            foreach (BaseOccurrence o in tmpOccs.Values)
            {
                if (!filteredOccs.ContainsKey(o.ID))
                {
                    filteredOccs.Add(o.ID, o);
                }
            }
            // Add pined connector for add pins to the list of the occurrences to be arranged
            tmpOccs = new Dictionary<string, BaseOccurrence>();
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                if (occ is IOccWire)
                {         
                    IOccWire w = occ as IOccWire;                     
                    foreach (BaseOccurrence endingOcc in w.GetEndingPins())
                    {                        
                        if (endingOcc.IsTypeof<OccConnectionPin>() && (!tmpOccs.ContainsKey(endingOcc.ID)))
                        {
                            tmpOccs.Add(endingOcc.ID, endingOcc);
                        }
                        // Each ending pin is treated as an IOccPin, and its parent part is
                        // collected once.
                        BaseOccurrence parentOcc = ((endingOcc as IOccPin).PinParentPart);
                        if (parentOcc  != null && (!tmpOccs.ContainsKey(parentOcc.ID)))
                        {
                            tmpOccs.Add(parentOcc.ID, parentOcc);
                        }
                    }
                }
            }

            foreach (BaseOccurrence occ in tmpOccs.Values)
            {                
                OccConnector conn = occ as OccConnector;
                if (conn != null)
                {                    
                    // A connector with super pins contributes those super pins and their pins. Its
                    // GraphicalPins are used only when it has no super pins.
                    if (conn.SuperPins.Count > 0)
                    {
                        foreach (BaseOccurrence sPin in conn.SuperPins)
                        {
                            if (!filteredOccs.ContainsKey(sPin.ID))
                            {
                                filteredOccs.Add(sPin.ID, sPin);
                            }
                            foreach (BaseOccurrence pin in (sPin as OccSuperPin).Pins)
                            {
                                if (!filteredOccs.ContainsKey(pin.ID))
                                {
                                    filteredOccs.Add(pin.ID, pin);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (BaseOccurrence pin in conn.GraphicalPins)
                        {
                            if (!filteredOccs.ContainsKey(pin.ID))
                            {
                                filteredOccs.Add(pin.ID, pin);
                            }
                        }
                    }
                }

                OccSplice sp = occ as OccSplice;
                if (sp != null)
                {
                    foreach (BaseOccurrence pin in sp.Pins)
                    {
                        if (!filteredOccs.ContainsKey(pin.ID))
                        {
                            filteredOccs.Add(pin.ID, pin);
                        }
                    }
                }

                // Connection pins gathered from wire endings are expanded into their pins, not
                // into associated pins as in PrepareControlPoints.
                OccConnectionPin cp = occ as OccConnectionPin;
                if(cp!=null)
                {
                    foreach(BaseOccurrence p in cp.Pins)
                    {
                        if(!filteredOccs.ContainsKey(p.ID))
                        {
                            filteredOccs.Add(p.ID, p);
                        }
                    }
                }
                // The collected part or connection pin itself is added last.
                if (!filteredOccs.ContainsKey(occ.ID))
                {
                    filteredOccs.Add(occ.ID, occ);
                }
            }
            return true;
        }



        /// <summary>
        /// Removes control paths of near-zero length, so their crossing bundles are never
        /// collected. It then adds bundles crossing the remaining paths and the virtual wires
        /// slaved to flat cables. It always returns true.
        /// </summary>
        private bool PrepareBundles(ref Dictionary<string, BaseOccurrence> filteredOccs, ElectricConfiguration ecfg)
        {
            // Adding the bundle crossing the filtered control pathes

            List<BaseOccurrence> tmpOccs_first = new List<BaseOccurrence>();
            // ToArray is needed for the loop consistantcy
            foreach (BaseOccurrence occ in filteredOccs.Values.ToArray())
            {
                if (occ is OccControlPath)
                {
                    OccControlPath cp =occ as OccControlPath;
                    // A tolerance of 1e-12: a path with RawLength 0 is removed, while one of 0.5
                    // keeps its crossing bundles.
                    if (cp.RawLength_VH.NumVal.IsCloseToZero(1e-12))
                    {
                        filteredOccs.Remove(cp.ID);
                    }
                    else
                    {
                        foreach (BaseOccurrence ob in cp.GetAllCrossingBundles())
                        {
                            if (!filteredOccs.ContainsKey(ob.ID))
                            {
                                tmpOccs_first.Add(ob);
                            }
                        }
                    }
                }
            }

            // Adding the bundle wire hosting flat cable
            List<BaseOccurrence> tmpOccs_second = new List<BaseOccurrence>();
            // Sees the set after zero-length paths are removed but before crossing bundles are
            // added.
            foreach (BaseOccurrence occ in filteredOccs.Values)
            {
                if (occ is OccFlatCable)
                {
                    foreach(OccVirtualWire wire in GetSlavedOccs<OccVirtualWire,OccVirtualWire>(occ))
                    {                        
                        if (!filteredOccs.ContainsKey(wire.ID))
                        {
                            tmpOccs_second.Add(wire);
                        }
                    } 
                }
            }

      
            // Adding the collected bundles
            foreach (BaseOccurrence occ in tmpOccs_first)
            {
                // Crossing bundles can be listed several times, once per path they cross; the
                // check adds each only once.
                if (!filteredOccs.ContainsKey(occ.ID))
                {
                    filteredOccs.Add(occ.ID, occ);
                }
            }

            // Adding the missing bundles
            foreach (BaseOccurrence occ in tmpOccs_second)
            {
                if (!filteredOccs.ContainsKey(occ.ID))
                {
                    filteredOccs.Add(occ.ID, occ);
                }

            }
            return true;           
        }

        /// <summary>
        /// For each leading part, it finds the master leading part through a VirtualPath_Slave
        /// relation, falling back to RealPath_Slave. A master inside a harness brings all its
        /// leading points and paths. Otherwise its paths are removed, and only points with a
        /// disconnect relation are kept or added. It always returns true.
        /// </summary>
        private bool PrepareLeadingPathes(ref Dictionary<string, BaseOccurrence> filteredOccs, ElectricConfiguration ecfg)
        {
            List<BaseOccurrence> tmpOccs = new List<BaseOccurrence>();
            List<BaseOccurrence> occsToRemove = new List<BaseOccurrence>();
            bool inHarness = false;
            //ToList is need because filteredOccs should not change during enumeration
            var occurereces = new List<BaseOccurrence>();
            // Enumerates a copy because later loops change filteredOccs.
            occurereces.AddRange(filteredOccs.Values);
            foreach (BaseOccurrence occ in occurereces)
            {
                // Picks the occurrence if it is any of the three leading-part types, otherwise
                // null.
                BaseOccurrence ownOcc = (occ as OccEndPointLeadingPart) ?? (occ as OccPointLeadingPart) ?? (occ as OccVirtualLeadingPath) as BaseOccurrence;

                if (ownOcc != null)
                {
                    OccLeadingPart masterOcc = GetMasterOccsFirst(ownOcc, RelationType.VirtualPath_Slave) as OccLeadingPart ?? GetMasterOccsFirst(ownOcc, RelationType.RealPath_Slave) as OccLeadingPart;
                    
                    if (masterOcc != null )
                    {
                        // Reassigned for every master before use, so no value carries over from an
                        // earlier occurrence.
                        inHarness = masterOcc.GetParentHarness() != null;
                        foreach (BaseOccurrence po in masterOcc.AllLeadingPoints)
                        {
                            if (!inHarness)
                            {
                                // The relation lookup goes through the point's own organizer.
                                // Points without a disconnect master are removed outside a
                                // harness, while those with one are added.
                                if(po.ParentOrganizer.GetMasterOccs(po,RelationType.GraphVirtualPath_Disconnect_Relation).Count ==0 )
                                {
                                    if (filteredOccs.ContainsKey(po.ID))
                                    {
                                        occsToRemove.Add(po);
                                    }
                                }
                                else
                                {
                                    if (!filteredOccs.ContainsKey(po.ID))
                                    {
                                        tmpOccs.Add(po);
                                    }
                                }
                                
                            }
                            else
                            {
                                if (!filteredOccs.ContainsKey(po.ID))
                                {
                                    tmpOccs.Add(po);
                                }
                            }

                        }

                        foreach (BaseOccurrence path in masterOcc.LeadingPaths)
                        {
                            if (!inHarness)
                            {
                                if (filteredOccs.ContainsKey(path.ID))
                                {
                                    occsToRemove.Add(path);
                                }
                            }
                            else
                            {
                                if (!filteredOccs.ContainsKey(path.ID))
                                {
                                    tmpOccs.Add(path);
                                }
                            }
                        }
                    }
                }
            }
            
            // Additions are applied before removals. If one master adds an occurrence and another
            // marks it for removal, the removal wins.
            foreach (BaseOccurrence occ in tmpOccs)
            {
                if (!filteredOccs.ContainsKey(occ.ID))
                {
                    filteredOccs.Add(occ.ID, occ);
                }
            }

            // The key check tolerates an occurrence queued for removal more than once.
            foreach (BaseOccurrence occ in occsToRemove)
            {
                if (filteredOccs.ContainsKey(occ.ID))
                {
                    filteredOccs.Remove(occ.ID);
                }
            }

            return true;

        }


    }
}
