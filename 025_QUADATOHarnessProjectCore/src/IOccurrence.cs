namespace QUADATO.Harness.ProjectCore {
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.LibEntities;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Props.Collections;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.Core.Appearance;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.PlatformCore.Interfaces;
    using ISelectableHl = QUADATO.Harness.Core.Interfaces.ISelectableHl<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;
    using ISubPartOf = QUADATO.Harness.Core.Interfaces.IChildOf<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>;
    /// <summary>
    /// Basic interface providing properties and operations for occurrence.
    /// </summary>
    [UvpClass("IOccurrence", "IOccurrence", "IOccurrenceDesc", "Studio")]
    public interface IOccurrence : IRelationTarget, ICloneable, ISelectableHl, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, ISubPartOf, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid {

        /// <summary>
        /// Occurrence type, ie WIRE, NODE.
        /// </summary>
        OCC_TYPE Type { get; set; }

        /// <summary>
        /// Occurrence name with parent
        /// </summary>
        string NameWithParent { get; }

        /// <summary>
        /// Occurrence name; settable through the interface (OccFactory names pins, OccTie its flat tie).
        /// </summary>
        new string Name { get; set; }

        /// <summary>
        /// Graphics ID of the library item the occurrence was rendered from; OccFactory sets it on pins.
        /// </summary>
        string __OriginalRendID { get; set; }

        /// <summary>
        /// All properties comming from reference library assigned to the occurrence
        /// </summary>
        PropertyList Properties { get; set; }

        /// <summary>
        /// Tells whether graphics are currently attached; kept in step with the attach and detach
        /// calls below.
        /// </summary>
        bool GraphicLoaded { get; set; }

        /// <summary>
        /// Gets whether the occurrence is independent, if which is meeans that it is not part of another constructed objects.
        /// Will return false for instance for End of Branch that is contained in BranchOfWire
        /// </summary>
        bool Independent { get; }

        /// <summary>
        /// Version of referenced library
        /// </summary>
        int LibVersion { get; set; }

        /// <summary>
        /// ID of referenced library
        /// </summary>
        string LibID { get; set; }

        /// <summary>
        /// Organizer that owns this occurrence; it is settable, so it may change when the
        /// occurrence is moved between organizers.
        /// </summary>
        FlexBaseOrganizer ParentOrganizer { get; set; }

        /// <summary>
        /// Flags of actions the user may not run on this occurrence.
        /// </summary>
        OccurrenceActionType DisabledActions { get; }

        /// <summary>
        /// Name and variant of the referenced library entry, read-only here.
        /// </summary>
        string LibraryName { get; }

        string LibraryVariant { get; }

        /// <summary>
        /// Library entity this occurrence refers to through its library ID and version.
        /// </summary>
        LibEntity GetLibEntity();

        /// <summary>
        /// Detaching and attaching come as a pair; a parent renderable is needed to reattach.
        /// </summary>
        void DetachGraphics();

        void AttachGraphics(IRenderable parent);

        /// <summary>
        /// Adds one more renderable under this occurrence's graphics.
        /// </summary>
        void AddRenderable(IRenderable br);

		/// <summary>
		/// Occurrences that must be transformed along with this one.
		/// </summary>
		List<BaseOccurrence> GetTransformationRelatedObjects();
        /// <summary>
        /// Returns list of objects guids the object uses
        /// </summary>
        List<GUIDVerClass> GetUsedLibObjects();

		/// <summary>
		/// Registers the occurrence. Renumbering can be done without registration through the next
		/// member.
		/// </summary>
		void Register();

		/// <summary>
		/// Assigns a new item number without going through registration and returns it as a string.
		/// </summary>
		string RenumberItemIgnoreRegistration();

        /// <summary>
        /// User-controlled visibility, kept apart from any visibility computed by the program.
        /// </summary>
        bool VisibleByUser { get; set; }
    }
}
