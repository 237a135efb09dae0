using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    /// <summary>
    /// This USER command replaces the selected baseOccurrence with another (with the selected part or connector). The old and new elements will be connected to one another by the graphical representation and all the parts removed will be automatically regenerated.
    /// </summary>
    public abstract class CmdD3DReplaceBaseWithGraphics<T, LibT> : CmdD3DRePlaceBase_Deprecated<T> where T : BaseGraphOccWsp where LibT : LibEntity
    {
        #region Public Interface

        /// <summary>
        /// Replace the specified Base-Occurrence with another Base-Occurrence using Redo-/Undo-Ability
        /// </summary>
        /// <param name="oldPart">The Base-Occurrence to remove</param>
        /// <param name="newPart">The Base-Occurrence to replace the other with</param>
        public void Replace(BaseOccurrence oldPart, BaseOccurrence newPart)
        {
            // Passes no multi command and index -1, so this call runs outside the indexed
            // Undo/Redo loops.
            Replace(oldPart.GetStructure(), newPart.GetStructure(), null, -1);
        }  

        #endregion

        #region Member Variables
        /// <summary> List containing the SortedOccurrences structures of the to be replaced BaseOccurrences </summary>
        protected List<SortedOccurrences> _oldParts;

        /// <summary> List containing the SortedOccurrences structures of the replacing BaseOccurrences, empty if HasNoNewParts set to true </summary>
        protected List<SortedOccurrences> _newParts;

        /// <summary>
        /// Collects the deletion of the old parts; filled and executed on the first Redo, then
        /// redone or undone on later steps.
        /// </summary>
        protected CmdOccMultiCmdHandler _oldDeletesMultiCmd;

        /// <summary>
        /// Collects the deletion of the new parts; created lazily on the first Undo.
        /// </summary>
        protected CmdOccMultiCmdHandler _newDeletesMultiCmd;

        protected LibT _libCn;

        /// <summary>
        /// True after Redo and false after Undo; decides which deletion handler Dispose releases,
        /// so the set that is currently removed from the model is the one disposed.
        /// </summary>
        protected bool _disposeOrig;

        #endregion

        #region Methods

        /// <summary>
        /// Performs the actual replacing of the SortedOccurrences structure of the Base-Occurrence by another structure. 
        /// </summary>
        /// <param name="c1"> The SortedOccurrences structure of the Base-Occurrence to remove</param>
        /// <param name="c2"> The SortedOccurrences structure of the Base-Occurrence to replace the other with</param>
        protected abstract void Replace(SortedOccurrences c1, SortedOccurrences c2, CmdOccMultiCmdHandler cmd, int index);

        /// <summary>
        /// After this command all the attributes parts have to be in place 
        /// </summary>
        protected abstract void AfterSetUpRelationsAndAttParts(SortedOccurrences occs);

        /// <summary>
        /// After this command all the attributes parts have to be in place 
        /// </summary>
        protected abstract void SetUpRelationsAndAttParts(SortedOccurrences occs);

        #endregion
        #region Constructors

        private void Initialize()
        {
            _newParts = new List<SortedOccurrences>();
            _oldParts = new List<SortedOccurrences>();
        }

        /// <summary>
        /// Constructor for generating the command in the user interface by command string
        /// </summary>
        /// <param name="org">The underlying Organizer</param>
        /// <param name="bmk">BookmarkList from the userinterface</param>
        protected CmdD3DReplaceBaseWithGraphics(FlexBaseOrganizer org, BookmarkList bmk) : base(org, bmk)
        {
            Initialize();           
        }

        /// <summary>
        /// Constructor for replacing an part or otpionally an connectorpart
        /// with graphical representation
        /// </summary>
        /// <param name="org">The underlying organizer</param>
        /// <param name="bmk">BookMarkList</param>
        /// <param name="partToReplace">part or connectorpart to be replaced</param>
        protected CmdD3DReplaceBaseWithGraphics(
            FlexBaseOrganizer org, 
            BookmarkList bmk, 
            T partToReplace) : this(org, bmk)
        {            
            if (partToReplace != null)
            {
                // A single part to replace is widened to every occurrence in its pattern, so the
                // whole pattern is swapped together; with null the list stays empty and is filled
                // from the selection later.
                _oldParts =
                    EnrichByPatternedOccurrences(new List<T>() { partToReplace }).Select(o => o.GetStructure()).ToList();
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Disposes any special multi command created during execution
        /// (_newDeletesMultiCmd, _oldDeletesMultiCmd)
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                // Only the handler holding the parts now out of the model is disposed; the other
                // set is still live and its handler is left alone.
                if (_disposeOrig)
                    _oldDeletesMultiCmd?.Dispose();
                else
                    _newDeletesMultiCmd?.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Overrides the function BeforeSSTest to add special library query handling
        /// </summary>
        protected override void BeforeSSTest()
        {
            // The library entry for PartGuidVer is looked up after the base check; if the entry is
            // not a LibT, _libCn is null.
            base.BeforeSSTest();
            //zugehoeriges Library Objekt besorgen
            _libCn = _organizer.LibraryPool.GetEntity(PartGuidVer, true, false) as LibT;
        }

        /// <summary>
        /// Overrides the function FillItemListFromSS to set up old parts from 
        /// selection if _oldParts is empty
        /// </summary>
        protected override void FillItemListFromSS()
        {
            // Parts given to the constructor take precedence over the current selection; the
            // selection is read only when none were given.
            _occurrences.AddRange(_oldParts.GetOccs().EmptyIfNull().OfType<T>());
            if (_occurrences.IsNullOrEmpty())
            {
                base.FillItemListFromSS();
                // Keeps _oldParts in step with the occurrences actually chosen, since Undo and
                // Redo index both lists in parallel.
                _oldParts = _occurrences.Select(o => o.GetStructure()).ToList();                
            }
        }

        /// <summary>
        /// Overrides the function RunImediate to set up old parts from 
        /// selection if _oldParts is empty
        /// </summary>
        protected override void RunImediate()
        {
            if (_oldParts.IsNullOrEmpty())
            {
                _oldParts.AddRange(_occurrences.Select(o => o.GetStructure()));
            }
            // Drops structures whose occurrence is no longer registered with the organizer, so no
            // part that has already left the model gets replaced.
            _oldParts = _oldParts.Where(o => _organizer.IsOccRegistered(o.Occurrence)).ToList();
            base.RunImediate();
        }

        /// <summary>
        /// Undoes the command
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            DisableTreeViewUpdate();
            // From now on Dispose releases the deletion handler of the new parts, since they are
            // the set removed from the model after Undo.
            _disposeOrig = false;
            
            // Nothing was replaced, so there is nothing to swap back; the base Undo has already
            // run and tree view updates stay disabled.
            if (_oldParts.Count == 0)
                return;

            // The old parts are restored before the new ones are replaced by them, so Replace
            // below finds them in the model.
            _oldDeletesMultiCmd.Undo();            
            var ptPatterns = new List<OccSupportPattern>();
            // The first Undo has no handler yet and must Execute it; every later Undo only Redoes
            // the deletions it already recorded.
            var multicmd = _newDeletesMultiCmd == null;
            if (multicmd)
            {
                _newDeletesMultiCmd =
                    new CmdOccMultiCmdHandler(_organizer, false, false, false);
            }
            // Pattern settings are read before the swap and written back after it, because Replace
            // removes the parts that carry them.
            ptPatterns = ReadPatternConfiguration(_oldParts.Select(p => p.Occurrence as T).ToList());

            for (int i = 0; i < _oldParts.Count; i++)
            {
                // Runs in the reverse direction of Redo: the new part at index i is replaced by
                // the old part at the same index, so both lists must stay the same length and
                // order.
                BeforeUndoReplace(_oldParts[i], _newParts[i], i);
                Replace(_newParts[i], _oldParts[i], _newDeletesMultiCmd, i);
                AfterUndoReplace(_oldParts[i], _newParts[i], i);
            }
            if (multicmd)
            {
                _newDeletesMultiCmd.Execute();
            }
            else
            {
                _newDeletesMultiCmd.Redo();
            }

            SetPatternConfiguration(_oldParts.Select(p => p.Occurrence as T).ToList(), ptPatterns);
            EnableTreeViewUpdate();
            RenderControl();
        }

        /// <summary>
        /// Redoes the deleting of the command
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            DisableTreeViewUpdate();
            // This return leaves tree view updates disabled and _disposeOrig unchanged.
            if (_oldParts.Count == 0)
                return;
            // From now on Dispose releases the deletion handler of the old parts, since they are
            // the set removed from the model after Redo.
            _disposeOrig = true;
            // An empty _newParts marks the first Redo, the one that creates the new occurrences;
            // later Redos reuse them.
            var firstcall = _newParts.Count == 0;
            var ptPatterns = new List<OccSupportPattern>();
            
            if (firstcall)
            {
                _oldDeletesMultiCmd =
                    new CmdOccMultiCmdHandler(_organizer, false, false, false);
                CreateOccurrences();

                // CreateOccurrences stops at the first failure, so an empty list means nothing
                // could be created and the command is broken off. After a partial failure only the
                // old parts that got a new part are replaced.
                if (_newParts.Count == 0)
                {
                    Break();
                    return;
                }
            }
            else
            {
                // Brings the new parts back into the model before the old ones are replaced by
                // them again.
                _newDeletesMultiCmd.Undo();
            }
            ptPatterns = ReadPatternConfiguration(_oldParts.Select(p => p.Occurrence as T).ToList());
            for (var i = 0; i < _oldParts.Count; i++)
            {
                // Old parts that were removed from the organizer in the meantime are skipped, but
                // their index still pairs with _newParts, so the pairing by index is kept.
                if (_organizer.IsOccRegistered((BaseOccurrence) _oldParts[i]))
                {
                    if (firstcall)
                    {
                        BeforeInitialReplace(_oldParts[i], _newParts[i], i);
                    }
                    else
                    {
                        BeforeRedoReplace(_oldParts[i], _newParts[i], i);
                    }                    
                    Replace(_oldParts[i], _newParts[i], _oldDeletesMultiCmd, i);
                    if (firstcall)
                    {
                        AfterInitialReplace(_oldParts[i], _newParts[i], i);
                    }
                    else
                    {
                        AfterRedoReplace(_oldParts[i], _newParts[i], i);
                    }
                }
            }

            if (firstcall)
            {
                _oldDeletesMultiCmd.Execute();
            }
            else
            {                
                _oldDeletesMultiCmd.Redo();               
            }

            // The pattern read from the old parts is written to the new ones, so pattern settings
            // carry over.
            SetPatternConfiguration(_newParts.Select(p => p.Occurrence as T).ToList(), ptPatterns);
            EnableTreeViewUpdate();
            RenderControl();            
        }

        /// <summary>
        /// Sets the position of the new Base-Occurrence to the position
        /// of the old Base-Occurrence
        /// </summary>
        /// <param name="occurrence">The new Base-Occurrence</param>
        /// <param name="pos">Position point</param>
        /// <param name="rot">Rotation point</param>
        protected void SetPositon(BaseGraphOccWsp occurrence, Vector3 pos, Vector3 rot)
        {            
            // An invalid position or rotation becomes zero, so the transform always receives a
            // usable vector.
            if (pos == Vector3.Invalid) pos = Vector3.Zero;
            if (rot == Vector3.Invalid) rot = Vector3.Zero;

            // Graphics of the slaved occurrences are attached to the scene first, so they are
            // present when the transforms below move the master.
            foreach (var structure in occurrence.ParentOrganizer.GetSlavedOccs(occurrence))
            {
                var other = structure as BaseGraphOccWsp;
                other?.AttachGraphics(_organizer.CurrentView.Scene);     
            }

            // Translation is applied before rotation, and both are run directly with Execute
            // instead of being kept as separate undo steps.
            new CmdD3DTransform(_organizer, occurrence, pos, TransformTypeDesigner.Translation,   false, false, true).Execute();
            new CmdD3DTransform(_organizer, occurrence, rot, TransformTypeDesigner.Rotation,      false, false, true).Execute();            
        }
        
        /// <summary>
        /// Create the occurrences
        /// </summary>
        protected void CreateOccurrences()
        {
            for (var i = 0; i < _oldParts.Count; i++)
            {
                // All new parts come from the same library entry PartGuidVer, one for each old
                // part, so index i of _newParts pairs with index i of _oldParts.
                var occs = CreateOccurrences(PartGuidVer);
                if (occs == null)
                {
                    // Stops creating on the first failure and keeps the parts made so far; the old
                    // parts left without a new one stay as they are, so both lists keep pairing by
                    // index. Redo treats an empty result as a failed command.
                    _oldParts.RemoveRange(i, _oldParts.Count - i);
                    return;
                }

                var occ = occs.Occurrence as BaseGraphOccWsp;
                _newParts.Add(occs);
                // Relations and attribute parts are set up before the graphics load, and
                // AfterSetUpRelationsAndAttParts runs only once the graphics are attached.
                SetUpRelationsAndAttParts(occs);
                occ.LoadGraphics();
                //Occurrence attachen damit Part geloescht werden kann bevor die KoGa geladen ist (dann geht der Detach nicht da _hostdocument null ist)
                occ.AttachGraphics(_parentNode);
                AfterSetUpRelationsAndAttParts(occs);
                var partComponent = _oldParts[i].Occurrence as T;
                // The new part takes the translation and rotation of the old part at the same
                // index, and then its constraints.
                SetPositon(occ, partComponent.Translation, partComponent.Rotation);
                CopyConstraints(partComponent, occ);
                //WARNING: Jede Veränderung der Structure im Nachhinein KANN zu einer Manipulation der Occ-Infos des Library-Eintrags führen
                // das liegt an der SHALLOWCOPY des Ctors diese structure.                
                occ.FinalizeLoadGraphic();
            }
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right before the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param>
        /// <param name="c2">the new Structure</param>
        /// <param name="index">the index within the structures list of the erstwhile command</param>        
        protected virtual void BeforeInitialReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right after the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param>
        /// <param name="c2">the new Structure</param>
        /// <param name="index">the index within the structures list of the erstwhile command</param>        
        protected virtual void AfterInitialReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right before the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param>
        /// <param name="c2">the new Structure</param>
        /// <param name="index">the index within the structures list of the erstwhile command</param>
        protected virtual void BeforeRedoReplace(SortedOccurrences c1, SortedOccurrences c2, int index) 
        {
            
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right after the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param> Redo
        /// <param name="c2">the new Structure</param> UNDO
        /// <param name="index">the index within the structures list of the erstwhile command</param>
        protected virtual void AfterRedoReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right before the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param> UNDO
        /// <param name="c2">the new Structure</param> Redo
        /// <param name="index">the index within the structures list of the erstwhile command</param>
        protected virtual void BeforeUndoReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {
            
        }

        /// <summary>
        /// This function is special used for connector replacement and will be called right after the occurrences are (re)/(de-)referenced
        /// Since the oldParts and the newParts are at this moment translated to the same position it is possible to perform pin assignments steady here.
        /// An pin assignments done after the call of RedoInRange / UndoInRange can can cause wrong behaviour.
        /// Overload this function to perform pin assignments steady.
        /// Please note: When using this command during a signal Reassignment session the pin assignments has to be exported ahead of a reassignment and 
        /// imported afterwards!!  
        /// </summary>
        /// <param name="c1">the old Structure</param> UNDO
        /// <param name="c2">the new Structure</param> Redo
        /// <param name="index">the index within the structures list of the erstwhile command</param>
        protected virtual void AfterUndoReplace(SortedOccurrences c1, SortedOccurrences c2, int index)
        {

        }
        
        #endregion
    }
}
