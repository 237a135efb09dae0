/*
 * Decides whether an occurrence still lacks a required attached part (wire terminal, cavity plug,
 * cavity seal or multiple-pin seal) and, when run, places that part. The constructors store the
 * requested part type and put the parent's name in Entity. IsActual later recomputes Entity and
 * Message and re-checks the requirement, using the static TestPin and TestMutiplePinSealRequired
 * helpers. Those helpers derive each need from the pin's or component's required flags and from
 * whether a wire or the part is already attached. Execute passes the occurrence and part type to
 * TaskAttachedPartPlaceBase.PlaceAttachedPart.
 */
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Signals that a unit is missing some sort of attached part, such as
    /// Plugs, Seals, Terminals, or Terminals on Pin
    /// </summary>
    class TaskRequiredAttachedPart : OccTaskInfo 
    {
        /// <summary>
        /// A null parent becomes a null parent name, so Entity starts out null.
        /// </summary>
        public TaskRequiredAttachedPart(BaseOccurrence occ, BaseOccurrence parent, OCC_TYPE typ )
            : this(occ, parent != null ? parent.Name : null, typ)
        {
        }

        /// <summary>
        /// The message is built from the shared _lrs template, the localized name of the part type
        /// and occ.Name, so occ must not be null here.
        /// </summary>
        public TaskRequiredAttachedPart(BaseOccurrence occ, string parentName, OCC_TYPE typ)
			: base(occ, TaskInfo.ComposeMessage(_lrs, LRS.Instance.GetEnum("Studio", typ), occ.Name))
		{
            // Always marked resolvable, because Execute places the part itself rather than needing
            // a replacement part.
            IsResolvable = true;

            // Using Entity field to save parent's name
            Entity = parentName;
            Type = TASK_TYPE.ADD_ATTACHED;
            // The part type drives both the requirement check in IsActual and the part placed by
            // Execute.
            _occtype = typ;
		}

		/// <summary>
		/// Returns the hash code in string format.
		/// </summary>
		public override string GetHashString()
		{
            // Appends the part type, so tasks with the same base hash but different missing parts
            // give different strings.
            return base.GetHashString() + _occtype.ToString();
		}

        public override bool Execute(CommandInvoker ci)
        {
            // Returns false without calling the placer when the occurrence is gone.
            return Occurrence != null && TaskAttachedPartPlaceBase.PlaceAttachedPart(ci, GetOrganizer(), Occurrence, _occtype);
        }

        /// <summary>
        /// Generates an IsActual command and checks if the Task is still valid.
        /// </summary>
        /// <returns>true if valid, false if not.</returns>
        public override bool IsActual() 
        {
            if (!IsOccRegistered())
            {
                return false;
            }

            // Entity is set to the object the user would recognise: a pin's parent part, a wired
            // node's top cable or its wire, otherwise the occurrence itself.
            BaseOccurrence occ = Occurrence;
            if (occ.Type == OCC_TYPE.wPIN && occ is IOccPin pinOcc)
            {
                Entity = pinOcc.PinParentPart.Name;
            }
            else if (occ is OccNode n && n.GetConnectedPin() != null)
            {

                IOccWire wire = n.GetWire();

                // The wire is used through its cable-subpart interface. cs is null when the node
                // has no wire, which falls back to the node's own name.
                IOccCablesSubpart cs = wire;

                if (cs != null)
                {
                    if (cs.GetTopCable() is BaseOccurrence pc)
                    {
                        Entity = pc.Name;
                    }
                    else
                    {
                        Entity = cs.Name;
                    }
                }
                else
                {
                    Entity = occ.Name;
                }
            }
            else
            {
                Entity = occ.Name;
            }
            Message = string.Format(_lrs, LRS.Instance.GetEnum("Studio", _occtype), occ.Name);
            var org = GetOrganizer();
            // Defaults to required. Any case below that does not override it keeps this value, so
            // only the slaved-part check decides.
            bool IsRequired = true;
            // Null for non-pin occurrences. TestPin treats a null pin as needing every part, so
            // IsRequired stays true in that case.
            IOccPin p = occ as IOccPin;
            Type slavedOccClassType;
            switch (_occtype)
            {
                case OCC_TYPE.wWIRE_TERMINAL:
                {
                    slavedOccClassType = typeof(OccWireTerminal);
                    if (occ is OccNode node)
                    {
                        p = node.GetConnectedPin();
                        // A node needs a wire terminal only if its connected pin exists and
                        // requests one.
                        IsRequired = (p != null && p.WireTerminalRequired);
                    }
                    else if (occ is IOccPin)
                    {
                        // A pin uses the terminal-on-pin add flag, which is false once a wire is
                        // attached.
                        TestPin(p, org, out _, out _, out IsRequired, out _, out _, out _);
                    }
                }
                break;
                case OCC_TYPE.wCAVITY_PLUG:
                    slavedOccClassType = typeof(OccCavityPlug);
                    TestPin(p, org, out IsRequired, out _, out _, out _, out _, out _);
                    break;
                case OCC_TYPE.wCAVITY_SEAL:
                    slavedOccClassType = typeof(OccCavitySeal);
                    TestPin(p, org, out _, out IsRequired, out _, out _, out _, out _);
                    break;
                case OCC_TYPE.wMULTIPLEPIN_SEAL:
                    // Multiple-pin seals are checked on the connector or special component
                    // directly and bypass the slaved-part test below.
                    return TestMutiplePinSealRequired(occ);
                default:
                    slavedOccClassType = null;
                    break;
            }

            // Still actual only while no slaved occurrence of the expected class exists and the
            // part is required.
            return org.GetSlavedOccsFirst(Occurrence, slavedOccClassType) == null && IsRequired;
        }

        protected override TaskInfo Clone_CreateInstance()
        {
            // Uses the current Entity as the parent name, which may already have been updated by
            // IsActual.
            return new TaskRequiredAttachedPart(Occurrence, Entity, _occtype);
        }

        /// <summary>
        /// Tests the pin if various attached parts are required
		/// </summary>
		/// <param name="plugAdd">true if needs plug added</param>
		/// <param name="sealAdd">true if needs seal added</param>
		/// <param name="terminalOnPinAdd">true if needs terminal on pin</param>
		/// <param name="plugRemove">true if needs plug removed</param>
		/// <param name="sealRemove">true if needs seal removed</param>
		/// <param name="terminalOnPinRemove">true if needs terminal on pin removed</param>
		public static void TestPin(IOccPin occPin, FlexBaseOrganizer organizer, out bool plugAdd, out bool sealAdd, out bool terminalOnPinAdd, out bool plugRemove, out bool sealRemove, out bool terminalOnPinRemove)
        {

            // A missing, orphaned or unregistered pin reports every part as needing to be added
            // and none as needing removal.
            if (occPin == null || 
                occPin.ParentOrganizer == null || 
                !occPin.ParentOrganizer.IsOccRegistered(occPin as BaseOccurrence))
            {
                plugAdd = sealAdd = terminalOnPinAdd = true;
                plugRemove = sealRemove = terminalOnPinRemove = false;
                return;
            }

            // True when any wire is attached to the pin as a master occurrence.
            bool attachedWires = organizer.GetMasterOccsFirstIs<IOccWire>(occPin as BaseOccurrence) != null;

            bool plugRequired = occPin.PlugRequired;
            bool plugPresent = occPin.GetCavityPlug() != null;
			
			//Plug Add
            if (plugRequired)
            {
                // A plug only fills an unused cavity. Example: required, no plug, no wire gives
                // true; with a wire attached it gives false.
                plugAdd = !(plugPresent || attachedWires);
            }
            else
            {
                plugAdd = false;
            }

            //Plug Remove
            plugRemove = attachedWires && plugPresent;

			
			
            bool sealRequired = occPin.SealRequired;
            bool sealPresent = occPin.GetCavitySeal() != null;

			
			//Seal Add
			//Wire must be attached 
            if (sealRequired && attachedWires )
            {
                // Unlike plugs, a seal is wanted only when a wire is attached. Example: required,
                // wire attached, no seal gives true.
                sealAdd = !sealPresent;
            }
            else
            {
                sealAdd = false;
            }

			//Seal Remove
			//No wire is attached
			sealRemove = !attachedWires && sealPresent;


            bool terminalOnPinRequired = occPin.TerminalOnPinRequired;
            bool terminalOnPinPresent = occPin.GetTerminalOnPin() != null;
			
			//Terminal on Pin Add
            if (terminalOnPinRequired)
            {
                // Follows the plug rule: needed only when required, absent and no wire is
                // attached.
                terminalOnPinAdd = !(terminalOnPinPresent || attachedWires);
            }
            else
            {
                terminalOnPinAdd = false;
            }

			//Terminal on Pin Remove
            terminalOnPinRemove = terminalOnPinPresent && attachedWires;
        }

        /// <summary>
        /// True only for a connector or special component whose flag requires a multiple-pin seal
        /// while none is slaved to it.
        /// </summary>
        public static bool TestMutiplePinSealRequired(BaseOccurrence occ)
        {
            OccConnector connector = occ as OccConnector;
            OccSpecialComponentBase special = occ as OccSpecialComponentBase;

            if (special == null && connector == null) return false;

            // Looks the seal up through the occurrence's own organizer, not one passed in.
            var ms = occ.ParentOrganizer.GetSlavedOccsFirst<OccMultiplePinSeal>(occ) as OccMultiplePinSeal;

            if (special != null && special.MultiplePinSealRequired && ms == null)
            {
                return true;
            }
            if (connector != null && connector.MultiplePinSealRequired && ms == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True means the requirement is met: either the pin needs no wire terminal or the node
        /// already has one.
        /// </summary>
        public static bool TestPinTerm(OccNode node, IOccPin pin, FlexBaseOrganizer org)
        {
            return !pin.WireTerminalRequired || node.HasWireTerminal();
        }

        #region Member Variables

        /// <summary>
        /// Message template shared by every instance, used both in the constructor and when
        /// IsActual rebuilds the message.
        /// </summary>
        static string _lrs = LRS.Instance["Project", "task_requiredattachedpart", "task_requiredattachedpart"];

        #endregion
    }
}
