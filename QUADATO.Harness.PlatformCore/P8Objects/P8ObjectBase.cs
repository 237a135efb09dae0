// An object read from a platform project (function or connection) with its
// identity, names and articles.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    [SerializedClass("p8obj")]
    public abstract class P8ObjectBase : IPlatformIdentifiable, IPersistentIdentifiable
    {
        [Serialized("fullObjectId")]
        public FullObjectId FullObjectId { get; set; }

        /// <summary>
        /// The full device tag (e.g. "=A1+B2-X1").
        /// </summary>
        [Serialized("fullDt")]
        public string FullDt { get; set; }

        [Serialized("displayedDt")]
        public string DisplayedDt { get; set; }

        /// <summary>
        /// The device tag without the project structure (e.g. "-X1" of "=A1+B2-X1").
        /// </summary>
        [Serialized("identifyingDtWithoutProjStruc")]
        public string IdentifyingDtWithoutProjStruc { get; set; }

        /// <summary>
        /// The occurrence on this side that the object was exported from, if any.
        /// </summary>
        [Serialized("harnessProDGuid")]
        public string HarnessProDGuid { get; set; }

        [Serialized("fullName")]
        public string FullName { get; set; }

        [Serialized("visibleName")]
        public string VisibleName { get; set; }

        [Serialized("importType")]
        public ImportType ImportType { get; set; }

        [Serialized("functionDefinition")]
        public FunctionDefinition FunctionDefinition { get; set; }

        public int FunctionCategory => FunctionDefinition?.Category ?? 0;

        public int FunctionGroup => FunctionDefinition?.Group ?? 0;

        public int FunctionId => FunctionDefinition?.Id ?? 0;

        /// <summary>
        /// The owning object (the device of a pin), null at the top.
        /// </summary>
        [Serialized("parent")]
        public P8Reference<P8ObjectBase> Parent { get; set; }

        [Serialized("articles")]
        public List<Article> Articles { get; private set; } = new List<Article>();

        /// <summary>
        /// The main article: the valid article in the lowest slot.
        /// </summary>
        public Article MainArticle => Articles.Where(a => a.IsValid).OrderBy(a => a.Index).FirstOrDefault();

        public string PartNumber => MainArticle?.PartNumber;

        public string PersistentId => FullObjectId?.ToString() ?? FullName;

        public override string ToString() => FullName ?? FullDt ?? (string)FullObjectId;

        /// <summary>The object as the debug screens list it: its name (as <see cref="ToString"/>) and kind.</summary>
        public string DebuggerDisplay => ToString() + " (" + ImportType + ")";
    }

    /// <summary>
    /// A function (device, pin, terminal) of the platform project.
    /// </summary>
    [SerializedClass("p8fun")]
    public class Function : P8ObjectBase
    {
        /// <summary>
        /// The functions below this one (the pins of a device).
        /// </summary>
        [Serialized("children")]
        public List<Function> Children { get; private set; } = new List<Function>();

        /// <summary>
        /// The main function of a device carries its articles; its other functions don't.
        /// </summary>
        [Serialized("isMainFunction")]
        public bool IsMainFunction { get; set; }

        public bool CanHaveArticleData => IsMainFunction || ((FuncDefCategory)FunctionCategory).CanHaveArticleData();

        [Serialized("terminalDevicePosition")]
        public string TerminalDevicePosition { get; set; }

        /// <summary>
        /// The level of a terminal a function below it (a pin) lies on ("" and "0": the first level);
        /// <see cref="TerminalLevelDesignations"/> of the terminal names the levels.
        /// </summary>
        [Serialized("level")]
        public string Level { get; set; } = string.Empty;

        /// <summary>The designation of a terminal's pin on its level (<see cref="Level"/>).</summary>
        [Serialized("terminalPinDesignation")]
        public string TerminalPinDesignation { get; set; }

        /// <summary>
        /// The level designations of a terminal: level number -> designation.
        /// </summary>
        [Serialized("terminalLevelDesignations")]
        public StringDict TerminalLevelDesignations { get; set; } = new StringDict();

        /// <summary>
        /// The function's place in the panel layout, if it has one.
        /// </summary>
        [Serialized("function3D")]
        public P8Reference<HpDFunction3D> Function3D { get; set; }

        /// <summary>
        /// The 3D objects of the function's accessories.
        /// </summary>
        [Serialized("associated3DFunctions")]
        public HpDFunction3DList Associated3DFunctions { get; private set; } = new HpDFunction3DList();
    }

    /// <summary>
    /// One end of a connection: the function (pin) it ends at.
    /// </summary>
    [SerializedClass("p8conend")]
    public class ConnectionEnd
    {
        public ConnectionEnd(Function function, string designation)
        {
            Function = P8Reference<Function>.Create(function);
            Designation = designation;
        }

        [Serialized("function")]
        public P8Reference<Function> Function { get; private set; }

        /// <summary>
        /// The end as the exchange file names it ("device:pin").
        /// </summary>
        [Serialized("designation")]
        public string Designation { get; private set; }

        /// <summary>
        /// The pin on this side: the pin designation after the device, on the device's tag.
        /// </summary>
        public PinID PinId
        {
            get
            {
                if (string.IsNullOrEmpty(Designation))
                    return null;
                int sep = Designation.LastIndexOf(':');
                string device = sep > 0 ? Designation.Substring(0, sep) : string.Empty;
                string pin = sep > 0 ? Designation.Substring(sep + 1) : Designation;
                return new PinID(pin, device, null, null);
            }
        }

        /// <summary>The connection point (pin) designation: the part of <see cref="Designation"/> after the device.</summary>
        public string ConnectionPointDesignation
        {
            get
            {
                if (string.IsNullOrEmpty(Designation))
                    return Designation;
                int sep = Designation.LastIndexOf(':');
                return sep >= 0 ? Designation.Substring(sep + 1) : Designation;
            }
        }

        /// <summary>The end's full name: that of its function (pin), else the designation the exchange file gives.</summary>
        public string ComposeFullName()
        {
            var f = Function?.GetReference();
            return !string.IsNullOrEmpty(f?.FullName) ? f.FullName : Designation;
        }

        public override string ToString() => Designation;
    }

    /// <summary>
    /// A connection between two functions of the platform project.
    /// </summary>
    [SerializedClass("p8con")]
    public class Connection : P8ObjectBase
    {
        [Serialized("sourceConnectionEnd")]
        public ConnectionEnd SourceConnectionEnd { get; set; }

        [Serialized("targetConnectionEnd")]
        public ConnectionEnd TargetConnectionEnd { get; set; }

        [Serialized("connectionNumber")]
        public string ConnectionNumber { get; set; }
    }

    /// <summary>
    /// The platform objects a designer holds from its last import.
    /// </summary>
    [Serializable]
    public class P8ObjectBaseList : List<P8ObjectBase>
    {
        public P8ObjectBaseList()
        {
        }

        public P8ObjectBaseList(IEnumerable<P8ObjectBase> objects) : base(objects)
        {
        }
    }
}
