// The texts of this assembly by number, in the host's language. The host holds them; a text it
// does not hold is given as its number in brackets.
namespace schnittstelle_cpp_impl
{
    internal static class L
    {
        internal static string S(int nText) => NativeHEServices.GetText(nText) ?? "[" + nText + "]";
    }
}
