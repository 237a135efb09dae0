/*
 * Exposes each name template held in the designer's settings object as an editable ApiNameTemplate
 * wrapper and writes edits back. Every getter reads the matching NameTemplate field from
 * _mainClass.HpdSettings, wraps it in a fresh ApiNameTemplate and subscribes to the wrapper's
 * PropertyChanged event. When the caller changes the returned wrapper, the handler passes that
 * wrapper to the private setter. The setter converts it with ToHpd, stores it in the same settings
 * field and then calls AfterChangeSettings on the owning DesignerSettings. Failures during the
 * write are passed through ResolveAllExceptions before they leave the setter, and the only state
 * shared by the properties is the _mainClass reference.
 */
using System;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// The class provides methods and properties to get and set the Name templates.
    /// </summary>
    public class DesignerNameTemplates
    {
        /// <summary>
        /// Owning settings object. Every property reads and writes its HpdSettings and notifies it
        /// through AfterChangeSettings, so the templates here are only a view over that object and
        /// keep no copy of their own.
        /// </summary>
        private readonly DesignerSettings _mainClass;

        /// <summary>
        /// Internal, so instances are created only by code in this assembly, which passes the
        /// owning DesignerSettings. The argument is stored without a null check; a null owner would
        /// surface only on the first property access, when _mainClass.HpdSettings is dereferenced.
        /// </summary>
        internal DesignerNameTemplates(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// Name Template for wire.
        /// </summary>
        public ApiNameTemplate Wire
        {
            // Builds a new wrapper on each read rather than caching one, so the result reflects
            // the settings field at the moment of the call. Two reads give two distinct objects:
            // after a = Wire and b = Wire, a and b are separate instances, and each one writes its
            // own state back through the setter when it is changed.
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateWire);

                // This handler is what makes edits to the returned object persist; without it,
                // changing the wrapper would leave NameTemplateWire untouched. The lambda captures
                // this instance, so every wrapper handed out keeps this DesignerNameTemplates
                // reachable while the wrapper is alive, and the subscription is never removed.
                template.PropertyChanged += (sender, arg) =>
                {
                    // The sender is cast with as, so a sender of any other type reaches the setter
                    // as null. The whole wrapper that raised the event is converted and written
                    // back, not only the member that changed.
                    Wire = sender as ApiNameTemplate;
                };
                return template;
            }
            // Private, so outside code cannot replace the template directly; the only path into
            // this setter is the PropertyChanged handler attached in the getter.
            private set
            {
                try
                {
                    // The store comes before AfterChangeSettings so that whatever runs on
                    // notification already sees the new template. If ToHpd throws, nothing is
                    // stored and the notification is skipped.
                    _mainClass.HpdSettings.NameTemplateWire = value.ToHpd();
                    // Runs only after a successful store. An exception thrown here is caught by
                    // the same block, but by then the new value is already in HpdSettings.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    // Any exception from the conversion, the store or the notification is handed
                    // to ResolveAllExceptions, and the exception it returns is thrown in place of
                    // the original. Because the setter runs inside the PropertyChanged handler,
                    // that exception propagates into the code that raised the event on the
                    // wrapper.
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for connector
        /// </summary>
        public ApiNameTemplate Connector
        {
            // Backed by NameTemplateConnector. Each read wraps the field's current value, and an
            // edit to the returned wrapper comes back through the private setter below.
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateConnector);

                template.PropertyChanged += (sender, arg) =>
                {
                    Connector = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // The setter stores the ToHpd conversion, not the ApiNameTemplate object
                    // itself, so later changes to the wrapper reach the settings only through
                    // another PropertyChanged event.
                    _mainClass.HpdSettings.NameTemplateConnector = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for cable
        /// </summary>
        public ApiNameTemplate Cable
        {
            get
            {
                // Keeping an older wrapper and editing it later writes that wrapper's state back.
                // It replaces whatever a newer wrapper stored in NameTemplateCable in between,
                // because each wrapper was built from the value at its own read.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateCable);

                template.PropertyChanged += (sender, arg) =>
                {
                    Cable = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    _mainClass.HpdSettings.NameTemplateCable = value.ToHpd();
                    // Notification follows the store, so the owner is told only after
                    // NameTemplateCable already holds the converted template.
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for ribbon cable
        /// </summary>
        public ApiNameTemplate RibbonCable
        {
            get
            {
                // The public name RibbonCable reads the NameTemplateFlatCable field. The setter
                // below writes the same field, and the two must stay paired for edits to
                // round-trip.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateFlatCable);

                template.PropertyChanged += (sender, arg) =>
                {
                    RibbonCable = sender as ApiNameTemplate;
                };

                return template;
            }
            private set
            {
                try
                {
                    // Writes NameTemplateFlatCable, the field the getter above reads, so an edited
                    // RibbonCable wrapper lands where the next read will find it.
                    _mainClass.HpdSettings.NameTemplateFlatCable = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for twist.
        /// </summary>
        public ApiNameTemplate Twist
        {
            get
            {
                // Backed by NameTemplateTwist. Reading this property twice gives two separate
                // wrappers over the same stored value.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateTwist);

                template.PropertyChanged += (sender, arg) =>
                {
                    Twist = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // A failure in ToHpd leaves NameTemplateTwist unchanged and
                    // AfterChangeSettings uncalled, because the exception leaves the try block
                    // before either step.
                    _mainClass.HpdSettings.NameTemplateTwist = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for bundle.
        /// </summary>
        public ApiNameTemplate Bundle
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateBundle);

                // The handler assigns Bundle itself, so the edited wrapper is written back to
                // NameTemplateBundle. A copy of this pattern must assign its own property, or
                // edits would land in another template.
                template.PropertyChanged += (sender, arg) =>
                {
                    Bundle = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Converted and stored before the owner is notified. If the store itself
                    // fails, the notification does not run.
                    _mainClass.HpdSettings.NameTemplateBundle = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for splice.
        /// </summary>
        public ApiNameTemplate Splice
        {
            get
            {
                // Backed by NameTemplateSplice and built anew on every access; the getter does no
                // caching and does not compare the value with an earlier read.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateSplice);

                template.PropertyChanged += (sender, arg) =>
                {
                    Splice = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Reached only from the wrapper's PropertyChanged handler, with the edited
                    // wrapper as value.
                    _mainClass.HpdSettings.NameTemplateSplice = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for capacitor.
        /// </summary>
        public ApiNameTemplate Capacitor
        {
            get
            {
                // Wraps NameTemplateCapacitor. The handler attached below keeps this settings view
                // alive for as long as the returned wrapper is referenced.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateCapacitor);

                template.PropertyChanged += (sender, arg) =>
                {
                    Capacitor = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Same conversion and store sequence as the other templates; the exception is
                    // rethrown through ResolveAllExceptions, as below.
                    _mainClass.HpdSettings.NameTemplateCapacitor = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for fuse.
        /// </summary>
        public ApiNameTemplate Fuse
        {
            get
            {
                // Backed by NameTemplateFuse. Changing the returned wrapper triggers the
                // write-back; assigning a different wrapper to a variable does not.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateFuse);

                template.PropertyChanged += (sender, arg) =>
                {
                    Fuse = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // ToHpd runs before the assignment, so nothing reaches NameTemplateFuse if the
                    // conversion throws.
                    _mainClass.HpdSettings.NameTemplateFuse = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Light.
        /// </summary>
        public ApiNameTemplate Light
        {
            get
            {
                // Backed by NameTemplateLight. Each access subscribes a new handler to a new
                // wrapper, so one handler is attached per read.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateLight);

                template.PropertyChanged += (sender, arg) =>
                {
                    Light = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // The stored value comes entirely from the wrapper that raised
                    // PropertyChanged, and AfterChangeSettings follows it.
                    _mainClass.HpdSettings.NameTemplateLight = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for Resistor.
        /// </summary>
        public ApiNameTemplate Resistor
        {
            get
            {
                // Backed by NameTemplateResistor. Its getter, handler and setter all refer to this
                // one field and this one property.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateResistor);

                template.PropertyChanged += (sender, arg) =>
                {
                    Resistor = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Store first, then notify the owning DesignerSettings; reversing the order
                    // would notify before the new Resistor template is in place.
                    _mainClass.HpdSettings.NameTemplateResistor = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Leading Part.
        /// </summary>
        public ApiNameTemplate LeadingPart
        {
            get
            {
                // The public LeadingPart property maps to NameTemplateLeadingPart both here and in
                // the setter.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateLeadingPart);

                template.PropertyChanged += (sender, arg) =>
                {
                    LeadingPart = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Exceptions raised while storing or notifying are not swallowed; they leave
                    // through the catch below after ResolveAllExceptions.
                    _mainClass.HpdSettings.NameTemplateLeadingPart = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Loop.
        /// </summary>
        public ApiNameTemplate Loop
        {
            get
            {
                // Backed by NameTemplateLoop. A caller who wants the latest value after an edit
                // must read the property again rather than reuse a wrapper cached elsewhere.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateLoop);

                template.PropertyChanged += (sender, arg) =>
                {
                    Loop = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes the converted Loop template and then runs the owner's after-change
                    // step.
                    _mainClass.HpdSettings.NameTemplateLoop = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Grommet.
        /// </summary>
        public ApiNameTemplate Grommet
        {
            get
            {
                // Backed by NameTemplateGrommet, wrapped fresh per read, with its PropertyChanged
                // event routed back to this property.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateGrommet);

                template.PropertyChanged += (sender, arg) =>
                {
                    Grommet = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Reached only from the handler above, so value is whatever the cast of that
                    // event's sender produced.
                    _mainClass.HpdSettings.NameTemplateGrommet = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Clip.
        /// </summary>
        public ApiNameTemplate Clip
        {
            get
            {
                // Backed by NameTemplateClip. Edits made on two wrappers obtained from separate
                // reads are written in the order their events fire, so the last one wins.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateClip);

                template.PropertyChanged += (sender, arg) =>
                {
                    Clip = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // If AfterChangeSettings throws after this store, NameTemplateClip keeps the
                    // new value even though the caller receives an exception.
                    _mainClass.HpdSettings.NameTemplateClip = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for Tape.
        /// </summary>
        public ApiNameTemplate WrapTape
        {
            get
            {
                // The public WrapTape property reads NameTemplateWrapTape, and the setter writes
                // the same field.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateWrapTape);

                template.PropertyChanged += (sender, arg) =>
                {
                    WrapTape = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // The conversion result replaces the stored WrapTape template as a whole.
                    _mainClass.HpdSettings.NameTemplateWrapTape = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for loom.
        /// </summary>
        public ApiNameTemplate Loom
        {
            get
            {
                // Backed by NameTemplateLoom, with the same read-wrap-subscribe sequence as the
                // other templates in this class.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateLoom);

                template.PropertyChanged += (sender, arg) =>
                {
                    Loom = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Store, then notify; an exception from either step goes through
                    // ResolveAllExceptions.
                    _mainClass.HpdSettings.NameTemplateLoom = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for FlexTubing.
        /// </summary>
        public ApiNameTemplate FlexTubing
        {
            get
            {
                // Backed by NameTemplateFlexTubing. The wrapper is built from the field on each
                // access, so edits made through earlier wrappers show up on the next read.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateFlexTubing);

                template.PropertyChanged += (sender, arg) =>
                {
                    FlexTubing = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes the edited FlexTubing wrapper back after converting it with ToHpd.
                    _mainClass.HpdSettings.NameTemplateFlexTubing = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for surface protection.
        /// </summary>
        public ApiNameTemplate SurfaceProtection
        {
            get
            {
                // Backed by NameTemplateSurfaceProtection. The wrapper returned here is the only
                // way callers can change this template.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateSurfaceProtection);

                template.PropertyChanged += (sender, arg) =>
                {
                    SurfaceProtection = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // The owner learns of the change through AfterChangeSettings, which runs only
                    // after this assignment completes.
                    _mainClass.HpdSettings.NameTemplateSurfaceProtection = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for braided sleeve.
        /// </summary>
        public ApiNameTemplate BraidedSleeve
        {
            get
            {
                // Backed by NameTemplateBraidedSleeve. Its handler, like every handler here,
                // passes the sender rather than the captured template variable.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateBraidedSleeve);

                template.PropertyChanged += (sender, arg) =>
                {
                    BraidedSleeve = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Converts and stores the BraidedSleeve template before notifying the owning
                    // settings.
                    _mainClass.HpdSettings.NameTemplateBraidedSleeve = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for shrink sleeve.
        /// </summary>
        public ApiNameTemplate ShrinkTubing
        {
            get
            {
                // The public ShrinkTubing property reads NameTemplateShrinkTubing; the getter and
                // the setter use the same field name.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateShrinkTubing);

                template.PropertyChanged += (sender, arg) =>
                {
                    ShrinkTubing = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // A failed conversion leaves NameTemplateShrinkTubing at its previous value.
                    _mainClass.HpdSettings.NameTemplateShrinkTubing = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for Control Points
        /// </summary>
        public ApiNameTemplate ControlPoints
        {
            get
            {
                // Backed by NameTemplateControlPoints, read on every access through
                // _mainClass.HpdSettings.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateControlPoints);

                template.PropertyChanged += (sender, arg) =>
                {
                    ControlPoints = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Stores the converted ControlPoints template and then calls
                    // AfterChangeSettings.
                    _mainClass.HpdSettings.NameTemplateControlPoints = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for dummy pin.
        /// </summary>
        public ApiNameTemplate AuxiliaryPin
        {
            get
            {
                // The public AuxiliaryPin property reads the NameTemplateDummyPin field. The
                // setter writes that same field, so an edited AuxiliaryPin wrapper is what the
                // next read returns.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateDummyPin);

                template.PropertyChanged += (sender, arg) =>
                {
                    AuxiliaryPin = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes to NameTemplateDummyPin, matching the field the AuxiliaryPin getter
                    // reads.
                    _mainClass.HpdSettings.NameTemplateDummyPin = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for harness
        /// </summary>
        public ApiNameTemplate Harness
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateHarness);

                template.PropertyChanged += (sender, arg) =>
                {
                    // The this qualifier makes no difference here; the lambda assigns the Harness
                    // property through its private setter, exactly as the unqualified assignments
                    // elsewhere do.
                    this.Harness = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Stores the converted Harness template before the owner's after-change step
                    // runs.
                    _mainClass.HpdSettings.NameTemplateHarness = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name template for TerminalStrip
        /// </summary>
        public ApiNameTemplate TerminalStrip
        {
            get
            {
                // Backed by NameTemplateTerminalStrip, wrapped anew per read and subscribed for
                // write-back.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateTerminalStrip);

                template.PropertyChanged += (sender, arg) =>
                {
                    TerminalStrip = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Conversion, store and notification run in that order inside one try block,
                    // so any failure among them goes through ResolveAllExceptions.
                    _mainClass.HpdSettings.NameTemplateTerminalStrip = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for assembly part.
        /// </summary>
        public ApiNameTemplate Assembly
        {
            get
            {
                // Backed by NameTemplateAssembly. An edit on the returned wrapper runs the setter
                // synchronously within the event raise.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateAssembly);

                template.PropertyChanged += (sender, arg) =>
                {
                    Assembly = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes the Assembly template converted from the edited wrapper.
                    _mainClass.HpdSettings.NameTemplateAssembly = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for device part.
        /// </summary>
        public ApiNameTemplate Device
        {
            get
            {
                // Backed by NameTemplateDevice. The getter itself never writes to the settings;
                // only a PropertyChanged event on the wrapper does.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateDevice);

                template.PropertyChanged += (sender, arg) =>
                {
                    Device = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Store then notify, the same order as every other template here.
                    _mainClass.HpdSettings.NameTemplateDevice = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for back shell.
        /// </summary>
        public ApiNameTemplate BackShell
        {
            get
            {
                // Backed by NameTemplateBackShell, with the handler routing edits back to this
                // property's setter.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateBackShell);

                template.PropertyChanged += (sender, arg) =>
                {
                    BackShell = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Replaces NameTemplateBackShell with the ToHpd form of the edited wrapper.
                    _mainClass.HpdSettings.NameTemplateBackShell = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for housing.
        /// </summary>
        public ApiNameTemplate Housing
        {
            get
            {
                // Backed by NameTemplateHousing. Each read hands out an independent wrapper tied
                // to this settings view.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateHousing);

                template.PropertyChanged += (sender, arg) =>
                {
                    Housing = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // If the assignment succeeds but AfterChangeSettings throws, the Housing
                    // template stays changed.
                    _mainClass.HpdSettings.NameTemplateHousing = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }


        /// <summary>
        /// Name Template for tie.
        /// </summary>
        public ApiNameTemplate Tie
        {
            get
            {
                // Backed by NameTemplateTie. The sender cast decides which value the setter
                // receives.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateTie);

                template.PropertyChanged += (sender, arg) =>
                {
                    Tie = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Stores the converted Tie template and notifies the owner afterwards.
                    _mainClass.HpdSettings.NameTemplateTie = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Name Template for label.
        /// </summary>
        public ApiNameTemplate Label
        {
            get
            {
                // Backed by NameTemplateLabel, wrapped and subscribed in the same way as the other
                // templates.
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateLabel);

                template.PropertyChanged += (sender, arg) =>
                {
                    Label = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes the Label template; exceptions are rethrown through
                    // ResolveAllExceptions below.
                    _mainClass.HpdSettings.NameTemplateLabel = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Template backed by NameTemplateWireTerminal. Reads wrap the current field value, and
        /// edits on the returned wrapper are written back through the private setter and announced
        /// with AfterChangeSettings.
        /// </summary>
        public ApiNameTemplate WireTerminal
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateWireTerminal);

                template.PropertyChanged += (sender, arg) =>
                {
                    WireTerminal = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Converts the edited WireTerminal wrapper with ToHpd and stores it before
                    // notifying the owner.
                    _mainClass.HpdSettings.NameTemplateWireTerminal = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Template backed by NameTemplateCavitySeal. Every read gives a new wrapper whose
        /// PropertyChanged event writes it back into that field.
        /// </summary>
        public ApiNameTemplate CavitySeal
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateCavitySeal);

                template.PropertyChanged += (sender, arg) =>
                {
                    CavitySeal = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // A failure in conversion skips both the store and the notification for
                    // CavitySeal.
                    _mainClass.HpdSettings.NameTemplateCavitySeal = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Template backed by NameTemplatePlug, following the same read-wrap-subscribe and
        /// write-back path as the rest of the class.
        /// </summary>
        public ApiNameTemplate Plug
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplatePlug);

                template.PropertyChanged += (sender, arg) =>
                {
                    Plug = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Stores the converted Plug template; AfterChangeSettings runs only if this
                    // assignment completes.
                    _mainClass.HpdSettings.NameTemplatePlug = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
        /// <summary>
        /// Template backed by NameTemplateCableUnit. The getter and the setter both address that
        /// one field, and the handler assigns CableUnit so edits return to it.
        /// </summary>
        public ApiNameTemplate CableUnit
        {
            get
            {
                var template = new ApiNameTemplate(_mainClass.HpdSettings.NameTemplateCableUnit);

                template.PropertyChanged += (sender, arg) =>
                {
                    CableUnit = sender as ApiNameTemplate;
                };
                return template;
            }
            private set
            {
                try
                {
                    // Writes the edited CableUnit wrapper back as its ToHpd form, then notifies
                    // the owning DesignerSettings.
                    _mainClass.HpdSettings.NameTemplateCableUnit = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }
    }
}
