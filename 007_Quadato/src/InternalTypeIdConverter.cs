/// <summary>
/// Holds type-id constants; seven names share 133, so turning that value back into a name cannot
/// tell them apart, unlike 2, 20, 45 and 46.
/// </summary>
internal class InternalTypeIdConverter
{
    public InternalTypeIdConverter()
    {
    }

    internal enum TypeIdKind : int
    {
        PropertiesAndHandleObject = 2,
        MDPartsDatabaseItem = 133,
        MDPart = 133,
        MDAddress = 133,
        MDConstruction = 133,
        MDConnectionPointInfo = 133,
        MDAccessoryList = 133,
        MDAccessoryPlacement = 133,
        MDSymbolLibrary = 46,
        MDSymbol = 20,
        MDSymbolVariant = 45,
    }
}
