// Stand-in for the platform's native core: the unit parser's parameters and native points.
using Quadato.DorvaLix.Baseu;

public static unsafe class NativeMethods
{
    public static EParserParameter* CreateParserParameter()
    {
        return NativeHandle.New<EParserParameter>(new ParserParameterState());
    }

    public static void DestroyParserParameter(EParserParameter* p)
    {
        NativeHandle.Delete(p);
    }

    public static void DestroyUnitParser(EUnitParser* p)
    {
        NativeHandle.Delete(p);
    }

    private static ParserParameterState State(EParserParameter* p)
    {
        return NativeHandle.Get<ParserParameterState>(p);
    }

    public static SIUnitID GetUnitID(EParserParameter* p) => (SIUnitID)State(p).UnitId;

    public static void SetUnitID(EParserParameter* p, SIUnitID id) => State(p).UnitId = (int)id;

    /// <summary>The unit group: the unit id divided by 256.</summary>
    public static int GetGroup(EParserParameter* p) => State(p).UnitId / 256;

    /// <summary>A value can be parsed once a unit group is set.</summary>
    public static bool CanParse(EParserParameter* p) => State(p).UnitId / 256 != 0;

    public static bool GetHideValue(EParserParameter* p) => State(p).HideValue;

    public static void SetHideValue(EParserParameter* p, bool b) => State(p).HideValue = b;

    public static bool GetHideUnit(EParserParameter* p) => State(p).HideUnit;

    public static void SetHideUnit(EParserParameter* p, bool b) => State(p).HideUnit = b;

    public static bool GetSuppressFloatingZeroes(EParserParameter* p) => State(p).SuppressFloatingZeroes;

    public static void SetSuppressFloatingZeroes(EParserParameter* p, bool b) => State(p).SuppressFloatingZeroes = b;

    public static void SetPrecision(EParserParameter* p, int n) => State(p).Precision = n;

    public static bool GetSpaceBetweenUnitAndValue(EParserParameter* p) => State(p).SpaceBetweenUnitAndValue;

    public static void SetSpaceBetweenUnitAndValue(EParserParameter* p, bool b) => State(p).SpaceBetweenUnitAndValue = b;

    public static bool GetUnitFromParameter(EParserParameter* p) => State(p).UnitFromParameter;

    public static bool GetWithoutLimiters(EParserParameter* p) => State(p).WithoutLimiters;

    public static void SetWithoutLimiters(EParserParameter* p, bool b) => State(p).WithoutLimiters = b;

    public static double GetGridSize(EParserParameter* p) => State(p).GridSize;

    public static void SetGridSize(EParserParameter* p, double d) => State(p).GridSize = d;

    public static bool GetOnlyFirstValue(EParserParameter* p) => State(p).OnlyFirstValue;

    public static void SetOnlyFirstValue(EParserParameter* p, bool b) => State(p).OnlyFirstValue = b;

    public static bool GetOnlyUnit(EParserParameter* p) => State(p).OnlyUnit;

    public static void SetOnlyUnit(EParserParameter* p, bool b) => State(p).OnlyUnit = b;

    public static double* GetX(EPoint* p) => &p->x;

    public static double* GetY(EPoint* p) => &p->y;

    public static void SetPoint(EPoint* p, double x, double y)
    {
        p->x = x;
        p->y = y;
    }

    public static double* GetX(EPoint3D* p) => &p->x;

    public static double* GetY(EPoint3D* p) => &p->y;

    public static double* GetZ(EPoint3D* p) => &p->z;
}

internal sealed class ParserParameterState
{
    public int UnitId;
    public bool HideValue;
    public bool HideUnit;
    public bool SuppressFloatingZeroes;
    public int Precision;
    public bool SpaceBetweenUnitAndValue;
    public bool UnitFromParameter;
    public bool WithoutLimiters;
    public double GridSize;
    public bool OnlyFirstValue;
    public bool OnlyUnit;
}
