/*
 * Connection types for positions 1 to 20, each with an Internal and an External member, and
 * Undefined at 0. The value encodes both parts: the position times ten, plus 0 for Internal or 1
 * for External. For example, External_7 is 7 * 10 + 1 = 71, and a value v splits back into
 * position v / 10 and side v % 10, giving 7 and 1.
 */
namespace QUADATO.Harness.Core.Platform
{
    /// <summary>
    /// Types of connections used in Platform Mechanical
    /// </summary>
    public enum ConnectionType
    {
        Undefined = 0,
        Internal_1 = 10,
        External_1 = 11,
        Internal_2 = 20,
        External_2 = 21,
        Internal_3 = 30,
        External_3 = 31,
        Internal_4 = 40,
        External_4 = 41,
        Internal_5 = 50,
        External_5 = 51,
        Internal_6 = 60,
        External_6 = 61,
        Internal_7 = 70,
        External_7 = 71,
        Internal_8 = 80,
        External_8 = 81,
        Internal_9 = 90,
        External_9 = 91,
        Internal_10 = 100,
        External_10 = 101,
        Internal_11 = 110,
        External_11 = 111,
        Internal_12 = 120,
        External_12 = 121,
        Internal_13 = 130,
        External_13 = 131,
        Internal_14 = 140,
        External_14 = 141,
        Internal_15 = 150,
        External_15 = 151,
        Internal_16 = 160,
        External_16 = 161,
        Internal_17 = 170,
        External_17 = 171,
        Internal_18 = 180,
        External_18 = 181,
        Internal_19 = 190,
        External_19 = 191,
        Internal_20 = 200,
        External_20 = 201,
    }
}
