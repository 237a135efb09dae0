/*
 * Adds a named occurrence to an organizer's design. Execute resolves a library part by name,
 * trying each configured category in turn, then builds a placement command from the part's type,
 * or from the given occurrence type when no part is found. RunCommand runs that command through a
 * command invoker and pumps the UI message loop until the invoker reports that same command
 * finished. A successful create command then has its occurrence renamed to the task's name.
 * Position, rotation and link handling set beforehand through SetPosRot and
 * SetAttachedPartsHandling reach commands that support IPositionPlace.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Tasks
{

    [Serializable]
    public class AddOccTasks : OccTaskInfo
    {

        #region constructors
        public AddOccTasks(FlexBaseOrganizer org, string occName, string libName, string libVariant, CategoryType[] libCat, OCC_TYPE octype, bool useRapidProtype,
            bool caseSensitiveName, bool placeGraphically, params Type[] typeOfOcc)
            : base(string.Empty, occName, octype, org, ComposeMessage(_lrs, Common.LrsSystem.LRS.Instance.GetEnum<OCC_TYPE>("Studio", octype), occName), TASK_TYPE.ADD_OCC, true)
        {
            this._useRapidProtype = useRapidProtype;
            this._caseSensitive = caseSensitiveName;
            this._typeOfOcc = typeOfOcc;
            this._libName = libName;
            this._libVariant = libVariant;
            this._libCat = libCat;
            this.IsResolvable = true;

            this._placeGraphically = placeGraphically;

            // When a library name is given, it is appended to the composed task message in
            // brackets, so libName "X" adds " [X]".
            if (!String.IsNullOrEmpty(libName))
                this.Message += " [" + libName + "]";
        }
        #endregion // constructors








        protected bool _useRapidProtype;
        protected bool _caseSensitive;
        protected Type[] _typeOfOcc;
        protected string _libName;
        protected string _libVariant;
        protected CategoryType[] _libCat;
        protected bool _placeGraphically = true;

        #region public properties
        protected FlexDesigner Designer
        {
            get
            {
                return GetOrganizer() as FlexDesigner;
            }
        }
        #endregion // public properties

        #region public virtual methods
        /// <summary>
        /// Returns false as soon as an occurrence with OccName exists for any listed type. The name
        /// check honours the case-sensitivity flag.
        /// </summary>
        public override bool IsActual()
        {
            FlexBaseOrganizer org = this.GetOrganizer();
            foreach (System.Type type in this._typeOfOcc)
                if (org.GetOccurrenceByName(this.OccName, type, _caseSensitive) != null)
                    return false;

            // With listed types, reaching this line means none matched, so the task is actual.
            // With an empty type list, the name is looked up with a null type, and the task is
            // actual only if nothing of that name exists.
            return (_typeOfOcc.Any() || (org.GetOccurrenceByName(this.OccName, null, _caseSensitive) == null));
        }

        public override bool Execute(CommandInvoker ci)
        {
            // get guidVer of part found by part catalogue and definitions file
            QUADATO.Harness.Core.Common.GUIDVer gv = this.GetGuidVerByDef();

            // find appropriate command
            Command cmd = CreateCommand(gv);

            // run asynchronous command
            return RunCommand(ci, cmd);
        }
        #endregion // public virtual methods

        //---------------------------------

        // get guid ver by first catalogue
        protected GUIDVer GetGuidVerByDef()
        {
            // Stays empty when no library name is set or no category yields a part, and
            // CreateCommand then keeps the current occurrence type.
            GUIDVer gv = new GUIDVer();
            if (!string.IsNullOrEmpty(_libName))
            {
                // try to process all categories
                foreach (CategoryType catt in this._libCat)
                {
                    gv = ProjectLibPool.GetGVByPartNumberCat(this._libName, this._libVariant, this._caseSensitive, true, catt);

                    if (!gv.isEmpty())
                        break;
                }
            }
            return gv;
        }

        protected bool RunCommand(CommandInvoker invoker, Command cmd)
        {
            // A null command returns false without touching the invoker.
            if (cmd == null)
                return false;

            // The command is remembered so that the finished handler ignores completions of other
            // commands on the same invoker.
            _cmd = cmd;

            __finished = false;
            // The handler is attached before ExecuteCommand, so a finish raised during that call
            // is still seen.
            invoker.CommandFinished += ci_CommandFinished;
            invoker.ExecuteCommand(cmd);
            // wait on finished
            while (!__finished)
            {
                // Sleeping and calling DoEvents keep the UI thread processing messages, including
                // the finished event, while this method blocks.
                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }

            // Detaching the handler stops later commands on this invoker from reaching this task.
            invoker.CommandFinished -= ci_CommandFinished;

            // update occurrence
            return cmd.Status == CommandStatus.FINISHED_SUCCESSFUL;
        }

        Command _cmd = null;
        protected bool __finished = false;
        private void ci_CommandFinished(object sender, Core.Commands.Events.CommandFinishedEventArgs e)
        {
            if (e.Command == _cmd)
            {
                __finished = true;

                // update only succeeded commands
                ICreateOccCommand placeCmd = e.Command as ICreateOccCommand;

                // Only create commands that finished successfully get their occurrence renamed.
                if (placeCmd != null && e.Command.Status == CommandStatus.FINISHED_SUCCESSFUL)
                {
                    // set occ name !!!
                    UpdatePlacedOcc(placeCmd.CreatedOccurrence);
                }
            }
        }

        // set proper name to placed occ
        protected virtual void UpdatePlacedOcc(BaseOccurrence occ)
        {
            if (occ != null)
            {
                // A null occurrence is ignored. Subclasses can override this to adjust the placed
                // occurrence further.
                occ.Name = OccName;
            }
        }
        // compose proper command to current occurrence type and process it
        // use virtual method for AddOccTasks for separation of command creating from occurrence placing
        protected virtual Command CreateCommand(GUIDVer gv)
        {
            // set proper occurrence type specified by part first
            if (!gv.isEmpty())
            {
                // A resolved part's own type replaces the occurrence type passed to the
                // constructor.
                GenericPart part = Core.Library.LibrarySystem.Provider.GetPart(gv);
                _occtype = StudioCMDFactory.GetOccType(part.PartType);
            }

            var org = GetOrganizer();
            org.CurrentView.Focus();


            Command cmd = StudioCMDFactory.GetPlaceCommandByType(this._occtype
                                                                 , org
                                                                 , null
                                                                 , null
                                                                 , gv
                                                                 , org.GetRuntimeEnvironment()
                                                                 , this._useRapidProtype
                                                                 , _placeGraphically);

            // Position and rotation are forced only if SetPosRot was called and the command
            // implements IPositionPlace. The link type and dialog flag travel in the same call, so
            // they have no effect without SetPosRot.
            if (cmd.ObjectIs<IPositionPlace>() && _forcePosRot)
            {
                ((IPositionPlace)cmd).SetPosRot(_pos, _rot, _linkType, _showLinkDlg);
            }

            return cmd;
        }

        bool _forcePosRot = false;
        Vector3 _pos;
        Vector3 _rot;
        /// <summary>
        /// Must be called before Execute, because CreateCommand reads these values when it builds
        /// the command.
        /// </summary>
        public void SetPosRot(Vector3 position, Vector3 rotation)
        {
            _pos = position;
            _rot = rotation;
            _forcePosRot = true;
        }

        protected GenericPart BrowseForPart()
        {
            // Opens the part browser filtered by the task's categories, and hides obsolete parts
            // when the studio setting says so.
            var part = Core.Library.LibrarySystem.PartBrowser.GetPart(_libCat.ToQueryFilter(), null, bookmarks: null,
                hideObsolete: StudioSettings.Instance.HideObsoletePart);
            return part;
        }

        public void SetAttachedPartsHandling(Core.LibEntities.Enums.LinkType linkType, bool showLinkDialog)
        {
            _linkType = linkType;
            _showLinkDlg = showLinkDialog;
        }

        protected Core.LibEntities.Enums.LinkType _linkType;
        bool _showLinkDlg = false;

        #region Cloning members
        protected override TaskInfo Clone_CreateInstance()
        {
            // The organizer is looked up again by its stored id. The constructor rebuilds the
            // message and sets IsResolvable, and the placement flag is passed in here.
            return new AddOccTasks(ProjectCore.SelfControler<FlexBaseOrganizer>.FindInstance(this._organizerID), this.OccName, this._libName, this._libVariant, this._libCat, this._occtype, this._useRapidProtype, this._caseSensitive, this._placeGraphically, this._typeOfOcc);
        }

        protected override void FillClone(TaskInfo instance)
        {
            // Copies the state the constructor does not take, such as the finished flag, the
            // forced position and rotation, and the link handling. The type and category arrays
            // are shared by reference with the original.
            base.FillClone(instance);
            ((AddOccTasks)instance).__finished = this.__finished;
            ((AddOccTasks)instance)._useRapidProtype = this._useRapidProtype;
            ((AddOccTasks)instance)._caseSensitive = this._caseSensitive;
            ((AddOccTasks)instance)._typeOfOcc = this._typeOfOcc;
            ((AddOccTasks)instance)._libName = this._libName;
            ((AddOccTasks)instance)._libVariant = this._libVariant;
            ((AddOccTasks)instance)._libCat = this._libCat;

            ((AddOccTasks)instance)._forcePosRot = this._forcePosRot;
            ((AddOccTasks)instance)._pos = this._pos;
            ((AddOccTasks)instance)._rot = this._rot;

            ((AddOccTasks)instance)._linkType = this._linkType;
            ((AddOccTasks)instance)._showLinkDlg = this._showLinkDlg;
        }
        #endregion // Cloning members


        protected bool ShowRapidMessage()
        {
            // Returns true only when the user answers Yes in the message box keyed "PlaceRapid".
            return Core.Controls.FlexMessageBox.Info(Core.Controls.FlexMessageBox.Buttons.YES_NO, "PlaceRapid") == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// The field is static because the constructor's base call cannot use instance members, and
        /// it is the text passed to ComposeMessage there.
        /// </summary>
        internal static string _lrs = Common.LrsSystem.LRS.Instance["Project", "task_AddItem", "task_AddItem"];
    }
}
