/*
 * Adds a library part to one or more parent occurrences, or removes an attached part, as an
 * undoable command. Construction records the organizer, the parents, the add or remove mode and
 * either an existing attached occurrence or a library GUID and version. Execute runs
 * InitialPlacementOfAttachedPart: add creates the occurrence from the library and links it to each
 * parent through a RelationsContructor, while remove gathers the part's linked occurrences and
 * removes them all. Undo runs the opposite mode on the same occurrences, Redo the recorded one,
 * and Dispose frees the occurrences only when they are out of the model.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public class CmdD3DAttachPart : BaseActionCmd
  {
    /// <summary>
    /// Parents the attached part is linked to; on add each one gets the part and passes its harness
    /// to all of the new occurrences.
    /// </summary>
    protected List<BaseOccurrence> _parents;
    protected GUIDVer _attachedPartGV;
    protected bool _encapsulated;
    protected FlexBaseOrganizer _organizer;
    protected OCC_ATTACHED_CMD _cmdType;
    /// <summary>
    /// Holds the attached occurrence and, on remove, its linked occurrences; null after Dispose.
    /// </summary>
    protected SortedOccurrences _occurrences;
    protected bool _showAttachedPartsDialog;
    protected bool _autoAttached;
    protected string _UndoName = string.Empty;
    protected string _UndoDescription = string.Empty;

    /// <summary>
    /// The base command gets the organizer's current view.
    /// </summary>
    private CmdD3DAttachPart(FlexBaseOrganizer organizer, OCC_ATTACHED_CMD cmdType, bool showAttachedPartsDialog, bool autoAttached)
        : base(organizer.CurrentView, null)
    {
      _cmdType = cmdType;
      _organizer = organizer;
      _showAttachedPartsDialog = showAttachedPartsDialog;
      _autoAttached = autoAttached;
    }

    private CmdD3DAttachPart(FlexBaseOrganizer organizer, IEnumerable<BaseOccurrence> occurrences, BaseOccurrence attachedPart, OCC_ATTACHED_CMD cmdType, bool showAttachedPartsDialog, bool autoAttached)
        : this(organizer, cmdType, showAttachedPartsDialog, autoAttached)
    {
      _parents = occurrences.ToList();
      _occurrences = new SortedOccurrences { Occurrence = attachedPart };
    }

    /// <summary>
    /// Passes a null attached occurrence, so for add _occurrences holds no occurrence until Execute
    /// creates it from _attachedPartGV.
    /// </summary>
    public CmdD3DAttachPart(FlexBaseOrganizer organizer, IEnumerable<BaseOccurrence> occurrences,
        GUIDVer attachedPartGV, OCC_ATTACHED_CMD cmdType, bool showAttachedPartsDialog, bool autoAttached, bool useHighestVersion, bool encapsulated)
        : this(organizer, occurrences, null, cmdType, showAttachedPartsDialog, autoAttached)
    {
      _attachedPartGV = attachedPartGV;
      if (useHighestVersion)
      {
        // Takes the library entry with the highest version above the given one; without a
        // provider the given version is kept.
        _attachedPartGV = FindHighestVersion(_attachedPartGV);
      }

      _encapsulated = encapsulated;
    }

    /// <summary>
    /// Wraps the single parent into a one-element sequence.
    /// </summary>
    public CmdD3DAttachPart(FlexBaseOrganizer organizer, BaseOccurrence occurrence, BaseOccurrence attachedPart, OCC_ATTACHED_CMD cmdType,
        bool showAttachedPartsDialog, bool autoAttached)
        : this(organizer, occurrence.Enumerate(), attachedPart, cmdType, showAttachedPartsDialog, autoAttached)
    {
    }

    public List<BaseOccurrence> ParentOccurrences => _parents;

    public BaseOccurrence RemovedPart => AttachedPart;

    public BaseOccurrence AttachedPart => _occurrences?.Occurrence;

    public OCC_ATTACHED_CMD CmdType => _cmdType;

    private static GUIDVer FindHighestVersion(GUIDVer currentVersion)
    {
      if (LibrarySystem.LibraryProviderExists)
      {
        var gpl = new GenericPartList();
        LibrarySystem.Provider.GetParts(currentVersion.GUID, gpl);
        GUIDVer highest = currentVersion;
        // Example: given version 3 and library versions 2, 5 and 4 in that order, 2 is skipped, 5
        // replaces 3, and 4 is skipped because 5 is not below 4, so 5 is returned.
        foreach (GenericPart newversion in gpl)
        {
          if (highest.Version < newversion.Version)
          {
            // The result is built from the library part's ID and version.
            highest = new GUIDVerClass(newversion.ID, newversion.Version);
          }
        }
        return highest;
      }
      return currentVersion;
    }

    protected void InitialPlacementOfAttachedPart()
    {
      switch (_cmdType)
      {
        case OCC_ATTACHED_CMD.add:
          // Creates the occurrence with LinkType.None; a null result or a result without an
          // occurrence breaks the command instead of finishing it.
          _occurrences = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(_attachedPartGV.GUID, _attachedPartGV.Version, _organizer,
              _showAttachedPartsDialog, LinkType.None, _encapsulated);
          if (_occurrences != null && _occurrences.Occurrence != null)
          {
            // AutoAttached is only set to true here, and only for parts implementing
            // IAutoAttachedPart; it is never cleared.
            if (_occurrences.Occurrence is IAutoAttachedPart autoPart)
              if (_autoAttached)
                autoPart.AutoAttached = true;

            // The linked-part setup and the links to every parent all run inside one
            // BeginUpdate/EndUpdate bracket.
            var rCtor = new RelationsContructor(_organizer, true);
            rCtor.BeginUpdate();
            rCtor.SetupLinkedParts(_occurrences);
            AddParts(rCtor);
            rCtor.EndUpdate();

            // Placing a wire terminal turns off custom strip length on every parent that is an
            // OccNode.
            if (_occurrences.Occurrence is OccWireTerminal)
              _parents.OfType<OccNode>().ForEach(n => n.CustomizeStripLength = false);

            Finish();
          }
          else
          {
            Break();
          }

          break;

        case OCC_ATTACHED_CMD.remove:
          // Stores the occurrences slaved to the attached part by linked-part relations in Linked
          // before RemoveParts walks AllOccurrences.
          if (_occurrences != null)
            _occurrences.Linked = _organizer.GetSlavedOccs(AttachedPart, RelationType.LinkedParts).Select(o => new SortedOccurrences { Occurrence = o }).ToList();
          RemoveParts();
          Finish();
          break;
      }

      // Resets the undone flag after the first placement; Dispose reads it together with the mode
      // to decide whether to dispose the occurrences.
      _unDone = false;
    }

    private void AddParts(RelationsContructor rCtor)
    {
      // Does nothing unless parents, the occurrence set and the attached occurrence are all
      // present.
      if (_parents != null && _occurrences != null && _occurrences.AllOccurrences != null && _occurrences.Occurrence != null)
      {
        _parents.ForEach(p =>
        {
          rCtor.AddLinkedParts(p, _occurrences.Occurrence.Enumerate());
          RelationsContructor.InheritHarness(p, _occurrences.AllOccurrences);
        });
      }
    }

    private void RemoveParts()
    {
      if (_occurrences != null && _occurrences.AllOccurrences != null)
        _occurrences.AllOccurrences.ForEach(o => _organizer.RemoveOccurrence(o));
    }

    public override void Suspend()
    {
    }

    public override void Awake()
    {
    }

    protected override List<Harness.Core.Common.ActionControlBase> CreateExposedActionList() =>
        new List<Harness.Core.Common.ActionControlBase>();

    public override string UndoName
    {
      get
      {
        // The undo name and description come from the attached occurrence's Name and ID and are
        // empty while no occurrence exists.
        return _occurrences == null || _occurrences.Occurrence == null ? string.Empty : _occurrences.Occurrence.Name;
      }
      set
      {
        _UndoName = value;
      }
    }

    public override string UndoDescription
    {
      get
      {
        return _occurrences == null || _occurrences.Occurrence == null ? string.Empty : _occurrences.Occurrence.ID;
      }
      set
      {
        _UndoDescription = value;
      }
    }

    /// <summary>
    /// Undo reverses the command by running the opposite mode on the same occurrences before the
    /// base undo.
    /// </summary>
    public override void Undo()
    {
      switch (_cmdType)
      {
        case OCC_ATTACHED_CMD.add:
          Redo(OCC_ATTACHED_CMD.remove);
          break;

        case OCC_ATTACHED_CMD.remove:
          Redo(OCC_ATTACHED_CMD.add);
          break;
      }

      base.Undo();
    }

    private void Redo(OCC_ATTACHED_CMD type)
    {
      switch (type)
      {
        case OCC_ATTACHED_CMD.add:
          var rCtor = new RelationsContructor(_organizer, true);
          rCtor.BeginUpdate();
          AddParts(rCtor);
          rCtor.EndUpdate();
          break;

        case OCC_ATTACHED_CMD.remove:
          RemoveParts();
          break;
      }
    }

    public override void Redo()
    {
      Redo(_cmdType);
      base.Redo();
    }

    public override void Dispose()
    {
      // Occurrences are disposed only when they are out of the model: an add that was undone, or a
      // remove that still stands. The references are then dropped.
      if ((_unDone && _cmdType == OCC_ATTACHED_CMD.add) || (!_unDone && _cmdType == OCC_ATTACHED_CMD.remove))
        _occurrences?.Dispose(true);
      _occurrences = null;
      _parents = null;
      _organizer = null;
    }

    public override void Execute()
    {
      base.Execute();
      InitialPlacementOfAttachedPart();
    }
  }
}
