// The stereotyped native functions of the data-model classes, as this assembly sees them (the type id of a class,
// the cast of a handle to a class, the creation of an object of a class, the copy and release of a native handle):
// each forwards to the native-core stand-in (NativeDataModel).
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The handle as a ContextPropertyPlacement handle.</summary>
        internal static BaseHandle* ojl(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ContextPropertyPlacement.</summary>
        internal static ushort umo() => (ushort)InternalTypeIds.TypeIds.ContextPropertyPlacement;

        /// <summary>Creates a new ContextPropertyPlacement in the project of the id.</summary>
        internal static void suj(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ContextPropertyPlacement, nId);

        /// <summary>The handle as a ProcessDefinition handle.</summary>
        internal static BaseHandle* rea(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>Creates a new ProcessDefinition in the project of the id.</summary>
        internal static void vik(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30001, nId);

        /// <summary>The handle as a PCTLoopPlacement handle.</summary>
        internal static BaseHandle* rrz(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>Creates a new PCTLoopPlacement in the project of the id.</summary>
        internal static void xvd(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30002, nId);

        /// <summary>The handle as a PCTFunctionPlacement handle.</summary>
        internal static BaseHandle* rrx(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>Creates a new PCTFunctionPlacement in the project of the id.</summary>
        internal static void xva(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30003, nId);

        /// <summary>The handle as a DeviceGroup handle.</summary>
        internal static BaseHandle* CastToDeviceGroupHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DeviceGroup.</summary>
        internal static ushort GetDeviceGroupTypeId() => (ushort)InternalTypeIds.TypeIds.DeviceGroup;

        /// <summary>Creates a new DeviceGroup in the project of the id.</summary>
        internal static void CreateDeviceGroupObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DeviceGroup, nId);

        /// <summary>The handle as a DeviceListEntry handle.</summary>
        internal static BaseHandle* CastToDeviceListEntryHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DeviceListEntry.</summary>
        internal static ushort GetDeviceListEntryTypeId() => (ushort)InternalTypeIds.TypeIds.DeviceListEntry;

        /// <summary>Creates a new DeviceListEntry in the project of the id.</summary>
        internal static void CreateDeviceListEntryObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DeviceListEntry, nId);

        /// <summary>The handle as a DimensionGroup handle.</summary>
        internal static BaseHandle* CastToDimensionGroupHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DimensionGroup.</summary>
        internal static ushort GetDimensionGroupTypeId() => (ushort)InternalTypeIds.TypeIds.DimensionGroup;

        /// <summary>Creates a new DimensionGroup in the project of the id.</summary>
        internal static void CreateDimensionGroupObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DimensionGroup, nId);

        /// <summary>The type id of DocumentBase.</summary>
        internal static ushort GetDocumentTypeId() => (ushort)InternalTypeIds.TypeIds.DocumentBase;

        /// <summary>Creates a new DocumentBase in the project of the id.</summary>
        internal static void CreateDocumentObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DocumentBase, nId);

        /// <summary>The handle as a DocumentBase handle.</summary>
        internal static BaseHandle* CastToDocumentHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The handle as a DynamicConnectionLine handle.</summary>
        internal static BaseHandle* CastToDynamicConnectionLineHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DynamicConnectionLine.</summary>
        internal static ushort GetDynamicConnectionLineTypeId() => (ushort)InternalTypeIds.TypeIds.DynamicConnectionLine;

        /// <summary>Creates a new DynamicConnectionLine in the project of the id.</summary>
        internal static void CreateDynamicConnectionLineObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DynamicConnectionLine, nId);

        /// <summary>The type id of PlugStrip.</summary>
        internal static ushort uoa() => (ushort)InternalTypeIds.TypeIds.PlugStrip;

        /// <summary>Creates a new InstallationSpace in the project of the id.</summary>
        internal static void yhv(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.InstallationSpace, nId);

        /// <summary>The handle as a InstallationSpace handle.</summary>
        internal static BaseHandle* rkp(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of InstallationSpace.</summary>
        internal static ushort ulv() => (ushort)InternalTypeIds.TypeIds.InstallationSpace;

        /// <summary>The handle as a Plane handle.</summary>
        internal static BaseHandle* rlh(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Plane.</summary>
        internal static ushort umz() => (ushort)InternalTypeIds.TypeIds.Plane;

        /// <summary>Creates a new Plane in the project of the id.</summary>
        internal static void yka(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Plane, nId);

        internal static void uwi(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void uho(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void sba(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rzx(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void saa(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rrq(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rsb(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        /// <summary>The handle as a FunctionBase handle.</summary>
        internal static BaseHandle* rhy(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of FunctionBase.</summary>
        internal static ushort unm() => (ushort)InternalTypeIds.TypeIds.FunctionBase;

        /// <summary>Creates a new FunctionBase in the project of the id.</summary>
        internal static void xvj(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.FunctionBase, nId);

        /// <summary>The handle as a FunctionDefinition handle.</summary>
        internal static BaseHandle* CastToFunctionDefinitionHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of FunctionDefinition.</summary>
        internal static ushort GetFunctionDefinitionTypeId() => (ushort)InternalTypeIds.TypeIds.FunctionDefinition;

        /// <summary>The handle as a ContactImage handle.</summary>
        internal static BaseHandle* ojk(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ContactImage.</summary>
        internal static ushort unb() => (ushort)(InternalTypeIds.TypeIds)30004;

        /// <summary>Creates a new ContactImage in the project of the id.</summary>
        internal static void stk(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30004, nId);

        /// <summary>The handle as a GraphicalPlacement handle.</summary>
        internal static BaseHandle* rdt(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of GraphicalPlacement.</summary>
        internal static ushort umd() => (ushort)InternalTypeIds.TypeIds.GraphicalPlacement;

        /// <summary>The handle as a PlaceHolder handle.</summary>
        internal static BaseHandle* ren(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of PlaceHolder.</summary>
        internal static ushort uoq() => (ushort)InternalTypeIds.TypeIds.PlaceHolder;

        /// <summary>Creates a new PlaceHolder in the project of the id.</summary>
        internal static void xdj(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlaceHolder, nId);

        /// <summary>The handle as a PolyLine handle.</summary>
        internal static BaseHandle* reu(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of PolyLine.</summary>
        internal static ushort upf() => (ushort)InternalTypeIds.TypeIds.PolyLine;

        /// <summary>Creates a new PolyLine in the project of the id.</summary>
        internal static void xet(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PolyLine, nId);

        /// <summary>The handle as a PropertyPlacement handle.</summary>
        internal static BaseHandle* rew(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of PropertyPlacement.</summary>
        internal static ushort uow() => (ushort)InternalTypeIds.TypeIds.PropertyPlacement;

        /// <summary>Creates a new PropertyPlacement in the project of the id.</summary>
        internal static void xfl(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PropertyPlacement, nId);

        /// <summary>The handle as a Shielding handle.</summary>
        internal static BaseHandle* rez(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Shielding.</summary>
        internal static ushort uov() => (ushort)InternalTypeIds.TypeIds.Shielding;

        /// <summary>Creates a new Shielding in the project of the id.</summary>
        internal static void xgw(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Shielding, nId);

        /// <summary>The handle as a Spline handle.</summary>
        internal static BaseHandle* rfa(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Spline.</summary>
        internal static ushort unp() => (ushort)InternalTypeIds.TypeIds.Spline;

        /// <summary>Creates a new Spline in the project of the id.</summary>
        internal static void xhc(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Spline, nId);

        /// <summary>The handle as a Text handle.</summary>
        internal static BaseHandle* rfc(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Text.</summary>
        internal static ushort umj() => (ushort)InternalTypeIds.TypeIds.Text;

        /// <summary>Creates a new Text in the project of the id.</summary>
        internal static void xhh(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Text, nId);

        /// <summary>The handle as a TextBase handle.</summary>
        internal static BaseHandle* rfe(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of TextBase.</summary>
        internal static ushort unj() => (ushort)InternalTypeIds.TypeIds.TextBase;

        /// <summary>The handle as a TopologyLine handle.</summary>
        internal static BaseHandle* rcn(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of TopologyLine.</summary>
        internal static ushort ulu() => (ushort)InternalTypeIds.TypeIds.TopologyLine;

        /// <summary>Creates a new TopologyLine in the project of the id.</summary>
        internal static void wiu(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.TopologyLine, nId);

        /// <summary>The handle as a ViewPlacement handle.</summary>
        internal static BaseHandle* rcu(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ViewPlacement.</summary>
        internal static ushort umv() => (ushort)InternalTypeIds.TypeIds.ViewPlacement;

        /// <summary>Creates a new ViewPlacement in the project of the id.</summary>
        internal static void wmu(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ViewPlacement, nId);

        /// <summary>The handle as a Group handle.</summary>
        internal static BaseHandle* CastToGroupHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Group.</summary>
        internal static ushort GetGroupTypeId() => (ushort)InternalTypeIds.TypeIds.Group;

        /// <summary>Creates a new Group in the project of the id.</summary>
        internal static void CreateGroupObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Group, nId);

        /// <summary>Creates a new InterruptionPoint in the project of the id.</summary>
        internal static void CreateInterruptionPointObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.InterruptionPoint, nId);

        /// <summary>The handle as a InterruptionPoint handle.</summary>
        internal static BaseHandle* CastToInterruptionPointHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of InterruptionPoint.</summary>
        internal static ushort GetInterruptionPointTypeId() => (ushort)InternalTypeIds.TypeIds.InterruptionPoint;

        /// <summary>The handle as a Location handle.</summary>
        internal static BaseHandle* ozd(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Location.</summary>
        internal static ushort uod() => (ushort)InternalTypeIds.TypeIds.Location;

        /// <summary>Creates a new Location in the project of the id.</summary>
        internal static void ufx(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Location, nId);

        /// <summary>The handle as a LocationBox handle.</summary>
        internal static BaseHandle* CastToLocationBoxHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of LocationBox.</summary>
        internal static ushort GetLocationBoxTypeId() => (ushort)InternalTypeIds.TypeIds.LocationBox;

        /// <summary>Creates a new LocationBox in the project of the id.</summary>
        internal static void CreateLocationBoxObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.LocationBox, nId);

        /// <summary>The handle as a MacroBox handle.</summary>
        internal static BaseHandle* CastToMacroBoxHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of MacroBox.</summary>
        internal static ushort GetMacroBoxTypeId() => (ushort)InternalTypeIds.TypeIds.MacroBox;

        /// <summary>Creates a new MacroBox in the project of the id.</summary>
        internal static void CreateMacroBoxObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MacroBox, nId);

        /// <summary>The handle as a MacroEntry handle.</summary>
        internal static BaseHandle* CastToMacroEntryHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of MacroEntry.</summary>
        internal static ushort GetMacroEntryTypeId() => (ushort)InternalTypeIds.TypeIds.MacroEntry;

        /// <summary>Creates a new MacroEntry in the project of the id.</summary>
        internal static void CreateMacroEntryObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MacroEntry, nId);

        /// <summary>The handle as a FunctionDefinitionLibrary handle.</summary>
        internal static BaseHandle* rlp(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of FunctionDefinitionLibrary.</summary>
        internal static ushort upc() => (ushort)InternalTypeIds.TypeIds.FunctionDefinitionLibrary;

        /// <summary>Creates a new FunctionDefinitionLibrary in the project of the id.</summary>
        internal static void yle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.FunctionDefinitionLibrary, nId);

        /// <summary>The handle as a MergedArticleReference handle.</summary>
        internal static BaseHandle* CastToMergedArticleReferenceHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of MergedArticleReference.</summary>
        internal static ushort GetMergedArticleReferenceTypeId() => (ushort)InternalTypeIds.TypeIds.MergedArticleReference;

        /// <summary>The handle as a MergedConnection handle.</summary>
        internal static BaseHandle* CastToMergedConnectionHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of MergedConnection.</summary>
        internal static ushort GetMergedConnectionTypeId() => (ushort)InternalTypeIds.TypeIds.MergedConnection;

        /// <summary>The handle as a MergedFunction handle.</summary>
        internal static BaseHandle* CastToMergedFunctionHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of MergedFunction.</summary>
        internal static ushort GetMergedFunctionTypeId() => (ushort)InternalTypeIds.TypeIds.MergedFunction;

        internal static void scf(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void sch(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void aflh(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void uew(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void yjo(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void wcq(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void sre(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void sbk(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void uhh(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void ubx(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void vps(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void ubn(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rvo(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void sbg(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void sbf(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rto(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void ruq(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rvn(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void uwe(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void txk(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void sae(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void saf(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void sgx(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void sgw(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void umt(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void umu(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void sro(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rtr(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rtp(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rur(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void wbu(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void uei(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void afky(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rvl(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        internal static void rry(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rqb(void* A_0, void* A_1) => NativeDataModel.AssignHandle(A_0, A_1);

        internal static void rrd(void* A_0) => NativeDataModel.DestroyHandle(A_0);

        /// <summary>The type id of Project.</summary>
        internal static ushort uml() => (ushort)InternalTypeIds.TypeIds.Project;

        /// <summary>Creates a new Project in the project of the id.</summary>
        internal static void vot(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Project, nId);

        /// <summary>The handle as a Article handle.</summary>
        internal static BaseHandle* oew(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Article.</summary>
        internal static ushort uoc() => (ushort)InternalTypeIds.TypeIds.Article;

        /// <summary>Creates a new Article in the project of the id.</summary>
        internal static void rpx(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Article, nId);

        /// <summary>The handle as a Placement handle.</summary>
        internal static BaseHandle* qwz(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Placement.</summary>
        internal static ushort ums() => (ushort)InternalTypeIds.TypeIds.Placement;

        /// <summary>The handle as a SymbolReference handle.</summary>
        internal static BaseHandle* riw(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of SymbolReference.</summary>
        internal static ushort unq() => (ushort)InternalTypeIds.TypeIds.SymbolReference;

        /// <summary>Creates a new SymbolReference in the project of the id.</summary>
        internal static void ycf(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolReference, nId);
    }

    internal static unsafe partial class NativeMethods
    {
        /// <summary>The handle as a ArticleReference handle.</summary>
        internal static BaseHandle* ToArticleReferenceHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ArticleReference.</summary>
        internal static ushort GetArticleReferenceTypeId() => (ushort)InternalTypeIds.TypeIds.ArticleReference;

        /// <summary>The handle as a Block handle.</summary>
        internal static BaseHandle* ToBlockHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Block.</summary>
        internal static ushort GetBlockTypeId() => (ushort)InternalTypeIds.TypeIds.Block;

        /// <summary>Creates a new Block in the project of the id.</summary>
        internal static void CreateBlockHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Block, nId);

        /// <summary>The type id of BoxedDevice.</summary>
        internal static ushort GetBoxedDeviceTypeId() => (ushort)(InternalTypeIds.TypeIds)30000;

        /// <summary>The handle as a CommunicationEntity handle.</summary>
        internal static BaseHandle* ToCommunicationEntityHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of CommunicationEntity.</summary>
        internal static ushort GetCommunicationEntityTypeId() => (ushort)InternalTypeIds.TypeIds.CommunicationEntity;

        /// <summary>The handle as a Connection handle.</summary>
        internal static BaseHandle* ToConnectionHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Connection.</summary>
        internal static ushort GetConnectionTypeId() => (ushort)InternalTypeIds.TypeIds.Connection;

        /// <summary>Creates a new Connection in the project of the id.</summary>
        internal static void CreateConnectionHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Connection, nId);

        /// <summary>The handle as a ConnectionDefinitionPoint handle.</summary>
        internal static BaseHandle* ToConnectionDefinitionPointHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ConnectionDefinitionPoint.</summary>
        internal static ushort GetConnectionDefinitionPointTypeId() => (ushort)InternalTypeIds.TypeIds.ConnectionDefinitionPoint;

        /// <summary>Creates a new ConnectionDefinitionPoint in the project of the id.</summary>
        internal static void CreateConnectionDefinitionPointHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ConnectionDefinitionPoint, nId);

        /// <summary>The handle as a ConnectionPointsInfo handle.</summary>
        internal static BaseHandle* ToConnectionPointsInfoHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ConnectionPointsInfo.</summary>
        internal static ushort GetConnectionPointsInfoTypeId() => (ushort)InternalTypeIds.TypeIds.ConnectionPointsInfo;

        /// <summary>The handle as a DeletedObjectInfo handle.</summary>
        internal static BaseHandle* ToDeletedObjectInfoHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DeletedObjectInfo.</summary>
        internal static ushort GetDeletedObjectInfoTypeId() => (ushort)InternalTypeIds.TypeIds.DeletedObjectInfo;

        /// <summary>Creates a new DeletedObjectInfo in the project of the id.</summary>
        internal static void CreateDeletedObjectInfoHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DeletedObjectInfo, nId);

        /// <summary>The handle as a Area handle.</summary>
        internal static BaseHandle* ToAreaHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Area.</summary>
        internal static ushort GetAreaTypeId() => (ushort)InternalTypeIds.TypeIds.Area;

        /// <summary>Creates a new Area in the project of the id.</summary>
        internal static void CreateAreaHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Area, nId);

        /// <summary>The handle as a Function3D handle.</summary>
        internal static BaseHandle* ToFunction3DHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Function3D.</summary>
        internal static ushort GetFunction3DTypeId() => (ushort)InternalTypeIds.TypeIds.Function3D;

        /// <summary>Creates a new Function3D in the project of the id.</summary>
        internal static void CreateFunction3DHandle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Function3D, nId);
    }

    internal static unsafe partial class NativeApi
    {
        /// <summary>The handle as a DimensionCircle handle.</summary>
        internal static BaseHandle* CastToDimensionCircle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DimensionCircle.</summary>
        internal static ushort GetDimensionCircleTypeId() => (ushort)InternalTypeIds.TypeIds.DimensionCircle;

        /// <summary>Creates a new DimensionCircle in the project of the id.</summary>
        internal static void CreateDimensionCircle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.DimensionCircle, nId);

        /// <summary>The handle as a DimensionItem handle.</summary>
        internal static BaseHandle* CastToDimensionItem(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of DimensionItem.</summary>
        internal static ushort GetDimensionItemTypeId() => (ushort)InternalTypeIds.TypeIds.DimensionItem;

        /// <summary>The handle as a HyperLink handle.</summary>
        internal static BaseHandle* CastToHyperLink(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of HyperLink.</summary>
        internal static ushort GetHyperLinkTypeId() => (ushort)InternalTypeIds.TypeIds.HyperLink;

        /// <summary>Creates a new HyperLink in the project of the id.</summary>
        internal static void CreateHyperLink(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.HyperLink, nId);

        /// <summary>The handle as a Image handle.</summary>
        internal static BaseHandle* CastToImage(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Image.</summary>
        internal static ushort GetImageTypeId() => (ushort)InternalTypeIds.TypeIds.Image;

        /// <summary>Creates a new Image in the project of the id.</summary>
        internal static void CreateImage(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Image, nId);

        /// <summary>The handle as a Line handle.</summary>
        internal static BaseHandle* CastToLine(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Line.</summary>
        internal static ushort GetLineTypeId() => (ushort)InternalTypeIds.TypeIds.Line;

        /// <summary>Creates a new Line in the project of the id.</summary>
        internal static void CreateLine(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Line, nId);

        /// <summary>The handle as a LockedMountingArea handle.</summary>
        internal static BaseHandle* CastToLockedMountingArea(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of LockedMountingArea.</summary>
        internal static ushort GetLockedMountingAreaTypeId() => (ushort)InternalTypeIds.TypeIds.LockedMountingArea;

        /// <summary>Creates a new LockedMountingArea in the project of the id.</summary>
        internal static void CreateLockedMountingArea(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.LockedMountingArea, nId);

        /// <summary>The handle as a PathText handle.</summary>
        internal static BaseHandle* CastToPathText(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of PathText.</summary>
        internal static ushort GetPathTextTypeId() => (ushort)InternalTypeIds.TypeIds.PathText;

        /// <summary>Creates a new PathText in the project of the id.</summary>
        internal static void CreatePathText(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PathText, nId);

        /// <summary>The handle as a Rectangle handle.</summary>
        internal static BaseHandle* CastToRectangle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Rectangle.</summary>
        internal static ushort GetRectangleTypeId() => (ushort)InternalTypeIds.TypeIds.Rectangle;

        /// <summary>Creates a new Rectangle in the project of the id.</summary>
        internal static void CreateRectangle(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Rectangle, nId);
    }

    internal static unsafe partial class Module
    {
        /// <summary>The handle as a AuxiliaryLine handle.</summary>
        internal static BaseHandle* ogr(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of AuxiliaryLine.</summary>
        internal static ushort uox() => (ushort)InternalTypeIds.TypeIds.AuxiliaryLine;

        /// <summary>Creates a new AuxiliaryLine in the project of the id.</summary>
        internal static void rzp(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.AuxiliaryLine, nId);

        /// <summary>The type id of Cabinet.</summary>
        internal static ushort unx() => (ushort)InternalTypeIds.TypeIds.Cabinet;

        /// <summary>The handle as a Cabinet handle.</summary>
        internal static BaseHandle* rjm(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The handle as a Component handle.</summary>
        internal static BaseHandle* rjw(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of Component.</summary>
        internal static ushort umr() => (ushort)InternalTypeIds.TypeIds.Component;

        /// <summary>Creates a new Component in the project of the id.</summary>
        internal static void yfx(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Component, nId);

        /// <summary>The handle as a Placement3D handle.</summary>
        internal static BaseHandle* DMFunction3D_cast(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>Creates a new Placement3D in the project of the id.</summary>
        internal static void DMFunction3D_new(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Placement3D, nId);

        /// <summary>The handle as a Function handle.</summary>
        internal static BaseHandle* DMFunction_cast(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>Creates a new Function in the project of the id.</summary>
        internal static void DMFunction_new(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Function, nId);
    }

    internal static unsafe partial class NativeInterop
    {
        /// <summary>The handle as a ViewPart handle.</summary>
        internal static BaseHandle* OffsetHandle(void* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of ViewPart.</summary>
        internal static ushort GetViewPartTypeId() => (ushort)InternalTypeIds.TypeIds.ViewPart;

        /// <summary>Creates a new ViewPart in the project of the id.</summary>
        internal static void CreateViewPartObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ViewPart, nId);
    }
}
