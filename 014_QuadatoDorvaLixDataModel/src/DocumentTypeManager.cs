using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>Management of types of documentation patterns.</summary>
    public class DocumentTypeManager
    {
        /// <summary>Default constructor.</summary>
        public DocumentTypeManager()
        {
        }

        /// <summary>Types of documentation patterns.</summary>
        public enum DocumentType
        {
            /// <summary>Document of the type “Frame”, only for internal use.</summary>
            FormCopper = -13,
            /// <summary>Document of the type “Functional”, only for internal use.</summary>
            Functional = -12,
            /// <summary>Document of the type “Macro”, only for internal use.</summary>
            Macro = -11,
            /// <summary>Document of the type “Outline NC-data”, only for internal use.</summary>
            OutlineNCData = -10,
            /// <summary>Document of the type “Panel Layout 3D”, only for internal use.</summary>
            PanelLayout3D = -8,
            /// <summary>Document of the type “Outline Extrusion”, only for internal use.</summary>
            OutlineExtrusion = -7,
            /// <summary>Document of the type “Panel Layout Detail”, only for internal use.</summary>
            PanelLayoutDetail = -6,
            /// <summary>Document of the type “Symbol”, only for internal use.</summary>
            Symbol = -5,
            /// <summary>Document of the type “Form”, only for internal use.</summary>
            Form = -4,
            /// <summary>Document of the type “External”, only for internal use.</summary>
            External = -3,
            /// <summary>Document of the type “Pair Cross”, only for internal use.</summary>
            PairCrossReference = -2,
            /// <summary>Document of the type “Frame”, only for internal use.</summary>
            Frame = -1,
            /// <summary>Undefined document.</summary>
            Undefined = 0,
            /// <summary>Documentation patterns of the ESS type “Circuit”.</summary>
            Circuit = 1,
            /// <summary>Documentation patterns of the ESS type “Circuit Single-line”.</summary>
            CircuitSingleLine = 2,
            /// <summary>Documentation patterns of the ESS type “Overview”.</summary>
            Overview = 3,
            /// <summary>Documentation patterns of the ESS type “Cable Layout”.</summary>
            CableLayout = 4,
            /// <summary>Documentation patterns of the ESS type “External Document”.</summary>
            ExternalDocument = 5,
            /// <summary>Documentation patterns of the ESS type “LOGOCAD/TRIGA”.</summary>
            LogocadTriga = 6,
            /// <summary>Documentation patterns of the ESS type “Graphics”.</summary>
            Graphics = 7,
            /// <summary>Documentation patterns of the ESS type “Panel Layout”.</summary>
            PanelLayout = 8,
            /// <summary>Documentation patterns of the ESS type “Circuit Fluid”.</summary>
            CircuitFluid = 34,
            /// <summary>Documentation patterns of the ESS type “Process Overview”.</summary>
            ProcessAndInstrumentationDiagram = 38,
            /// <summary>Documentation patterns of the ESS type “Model view”.</summary>
            ModelView = 40,
            /// <summary>Documentation patterns of the ESS type “Topology”.</summary>
            Topology = 43,
            /// <summary>Documentation patterns of the ESS type “Planning”.</summary>
            Planning = 54,
            /// <summary>Documentation patterns of the ESR type “Terminal Diagram”.</summary>
            TerminalDiagram = 9,
            /// <summary>Documentation patterns of the ESR type “Terminal Connection Diagram”.</summary>
            TerminalConnectiondiagram = 10,
            /// <summary>Documentation patterns of the ESR type “Interconnect Diagram”.</summary>
            InterconnectDiagram = 11,
            /// <summary>Documentation patterns of the ESR type “Terminal Line-up Diagram”.</summary>
            TerminalLineupDiagram = 12,
            /// <summary>Documentation patterns of the ESR type “Device List”.</summary>
            DeviceList = 13,
            /// <summary>Documentation patterns of the ESR type “Table of Contents”.</summary>
            TableOfContents = 14,
            /// <summary>Documentation patterns of the ESR type “Terminal Strip Overview”.</summary>
            TerminalStripOverview = 15,
            /// <summary>Documentation patterns of the ESR type “PLC Card Overview”.</summary>
            PLCCardOverview = 16,
            /// <summary>Documentation patterns of the ESR type “Title Page”.</summary>
            TitlePage = 17,
            /// <summary>Documentation patterns of the ESR type “Symbol Overview”.</summary>
            SymbolOverview = 18,
            /// <summary>Documentation patterns of the ESR type “Connection List”.</summary>
            ConnectionList = 19,
            /// <summary>Documentation patterns of the ESR type “Potential Overview”.</summary>
            PotentialOverview = 20,
            /// <summary>Documentation patterns of the ESR type “Cable Overview”.</summary>
            CableOverview = 21,
            /// <summary>Documentation patterns of the ESR type “Parts List”.</summary>
            PartsList = 22,
            /// <summary>Documentation patterns of the ESR type “Plug Overview”.</summary>
            PlugOverview = 23,
            /// <summary>Documentation patterns of the ESR type “PLC Diagram”.</summary>
            PLCDiagram = 24,
            /// <summary>Documentation patterns of the ESR type “Device Connection Diagram”.</summary>
            DeviceConnectionDiagram = 25,
            /// <summary>Documentation patterns of the ESR type “Cable Connection Diagram”.</summary>
            CableConnectionDiagram = 26,
            /// <summary>Documentation patterns of the ESR type “Plug Connection Diagram”.</summary>
            PlugConnectionDiagram = 27,
            /// <summary>Documentation patterns of the ESR type “Plug Diagram”.</summary>
            PlugDiagram = 28,
            /// <summary>Documentation patterns of the ESR type “Panel Layout Caption”.</summary>
            PanelLayoutCaption = 29,
            /// <summary>Documentation patterns of the ESR type “Parts Sum List”.</summary>
            PartsSumList = 30,
            /// <summary>Documentation patterns of the ESR type “Struct. Identifier Overview”.</summary>
            StructIdentifierOverview = 31,
            /// <summary>Documentation patterns of the ESR type “Form Overview”.</summary>
            FormOverview = 32,
            /// <summary>Documentation patterns of the ESR type “Frame Overview”.</summary>
            FrameOverview = 33,
            /// <summary>Documentation patterns of the ESR type “Revision Overview”.</summary>
            RevisionOverview = 35,
            /// <summary>Documentation patterns of the ESR type “Project Options Overview”.</summary>
            ProjectOptionsOverview = 36,
            /// <summary>Documentation patterns of the ESR type “Placeholder Objects Overview”.</summary>
            PlaceholderObjectsOverview = 37,
            /// <summary>Documentation patterns of the ESR type “Manufacturer List”.</summary>
            ManufacturerList = 39,
            /// <summary>Documentation patterns of the ESR type “Mounting List”.</summary>
            MountingList = 41,
            /// <summary>Documentation patterns of the ESR type “PCT-Loop Legend”.</summary>
            PCTLoopLegend = 42,
            /// <summary>Documentation patterns of the ESR type “Routing Segment List”.</summary>
            TopologyRoutingPathList = 44,
            /// <summary>Documentation patterns of the ESR type “Routing Segment Diagram”.</summary>
            TopologyRoutingPathDiagram = 45,
            /// <summary>Documentation patterns of the ESR type “Routed Cables”.</summary>
            TopologyRoutedCables = 46,
            /// <summary>Documentation patterns of the ESR type “Process Overview”.</summary>
            ProcessOverview = 47,
            /// <summary>Documentation patterns of the ESR type “Structure Segment List”.</summary>
            PreplanningStructureSegmentOverview = 48,
            /// <summary>Documentation patterns of the ESR type “Structure Segment Plan”.</summary>
            PreplanningStructureSegmentPlan = 49,
            /// <summary>Documentation patterns of the ESR type “Planning Element List”.</summary>
            PreplanningPlanningObjectOverview = 50,
            /// <summary>Documentation patterns of the ESR type “Planning Element Plan”.</summary>
            PreplanningPlanningObjectPlan = 51,
            /// <summary>Documentation patterns of the ESR type “Structure segment template plan”.</summary>
            PreplanningSegmentTemplateOverview = 52,
            /// <summary>Documentation patterns of the ESR type “Structure segment template list”.</summary>
            PreplanningSegmentTemplatePlan = 53,
            /// <summary>Documentation patterns of the ESR type “Color Label Overview”.</summary>
            AssemblyModuleOverview = 55,
            /// <summary>Electrical engineering ESR “Long Device List”</summary>
            DistributedDeviceList = 56,
            /// <summary>Cable route plan</summary>
            ConduitLinePlan = 57,
            /// <summary>Drilling grid</summary>
            DrillingPlan = 58,
            /// <summary>Signal overview</summary>
            SignalOverview = 59,
            /// <summary>Pipe class overview</summary>
            PreplanningPipeClassOverview = 60,
            /// <summary>Document Substance Overview.</summary>
            PreplanningSubstanceOverview = 62,
            /// <summary>Fluid functional overview</summary>
            FluidFunctionalOverview = 63,
        }
    }
}
