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
        End = 2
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
        Grid = 4 // node-based grid
    }


    public enum HandleType
    {
        MainHandle = 0,
        Handle = 1,
        MountingPoint = 2,
        AssemblyHandle = 3,
        AssemblyMainHandle = 4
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
    }

    /// <summary>
    /// Specifies whether a dimension for activeDim. value is based on two points or a segment length
    /// </summary>
    public enum ActiveDimensionValueType
    {
        NotSet = 0,
        SegmentLength = 1,
        PointDistance = 2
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
        aftLine = 4
    };
    public enum AnnotationGridType
    {
        agtHorizontalRowRight = 0,
        agtHorizontalRowLeft = 1,
        agtVerticalRowBellow = 2,
        agtVerticalRowAbove = 3,
        agtGridRight = 4,
        agtGridLeft = 5
    };
    #endregion
    //-------------------------------------------------------------------------------------------------------------
    public enum GripPointType
    {
        Origin = 0,
        Handle = 1,
        CoordinateSystem = 2,
        MountingPoint = 3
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
        Width = 9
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
        SymbolPosition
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
    public enum CmdRunEnv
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
        Library = Library2D | Library3D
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
        Always = 0x3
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
        CableUnit = 2

    };
}
