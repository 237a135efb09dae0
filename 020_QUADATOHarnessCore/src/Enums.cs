using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Harness status on the disk
    /// </summary>
    public enum HarnessStatusType
    {
        /// <summary>
        /// State of a harness file on disk compared with the one in memory.
        /// </summary>
        NotExists,
        UpToDate,
        OutOfDate,
        Undefined
    };

    /// <summary>
    /// Selection state for bundle reconnect / connection to the control point 
    /// </summary>
    public enum HookUpOption
    {
        /// <summary>
        /// None is zero, so an unset value means no end is selected.
        /// </summary>
        None = 0,
        Start = 1,
        End = 2,
        // Appended: the hook-up points 025 asks of its 2D renderables (GetOptimalHookUpPoint).
        Center = 3,
        CenterSLB = 4,
        Auto = 5,
        Vertex = 6

    }

    /// <summary>
    /// Helper type (dynamic visualization part)
    /// </summary>
    public enum HELPER_TYPE
    {
        /// <summary>
        /// The values are fixed and in a set order, so stored settings keep their meaning.
        /// </summary>
        Free = 0, // only g.SmartMark
        Keypoints = 1, // only g.SmartMark + circular point
        Hidden_Grid = 2, // invisible node-based grid
        Free_Grid = 3, // prevously my_virtual dot-based grid
        Grid = 4, // node-based grid
        // Appended for 025's nailboard local grid (OccNLocalGrid shows for these):
        NAILBOARD = 5,
        ALL = 6,
        // Appended for 017's 2D drawing helpers (Base2DDrawWithHelpers: ortho snaps like the grid, polar leaves the
        // point).
        ORTHO = 7,
        POLAR = 8

    }


    public enum HandleType
    {
        MainHandle = 0,
        Handle = 1,
        MountingPoint = 2,
        AssemblyHandle = 3,
        AssemblyMainHandle = 4,
        // Appended for 025 (OccFactory): a handle taken over from a library part's node flagged as
        // handle (connector handle) or as decor handle.
        Connector = 5,
        Decor = 6
    }

    /// <summary>
    /// Specify the parameters for the DYNamic Execution of a command
    /// </summary> 
    public enum DynamicCommands
    {
        /// <summary>
        /// Each command keeps its position in the list, as the trailing number shows; new commands
        /// are added only at the end so stored or passed values keep their meaning.
        /// </summary>
        Nothing,                          // 0
        CmdPropertyChange,                // 1
        CmdDeleteGraph,                   // 2
        CmdCopy,                          // 3
        CmdCut,                           // 4
        CmdModifyPath,                    // 5
        CmdDeleteOcc,                     // 6
        CmdRemoveWireFromBundle,          // 7
        CmdAttachParts,                   // 8
        CmdInvokeRelatedObjects,          // 9
        CmdConvertControlPoint,           // 10
        CmdReconnectPath,                 // 11
        CmdConditionalPostDelete,         // 12
        CmdUpdateBundleSP,                // 13
        CmdUpdateBundleRad,               // 14
        CmdUpdateControlPoint,            // 15
        CmdValidatePath,                  // 16
        CmdMergeBundlesSP,                // 17
        CmdMoveClip,                      // 18
        CmdUpdateVects,                   // 19
        CmdPropertyStorage,               // 20
        CmdUpdateWireFanInWire,           // 21
        CmdEnableDisableOccs,             // 22
        CmdReattachNode,                  // 23
        CmdReevaluateInnerOuterPointsFirst, // 24
        CmdReevaluateInnerOuterPointsLast // 25
        , UpdateOccurrence, // 26
        PublishTask, // 27
        RunOldImportCmd, // 28
        DeleteMultipleOcc, // 29
        CreateCable, // 30
        CreateHarness, // 31
        CreateWire, // 32
        AddLatentWire, // 33
        AddToHarness, // 34
        AddRelation, // 35
        RenameOcc, // 36
        ActivateLatent, // 37
        ReconnectWire, // 38
        UpdateWireLibEnt, // 39
        UpdateStripLen, // 40
        ReplaceConnector, // 41

        // The commands below are the names the Harness parts ask for (42 on, in order); spellings of the members
        // above are pointed at them.
        Addition,
        AddPointToEdit,
        AssignControlPointConstruct,
        AttachRndPropertiesChange,
        BeingDeletedCommand,
        BundleMergeWithParent,
        BundlePassToParentBundle,
        CHANGE_ENDPOINT,
        ConnectNodes,
        ControlPointTranslated,
        CP_FIND_DIRECTION,
        CreateBundle,
        CreateConnection,
        Damages,
        DeleteBundle_ReconnectAttachments,
        Detach,
        DisableDimension,
        EditModifiersForFixLength,
        EVMapperControl,
        ForkBranch,
        GetPlatform,
        GraphicUpdateCommand,
        HideMultiLayerEndPointDetail,
        INSERT_DELETE,
        INSERT_HIDE,
        Invalidate,
        InvalidateModel,
        KillCommand2,
        LengthAnnotation,
        LINK_ASAP,
        Modification,
        MoveBranch,
        MoveBranchToBundle,
        MoveBundle,
        MoveOccsToBranch,
        MoveOccToBranchId,
        MovePoint,
        MoveTranslation,
        NotifyInsulatedPartMode_Disable,
        ParentRemovedAsLocked,
        PlaceCableForked,
        PointerTransform,
        PseudoDimensionSetUpdate,
        RecalculateNailboardAngles,
        ReconnectControlPoint,
        ReconnectPathToNewOcc,
        RelEnableStrip2Coat,
        REMOVE_RELATION,
        RemoveFromParent,
        RemovePointFromEdit,
        RESTORE_SKIP,
        RETURN,
        ScaleBranch,
        ScaleBranchLen,
        SendAbsolutePosition,
        SendPosition,
        SetInvalid,
        SetRelationValidity,
        ShowMultiLayerEndPointDetail,
        SKIP_NEXT_PROCESS,
        SURROUND_MERGE,
        SURROUND_OFF,
        SURROUND_RECONNECT,
        To3DTransformationActionInternal,
        TransferBundleContent,
        TransitionDisabled,
        UPDATE_SURROUND_SIZE,
        UpdateCommand,
        UpdateDimensionals,
        UpdateVisuOcc,
        WireSuperPointSetNewPositionCommand,
    }

    /// <summary>
    /// Specifies whether a dimension for activeDim. value is based on two points or a segment length
    /// </summary>
    public enum ActiveDimensionValueType
    {
        NotSet = 0,
        SegmentLength = 1,
        PointDistance = 2,
        // Appended for 025's workdesk dimension styles:
        Absolute = 3,
        Difference = 4

    };

    public enum AutoBackupType
    {
        None = 0,
        Simple = 1,
        Advanced = 2
    };
    

    #region Annotation
    //-------------------------------------------------------------------------------------------------------------
    public enum AnnotationEndType
    {
        /// <summary>
        /// No end symbol
        /// </summary>
        aetNone = 0,
        /// <summary>
        /// .
        /// </summary>
        aetPoint = 1,
        /// <summary>
        /// []
        /// </summary>
        aetSquare = 2,
        /// <summary>
        /// +
        /// </summary>
        aetPlus = 3,
        /// <summary>
        /// X
        /// </summary>
        aetCross = 4,
        /// <summary>
        /// *
        /// </summary>
        aetStar = 5,
        /// <summary>
        /// &lt;
        /// </summary>
        aetArrow = 6,
        // Appended for 025's annotation settings:
        aetDash = 7,
        aetFlag = 8

    }
    public enum AnnotationLeadLineType
    {
        alltSolid = 0,
        alltNone = 1,
    }

    public enum AnnotationQuantityPosition
    {
        aqpTop = 0,
        aqpTopRight = 1,
        aqpRight = 2,
        aqpBottomRight = 3,
        aqpBottom = 4,
        aqpBottomLeft = 5,
        aqpLeft = 6,
        aqpTopLeft = 7,
    };
    public enum AnnotationFrameType
    {
        /// <summary>
        /// The values are fixed, so stored frame types keep their meaning.
        /// </summary>
        aftRectangle = 0,    //rectangle
        aftCorners = 1,      //only corners
        aftCircle = 2,
        aftEllipse = 3,
        aftLine = 4,
        // Appended for 025's annotation settings (their default: no frame):
        aftNone = 5

    };
    public enum AnnotationGridType
    {
        agtHorizontalRowRight = 0,
        agtHorizontalRowLeft = 1,
        agtVerticalRowBellow = 2,
        agtVerticalRowAbove = 3,
        agtGridRight = 4,
        agtGridLeft = 5,
        // Appended for 025's BOM annotation (its default layout):
        agtSolidFrame = 6

    };
    #endregion
    //-------------------------------------------------------------------------------------------------------------
    public enum GripPointType
    {
        Origin = 0,
        Handle = 1,
        CoordinateSystem = 2,
        MountingPoint = 3,
        // Appended for 025 (BaseNetDesigner, OccMountingPoint):
        Point = 4,
        ROTATE = 5,
        // Appended for 017 (CmdD3DPositionPlacedTerminalStripWithTerminalsR): a grip with no type, dropped from the grips.
        None = 6

    };

    /// <summary>
    /// Serialized under a short name, so renaming or renumbering the members changes how saved
    /// files load.
    /// </summary>
    [SerializedClass("hndlGripPos")]
    public enum HandleGridPosition
    {
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        BottomLeft = 6,
        BottomCenter = 7,
        BottomRight = 8,
        /// <summary>
        /// Width is not a position on the 3 x 3 grid; it follows the nine positions as a separate
        /// value.
        /// </summary>
        Width = 9,
        // Appended for 021's terminal-strip placement (TerminalStripPlaceDataModelHandler), which finds the
        // strip's handles by these positions' names; no position above means them.
        X2080 = 10,
        WX2080 = 11,
        X080 = 12,
        // Appended for 025's OccComposedUnit (a handle placed relative to its unit):
        Relative = 13,
        // Appended for 017 (Op3DConstructHandle, Cmd3DImportGeometryFromP8R): a handle the user slides freely and the
        // handle where a wire leaves the part.
        Slide = 14,
        Wire = 15

    };

    /// <summary>
    /// Enum defining the options for grip handling 2D, there are 2 main things, move point and relative things.
    /// </summary>
    public enum Grip2DOption
    {
        None,
        Fix,
        Center,
        RadiusPoint,
        MajorAxis,
        MinorAxis,
        ControlPoint,
        StartPoint,
        EndPoint,
        MiddlePoint,
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom,
        MarkerPosition,
        TextPosition,
        ColumnSep,
        CaptionPosition,
        NotePosition,
        InnerPosition,
        SymbolPosition,
        // Appended for 025's OccNRectangle (its four corners by number):
        Rect_Point1,
        Rect_Point2,
        Rect_Point3,
        Rect_Point4

    };

    public enum CoordSysRenderableType
    {
        CoordinationSystem = 0,
        Handle = 1,
        MainHandle = 2,
        MountingPoint = 3
    };

    /// <summary>
    /// Flip directions. Horizontal flips horizontal, Vertical flips vertical.
    /// </summary>
    public enum FlipMethod
    {
        Horizontal = 0,
        Vertical = 1
    };
    public enum DimLabelAttachPosition
    {
        Middle = 0,
        Outer = 1,
    }
    public enum DimTotalLength
    {
        WithConnector = 0,
        WithoutConnector = 1,
    }

    
    /// <summary>
    /// Bit flags for where a command may run; the combined values below are unions of the single
    /// bits.
    /// </summary>
    [Serializable]
    [Flags]
    public enum CmdRunEnv : long
    {
        NotSet = 0,
        Report = 1,
        Library2D = 2,
        Nailboard = 4,
        /// <summary>
        /// Defined from CableDrawing before it is declared, which C# allows; the value is 64 | 4 =
        /// 68.
        /// </summary>
        Drawing = CableDrawing | Nailboard,
        CableDrawing = 1 << 6,
        Library3D = 1 << 3,
        Workspace = 1 << 5,
        Workdesk = 1 << 4,
        /// <summary>
        /// 1 + 4 + 16 + 32 + 64 = 117; Library2D and Library3D are not included.
        /// </summary>
        Studio = Report | Nailboard | Workdesk | Workspace | CableDrawing,
        Designer = Workdesk | Workspace,
        /// <summary>
        /// 2 + 8 = 10.
        /// </summary>
        Library = Library2D | Library3D,

        // Modes a command runs in, one flag each (the names the Harness parts test with IsInEnvironment and
        // pass to commands); environment spellings are pointed at the members above. long, because they do not
        // fit beside the environments in 32 bits.
        ActionMapping = 1L << 7,
        ActionMappingInv = 1L << 8,
        Actuator = 1L << 9,
        Batch = 1L << 10,
        Builder = 1L << 11,
        Cdm = 1L << 12,
        Command = 1L << 13,
        COMMAND_SPACE_2D = 1L << 14,
        COMMAND_SPACE_3D = 1L << 15,
        Constructor = 1L << 16,
        CreateGraphic = 1L << 17,
        CreateObjects = 1L << 18,
        Ctrld = 1L << 19,
        D3DvertCable = 1L << 20,
        DATAMANAGEMENT = 1L << 21,
        DesignerExcel = 1L << 22,
        DevMode = 1L << 23,
        Documenter = 1L << 24,
        Dynamic = 1L << 25,
        E3Data = 1L << 26,
        ECAD = 1L << 27,
        eCad = 1L << 28,
        ECAD_EM = 1L << 29,
        Eldep_2DSchematic = 1L << 30,
        Extended = 1L << 31,
        FlatCableGeneratorOccur = 1L << 32,
        FromRoute = 1L << 33,
        HEADLESS = 1L << 34,
        Interactive2DGraphics = 1L << 35,
        KEY_SHIFT_PRESSED = 1L << 36,
        Layouter2D = 1L << 37,
        Layouter3D = 1L << 38,
        LayouterAny = 1L << 39,
        LRSExecute = 1L << 40,
        ModallyToControl = 1L << 41,
        model3D = 1L << 42,
        Modeller = 1L << 43,
        New = 1L << 44,
        NODAS = 1L << 45,
        OperatorChanged = 1L << 46,
        PlaceMachine = 1L << 47,
        PushNoRadial = 1L << 48,
        Render3D = 1L << 49,
        Schematic = 1L << 50,
        Silent = 1L << 51,
        Standard = 1L << 52,
        ViewCoordSys = 1L << 53,
    };

    /// <summary>
    /// Options for event DoUpdate
    /// </summary>
    [Flags]
    public enum DoUpdateOn
    {
        /// <summary>
        /// No update
        /// </summary>
        Never = 0x0,
        /// <summary>
        /// UnDo event
        /// </summary>
        Undo = 0x1,
        /// <summary>
        /// ReDo event
        /// </summary>
        Redo = 0x2,
        /// <summary>
        /// Always
        /// </summary>
        Always = 0x3,

        // Appended: the data tags that the dynamic commands of 017/025 carry (DynamicCommandItem.Data), telling
        // where in a batch an update goes (BeforeOthers, AfterOthers, BeforeAndAfter: 017 CmdOccMultiCmdHandler
        // orders UpdateVisuOcc by them) or which side/part it concerns. Each has a bit of its own, plus Always:
        // 017 CmdUpdateOccurrence updates its target on the Undo and Redo bits, so an update sent with a tag runs.
        BeforeOthers = 0x4 | Always,
        AfterOthers = 0x8 | Always,
        BeforeAndAfter = BeforeOthers | AfterOthers,
        BeforeRenderAndBeforeSetLocation = 0x10 | Always,
        TextExtraction = 0x20 | Always,
        CALC_LENGTH = 0x40 | Always,
        SignalSender = 0x80 | Always,
        D3_REP_PRODUCT_SYMBOL_2D = 0x100 | Always,
        DoCreate = 0x200 | Always,
        Child = 0x400 | Always,
        Parent = 0x800 | Always,
        Start = 0x1000 | Always,
        End = 0x2000 | Always,
        AfterAdd = 0x4000 | Always,
        AsyncUpdate = 0x8000 | Always,
        MASTER_OCCS = 0x10000 | Always
    };

    /// <summary>
    /// Defines file intent (Open, Open for edit)
    /// </summary>
    public enum FileOpenIntent
    {
        Open,
        Edit
    }

    ///<summary>
    /// Fixing a graph for the milestone 8.0 - the source of drawn/opened 
    /// harness graph (harness or a new cable unit)
    /// </summary>
    public enum DrawingSourceType
    {
        Undefined = 0,
        Harness = 1,
        CableUnit = 2,
        // Appended for 017/018 (EPIS document export): a document of the project exported as a whole (a diagram, a
        // drawing file, a report), not a harness or cable unit of it.
        Document = 3

    };
}
