using System;
using System.ComponentModel;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.ApplicationFramework
{
    /// <summary>
    /// Enumeration of product license modules
    /// </summary>
    public enum LicenseOptions
    {
        /// <summary>
        /// The page-limit codes run backwards: the larger the page limit, the lower the code.
        /// Pages5 is 711 and PagesUnlimited is 706, so a range test such as "code &lt;= Pages20"
        /// does not mean "at most 20 pages". Compare against named members, never by size.
        /// </summary>
        Pages5 = 711,
        Pages10 = 710,

        Pages20 = 709,
        Pages40 = 708,

        Pages80 = 707,
        PagesUnlimited = 706,

        /// <summary>
        /// The op_customN members follow code = 742 + N. For example, op_custom8 is 742 + 8 = 750
        /// and op_custom32 is 742 + 32 = 774. Only N = 8, 9, 10 and 32 are declared here. Casting a
        /// code from 753 to 773 to this enum still compiles and runs, but Enum.IsDefined returns
        /// false for it.
        /// </summary>
        op_custom8 = 750,
        op_custom9 = 751,
        op_custom10 = 752,
        /// <summary>
        /// The code 774 sits directly below SingleLine at 775. A new custom slot above 32 would
        /// collide with SingleLine under the 742 + N rule, so check for existing values before
        /// adding one.
        /// </summary>
        op_custom32 = 774,

        /// <summary>
        /// Value of startup options/API extensions
        /// </summary>
        APIExtension = 725,

        /// <summary>
        /// Value of startup options/Application programming interface (Quadato.DorvaLix.Application.License)
        /// </summary>
        APIRuntimeApplication0001 = 2500,
        /// <summary>
        /// The APIRuntimeApplicationNNNN members follow code = 2499 + NNNN and cover 2500 to 2799.
        /// For example, 0002 is 2501 and 0300 is 2799. The four-digit suffix is the slot number,
        /// not the code.
        /// </summary>
        APIRuntimeApplication0002 = 2501,
        APIRuntimeApplication0003 = 2502,
        APIRuntimeApplication0004 = 2503,
        APIRuntimeApplication0005 = 2504,
        APIRuntimeApplication0006 = 2505,
        APIRuntimeApplication0007 = 2506,
        APIRuntimeApplication0008 = 2507,
        APIRuntimeApplication0009 = 2508,
        APIRuntimeApplication0010 = 2509,
        APIRuntimeApplication0011 = 2510,
        APIRuntimeApplication0012 = 2511,
        APIRuntimeApplication0013 = 2512,
        APIRuntimeApplication0014 = 2513,
        APIRuntimeApplication0015 = 2514,
        APIRuntimeApplication0016 = 2515,
        APIRuntimeApplication0017 = 2516,
        APIRuntimeApplication0018 = 2517,
        APIRuntimeApplication0019 = 2518,
        APIRuntimeApplication0020 = 2519,
        APIRuntimeApplication0021 = 2520,
        APIRuntimeApplication0022 = 2521,
        APIRuntimeApplication0023 = 2522,
        APIRuntimeApplication0024 = 2523,
        APIRuntimeApplication0025 = 2524,
        APIRuntimeApplication0026 = 2525,
        APIRuntimeApplication0027 = 2526,
        APIRuntimeApplication0028 = 2527,
        APIRuntimeApplication0029 = 2528,
        APIRuntimeApplication0030 = 2529,
        APIRuntimeApplication0031 = 2530,
        APIRuntimeApplication0032 = 2531,
        APIRuntimeApplication0033 = 2532,
        APIRuntimeApplication0034 = 2533,
        APIRuntimeApplication0035 = 2534,
        APIRuntimeApplication0036 = 2535,
        APIRuntimeApplication0037 = 2536,
        APIRuntimeApplication0038 = 2537,
        APIRuntimeApplication0039 = 2538,
        APIRuntimeApplication0040 = 2539,
        APIRuntimeApplication0041 = 2540,
        APIRuntimeApplication0042 = 2541,
        APIRuntimeApplication0043 = 2542,
        APIRuntimeApplication0044 = 2543,
        APIRuntimeApplication0045 = 2544,
        APIRuntimeApplication0046 = 2545,
        APIRuntimeApplication0047 = 2546,
        APIRuntimeApplication0048 = 2547,
        APIRuntimeApplication0049 = 2548,
        APIRuntimeApplication0050 = 2549,
        APIRuntimeApplication0051 = 2550,
        APIRuntimeApplication0052 = 2551,
        APIRuntimeApplication0053 = 2552,
        APIRuntimeApplication0054 = 2553,
        APIRuntimeApplication0055 = 2554,
        APIRuntimeApplication0056 = 2555,
        APIRuntimeApplication0057 = 2556,
        APIRuntimeApplication0058 = 2557,
        APIRuntimeApplication0059 = 2558,
        APIRuntimeApplication0060 = 2559,
        APIRuntimeApplication0061 = 2560,
        APIRuntimeApplication0062 = 2561,
        APIRuntimeApplication0063 = 2562,
        APIRuntimeApplication0064 = 2563,
        APIRuntimeApplication0065 = 2564,
        APIRuntimeApplication0066 = 2565,
        APIRuntimeApplication0067 = 2566,
        APIRuntimeApplication0068 = 2567,
        APIRuntimeApplication0069 = 2568,
        APIRuntimeApplication0070 = 2569,
        APIRuntimeApplication0071 = 2570,
        APIRuntimeApplication0072 = 2571,
        APIRuntimeApplication0073 = 2572,
        APIRuntimeApplication0074 = 2573,
        APIRuntimeApplication0075 = 2574,
        APIRuntimeApplication0076 = 2575,
        APIRuntimeApplication0077 = 2576,
        APIRuntimeApplication0078 = 2577,
        APIRuntimeApplication0079 = 2578,
        APIRuntimeApplication0080 = 2579,
        APIRuntimeApplication0081 = 2580,
        APIRuntimeApplication0082 = 2581,
        APIRuntimeApplication0083 = 2582,
        APIRuntimeApplication0084 = 2583,
        APIRuntimeApplication0085 = 2584,
        APIRuntimeApplication0086 = 2585,
        APIRuntimeApplication0087 = 2586,
        APIRuntimeApplication0088 = 2587,
        APIRuntimeApplication0089 = 2588,
        APIRuntimeApplication0090 = 2589,
        APIRuntimeApplication0091 = 2590,
        APIRuntimeApplication0092 = 2591,
        APIRuntimeApplication0093 = 2592,
        APIRuntimeApplication0094 = 2593,
        APIRuntimeApplication0095 = 2594,
        APIRuntimeApplication0096 = 2595,
        APIRuntimeApplication0097 = 2596,
        APIRuntimeApplication0098 = 2597,
        APIRuntimeApplication0099 = 2598,
        /// <summary>
        /// APIRuntimeApplication0300 = 2799 is the top of this block. A slot 0301 would take 2800
        /// under the same rule, so check the rest of the enum for that value before extending the
        /// block.
        /// </summary>
        APIRuntimeApplication0100 = 2599,
        APIRuntimeApplication0101 = 2600,
        APIRuntimeApplication0102 = 2601,
        APIRuntimeApplication0103 = 2602,
        APIRuntimeApplication0104 = 2603,
        APIRuntimeApplication0105 = 2604,
        APIRuntimeApplication0106 = 2605,
        APIRuntimeApplication0107 = 2606,
        APIRuntimeApplication0108 = 2607,
        APIRuntimeApplication0109 = 2608,
        APIRuntimeApplication0110 = 2609,
        APIRuntimeApplication0111 = 2610,
        APIRuntimeApplication0112 = 2611,
        APIRuntimeApplication0113 = 2612,
        APIRuntimeApplication0114 = 2613,
        APIRuntimeApplication0115 = 2614,
        APIRuntimeApplication0116 = 2615,
        APIRuntimeApplication0117 = 2616,
        APIRuntimeApplication0118 = 2617,
        APIRuntimeApplication0119 = 2618,
        APIRuntimeApplication0120 = 2619,
        APIRuntimeApplication0121 = 2620,
        APIRuntimeApplication0122 = 2621,
        APIRuntimeApplication0123 = 2622,
        APIRuntimeApplication0124 = 2623,
        APIRuntimeApplication0125 = 2624,
        APIRuntimeApplication0126 = 2625,
        APIRuntimeApplication0127 = 2626,
        APIRuntimeApplication0128 = 2627,
        APIRuntimeApplication0129 = 2628,
        APIRuntimeApplication0130 = 2629,
        APIRuntimeApplication0131 = 2630,
        APIRuntimeApplication0132 = 2631,
        APIRuntimeApplication0133 = 2632,
        APIRuntimeApplication0134 = 2633,
        APIRuntimeApplication0135 = 2634,
        APIRuntimeApplication0136 = 2635,
        APIRuntimeApplication0137 = 2636,
        APIRuntimeApplication0138 = 2637,
        APIRuntimeApplication0139 = 2638,
        APIRuntimeApplication0140 = 2639,
        APIRuntimeApplication0141 = 2640,
        APIRuntimeApplication0142 = 2641,
        APIRuntimeApplication0143 = 2642,
        APIRuntimeApplication0144 = 2643,
        APIRuntimeApplication0145 = 2644,
        APIRuntimeApplication0146 = 2645,
        APIRuntimeApplication0147 = 2646,
        APIRuntimeApplication0148 = 2647,
        APIRuntimeApplication0149 = 2648,
        APIRuntimeApplication0150 = 2649,
        APIRuntimeApplication0151 = 2650,
        APIRuntimeApplication0152 = 2651,
        APIRuntimeApplication0153 = 2652,
        APIRuntimeApplication0154 = 2653,
        APIRuntimeApplication0155 = 2654,
        APIRuntimeApplication0156 = 2655,
        APIRuntimeApplication0157 = 2656,
        APIRuntimeApplication0158 = 2657,
        APIRuntimeApplication0159 = 2658,
        APIRuntimeApplication0160 = 2659,
        APIRuntimeApplication0161 = 2660,
        APIRuntimeApplication0162 = 2661,
        APIRuntimeApplication0163 = 2662,
        APIRuntimeApplication0164 = 2663,
        APIRuntimeApplication0165 = 2664,
        APIRuntimeApplication0166 = 2665,
        APIRuntimeApplication0167 = 2666,
        APIRuntimeApplication0168 = 2667,
        APIRuntimeApplication0169 = 2668,
        APIRuntimeApplication0170 = 2669,
        APIRuntimeApplication0171 = 2670,
        APIRuntimeApplication0172 = 2671,
        APIRuntimeApplication0173 = 2672,
        APIRuntimeApplication0174 = 2673,
        APIRuntimeApplication0175 = 2674,
        APIRuntimeApplication0176 = 2675,
        APIRuntimeApplication0177 = 2676,
        APIRuntimeApplication0178 = 2677,
        APIRuntimeApplication0179 = 2678,
        APIRuntimeApplication0180 = 2679,
        APIRuntimeApplication0181 = 2680,
        APIRuntimeApplication0182 = 2681,
        APIRuntimeApplication0183 = 2682,
        APIRuntimeApplication0184 = 2683,
        APIRuntimeApplication0185 = 2684,
        APIRuntimeApplication0186 = 2685,
        APIRuntimeApplication0187 = 2686,
        APIRuntimeApplication0188 = 2687,
        APIRuntimeApplication0189 = 2688,
        APIRuntimeApplication0190 = 2689,
        APIRuntimeApplication0191 = 2690,
        APIRuntimeApplication0192 = 2691,
        APIRuntimeApplication0193 = 2692,
        APIRuntimeApplication0194 = 2693,
        APIRuntimeApplication0195 = 2694,
        APIRuntimeApplication0196 = 2695,
        APIRuntimeApplication0197 = 2696,
        APIRuntimeApplication0198 = 2697,
        APIRuntimeApplication0199 = 2698,
        APIRuntimeApplication0200 = 2699,
        APIRuntimeApplication0201 = 2700,
        APIRuntimeApplication0202 = 2701,
        APIRuntimeApplication0203 = 2702,
        APIRuntimeApplication0204 = 2703,
        APIRuntimeApplication0205 = 2704,
        APIRuntimeApplication0206 = 2705,
        APIRuntimeApplication0207 = 2706,
        APIRuntimeApplication0208 = 2707,
        APIRuntimeApplication0209 = 2708,
        APIRuntimeApplication0210 = 2709,
        APIRuntimeApplication0211 = 2710,
        APIRuntimeApplication0212 = 2711,
        APIRuntimeApplication0213 = 2712,
        APIRuntimeApplication0214 = 2713,
        APIRuntimeApplication0215 = 2714,
        APIRuntimeApplication0216 = 2715,
        APIRuntimeApplication0217 = 2716,
        APIRuntimeApplication0218 = 2717,
        APIRuntimeApplication0219 = 2718,
        APIRuntimeApplication0220 = 2719,
        APIRuntimeApplication0221 = 2720,
        APIRuntimeApplication0222 = 2721,
        APIRuntimeApplication0223 = 2722,
        APIRuntimeApplication0224 = 2723,
        APIRuntimeApplication0225 = 2724,
        APIRuntimeApplication0226 = 2725,
        APIRuntimeApplication0227 = 2726,
        APIRuntimeApplication0228 = 2727,
        APIRuntimeApplication0229 = 2728,
        APIRuntimeApplication0230 = 2729,
        APIRuntimeApplication0231 = 2730,
        APIRuntimeApplication0232 = 2731,
        APIRuntimeApplication0233 = 2732,
        APIRuntimeApplication0234 = 2733,
        APIRuntimeApplication0235 = 2734,
        APIRuntimeApplication0236 = 2735,
        APIRuntimeApplication0237 = 2736,
        APIRuntimeApplication0238 = 2737,
        APIRuntimeApplication0239 = 2738,
        APIRuntimeApplication0240 = 2739,
        APIRuntimeApplication0241 = 2740,
        APIRuntimeApplication0242 = 2741,
        APIRuntimeApplication0243 = 2742,
        APIRuntimeApplication0244 = 2743,
        APIRuntimeApplication0245 = 2744,
        APIRuntimeApplication0246 = 2745,
        APIRuntimeApplication0247 = 2746,
        APIRuntimeApplication0248 = 2747,
        APIRuntimeApplication0249 = 2748,
        APIRuntimeApplication0250 = 2749,
        APIRuntimeApplication0251 = 2750,
        APIRuntimeApplication0252 = 2751,
        APIRuntimeApplication0253 = 2752,
        APIRuntimeApplication0254 = 2753,
        APIRuntimeApplication0255 = 2754,
        APIRuntimeApplication0256 = 2755,
        APIRuntimeApplication0257 = 2756,
        APIRuntimeApplication0258 = 2757,
        APIRuntimeApplication0259 = 2758,
        APIRuntimeApplication0260 = 2759,
        APIRuntimeApplication0261 = 2760,
        APIRuntimeApplication0262 = 2761,
        APIRuntimeApplication0263 = 2762,
        APIRuntimeApplication0264 = 2763,
        APIRuntimeApplication0265 = 2764,
        APIRuntimeApplication0266 = 2765,
        APIRuntimeApplication0267 = 2766,
        APIRuntimeApplication0268 = 2767,
        APIRuntimeApplication0269 = 2768,
        APIRuntimeApplication0270 = 2769,
        APIRuntimeApplication0271 = 2770,
        APIRuntimeApplication0272 = 2771,
        APIRuntimeApplication0273 = 2772,
        APIRuntimeApplication0274 = 2773,
        APIRuntimeApplication0275 = 2774,
        APIRuntimeApplication0276 = 2775,
        APIRuntimeApplication0277 = 2776,
        APIRuntimeApplication0278 = 2777,
        APIRuntimeApplication0279 = 2778,
        APIRuntimeApplication0280 = 2779,
        APIRuntimeApplication0281 = 2780,
        APIRuntimeApplication0282 = 2781,
        APIRuntimeApplication0283 = 2782,
        APIRuntimeApplication0284 = 2783,
        APIRuntimeApplication0285 = 2784,
        APIRuntimeApplication0286 = 2785,
        APIRuntimeApplication0287 = 2786,
        APIRuntimeApplication0288 = 2787,
        APIRuntimeApplication0289 = 2788,
        APIRuntimeApplication0290 = 2789,
        APIRuntimeApplication0291 = 2790,
        APIRuntimeApplication0292 = 2791,
        APIRuntimeApplication0293 = 2792,
        APIRuntimeApplication0294 = 2793,
        APIRuntimeApplication0295 = 2794,
        APIRuntimeApplication0296 = 2795,
        APIRuntimeApplication0297 = 2796,
        APIRuntimeApplication0298 = 2797,
        APIRuntimeApplication0299 = 2798,
        APIRuntimeApplication0300 = 2799,

        /// <summary>
        /// The EADNApplicationNNNN members follow code = 1999 + NNNN and cover 2000 to 2499. For
        /// example, 0001 is 2000 and 0500 is 2499. This block ends one below
        /// APIRuntimeApplication0001 (2500), so the two blocks adjoin without overlapping, and
        /// neither can grow toward the other without a collision.
        /// </summary>
        EADNApplication0001 = 2000,
        EADNApplication0002 = 2001,
        EADNApplication0003 = 2002,
        EADNApplication0004 = 2003,
        EADNApplication0005 = 2004,
        EADNApplication0006 = 2005,
        EADNApplication0007 = 2006,
        EADNApplication0008 = 2007,
        EADNApplication0009 = 2008,
        EADNApplication0010 = 2009,
        EADNApplication0011 = 2010,
        EADNApplication0012 = 2011,
        EADNApplication0013 = 2012,
        EADNApplication0014 = 2013,
        EADNApplication0015 = 2014,
        EADNApplication0016 = 2015,
        EADNApplication0017 = 2016,
        EADNApplication0018 = 2017,
        EADNApplication0019 = 2018,
        EADNApplication0020 = 2019,
        EADNApplication0021 = 2020,
        EADNApplication0022 = 2021,
        EADNApplication0023 = 2022,
        EADNApplication0024 = 2023,
        EADNApplication0025 = 2024,
        EADNApplication0026 = 2025,
        EADNApplication0027 = 2026,
        EADNApplication0028 = 2027,
        EADNApplication0029 = 2028,
        EADNApplication0030 = 2029,
        EADNApplication0031 = 2030,
        EADNApplication0032 = 2031,
        EADNApplication0033 = 2032,
        EADNApplication0034 = 2033,
        EADNApplication0035 = 2034,
        EADNApplication0036 = 2035,
        EADNApplication0037 = 2036,
        EADNApplication0038 = 2037,
        EADNApplication0039 = 2038,
        EADNApplication0040 = 2039,
        EADNApplication0041 = 2040,
        EADNApplication0042 = 2041,
        EADNApplication0043 = 2042,
        EADNApplication0044 = 2043,
        EADNApplication0045 = 2044,
        EADNApplication0046 = 2045,
        EADNApplication0047 = 2046,
        EADNApplication0048 = 2047,
        EADNApplication0049 = 2048,
        EADNApplication0050 = 2049,
        EADNApplication0051 = 2050,
        EADNApplication0052 = 2051,
        EADNApplication0053 = 2052,
        EADNApplication0054 = 2053,
        EADNApplication0055 = 2054,
        EADNApplication0056 = 2055,
        EADNApplication0057 = 2056,
        EADNApplication0058 = 2057,
        EADNApplication0059 = 2058,
        EADNApplication0060 = 2059,
        EADNApplication0061 = 2060,
        EADNApplication0062 = 2061,
        EADNApplication0063 = 2062,
        EADNApplication0064 = 2063,
        EADNApplication0065 = 2064,
        EADNApplication0066 = 2065,
        EADNApplication0067 = 2066,
        EADNApplication0068 = 2067,
        EADNApplication0069 = 2068,
        EADNApplication0070 = 2069,
        EADNApplication0071 = 2070,
        EADNApplication0072 = 2071,
        EADNApplication0073 = 2072,
        EADNApplication0074 = 2073,
        EADNApplication0075 = 2074,
        EADNApplication0076 = 2075,
        EADNApplication0077 = 2076,
        EADNApplication0078 = 2077,
        EADNApplication0079 = 2078,
        EADNApplication0080 = 2079,
        EADNApplication0081 = 2080,
        EADNApplication0082 = 2081,
        EADNApplication0083 = 2082,
        EADNApplication0084 = 2083,
        EADNApplication0085 = 2084,
        EADNApplication0086 = 2085,
        EADNApplication0087 = 2086,
        EADNApplication0088 = 2087,
        EADNApplication0089 = 2088,
        EADNApplication0090 = 2089,
        EADNApplication0091 = 2090,
        EADNApplication0092 = 2091,
        EADNApplication0093 = 2092,
        EADNApplication0094 = 2093,
        EADNApplication0095 = 2094,
        EADNApplication0096 = 2095,
        EADNApplication0097 = 2096,
        EADNApplication0098 = 2097,
        EADNApplication0099 = 2098,
        EADNApplication0100 = 2099,
        EADNApplication0101 = 2100,
        EADNApplication0102 = 2101,
        EADNApplication0103 = 2102,
        EADNApplication0104 = 2103,
        EADNApplication0105 = 2104,
        EADNApplication0106 = 2105,
        EADNApplication0107 = 2106,
        EADNApplication0108 = 2107,
        EADNApplication0109 = 2108,
        EADNApplication0110 = 2109,
        EADNApplication0111 = 2110,
        EADNApplication0112 = 2111,
        EADNApplication0113 = 2112,
        EADNApplication0114 = 2113,
        EADNApplication0115 = 2114,
        EADNApplication0116 = 2115,
        EADNApplication0117 = 2116,
        EADNApplication0118 = 2117,
        EADNApplication0119 = 2118,
        EADNApplication0120 = 2119,
        EADNApplication0121 = 2120,
        EADNApplication0122 = 2121,
        EADNApplication0123 = 2122,
        EADNApplication0124 = 2123,
        EADNApplication0125 = 2124,
        EADNApplication0126 = 2125,
        EADNApplication0127 = 2126,
        EADNApplication0128 = 2127,
        EADNApplication0129 = 2128,
        EADNApplication0130 = 2129,
        EADNApplication0131 = 2130,
        EADNApplication0132 = 2131,
        EADNApplication0133 = 2132,
        EADNApplication0134 = 2133,
        EADNApplication0135 = 2134,
        EADNApplication0136 = 2135,
        EADNApplication0137 = 2136,
        EADNApplication0138 = 2137,
        EADNApplication0139 = 2138,
        EADNApplication0140 = 2139,
        EADNApplication0141 = 2140,
        EADNApplication0142 = 2141,
        EADNApplication0143 = 2142,
        EADNApplication0144 = 2143,
        EADNApplication0145 = 2144,
        EADNApplication0146 = 2145,
        EADNApplication0147 = 2146,
        EADNApplication0148 = 2147,
        EADNApplication0149 = 2148,
        EADNApplication0150 = 2149,
        EADNApplication0151 = 2150,
        EADNApplication0152 = 2151,
        EADNApplication0153 = 2152,
        EADNApplication0154 = 2153,
        EADNApplication0155 = 2154,
        EADNApplication0156 = 2155,
        EADNApplication0157 = 2156,
        EADNApplication0158 = 2157,
        EADNApplication0159 = 2158,
        EADNApplication0160 = 2159,
        EADNApplication0161 = 2160,
        EADNApplication0162 = 2161,
        EADNApplication0163 = 2162,
        EADNApplication0164 = 2163,
        EADNApplication0165 = 2164,
        EADNApplication0166 = 2165,
        EADNApplication0167 = 2166,
        EADNApplication0168 = 2167,
        EADNApplication0169 = 2168,
        EADNApplication0170 = 2169,
        EADNApplication0171 = 2170,
        EADNApplication0172 = 2171,
        EADNApplication0173 = 2172,
        EADNApplication0174 = 2173,
        EADNApplication0175 = 2174,
        EADNApplication0176 = 2175,
        EADNApplication0177 = 2176,
        EADNApplication0178 = 2177,
        EADNApplication0179 = 2178,
        EADNApplication0180 = 2179,
        EADNApplication0181 = 2180,
        EADNApplication0182 = 2181,
        EADNApplication0183 = 2182,
        EADNApplication0184 = 2183,
        EADNApplication0185 = 2184,
        EADNApplication0186 = 2185,
        EADNApplication0187 = 2186,
        EADNApplication0188 = 2187,
        EADNApplication0189 = 2188,
        EADNApplication0190 = 2189,
        EADNApplication0191 = 2190,
        EADNApplication0192 = 2191,
        EADNApplication0193 = 2192,
        EADNApplication0194 = 2193,
        EADNApplication0195 = 2194,
        EADNApplication0196 = 2195,
        EADNApplication0197 = 2196,
        EADNApplication0198 = 2197,
        EADNApplication0199 = 2198,
        EADNApplication0200 = 2199,
        EADNApplication0201 = 2200,
        EADNApplication0202 = 2201,
        EADNApplication0203 = 2202,
        EADNApplication0204 = 2203,
        EADNApplication0205 = 2204,
        EADNApplication0206 = 2205,
        EADNApplication0207 = 2206,
        EADNApplication0208 = 2207,
        EADNApplication0209 = 2208,
        EADNApplication0210 = 2209,
        EADNApplication0211 = 2210,
        EADNApplication0212 = 2211,
        EADNApplication0213 = 2212,
        EADNApplication0214 = 2213,
        EADNApplication0215 = 2214,
        EADNApplication0216 = 2215,
        EADNApplication0217 = 2216,
        EADNApplication0218 = 2217,
        EADNApplication0219 = 2218,
        EADNApplication0220 = 2219,
        EADNApplication0221 = 2220,
        EADNApplication0222 = 2221,
        EADNApplication0223 = 2222,
        EADNApplication0224 = 2223,
        EADNApplication0225 = 2224,
        EADNApplication0226 = 2225,
        EADNApplication0227 = 2226,
        EADNApplication0228 = 2227,
        EADNApplication0229 = 2228,
        EADNApplication0230 = 2229,
        EADNApplication0231 = 2230,
        EADNApplication0232 = 2231,
        EADNApplication0233 = 2232,
        EADNApplication0234 = 2233,
        EADNApplication0235 = 2234,
        EADNApplication0236 = 2235,
        EADNApplication0237 = 2236,
        EADNApplication0238 = 2237,
        EADNApplication0239 = 2238,
        EADNApplication0240 = 2239,
        EADNApplication0241 = 2240,
        EADNApplication0242 = 2241,
        EADNApplication0243 = 2242,
        EADNApplication0244 = 2243,
        EADNApplication0245 = 2244,
        EADNApplication0246 = 2245,
        EADNApplication0247 = 2246,
        EADNApplication0248 = 2247,
        EADNApplication0249 = 2248,
        EADNApplication0250 = 2249,
        EADNApplication0251 = 2250,
        EADNApplication0252 = 2251,
        EADNApplication0253 = 2252,
        EADNApplication0254 = 2253,
        EADNApplication0255 = 2254,
        EADNApplication0256 = 2255,
        EADNApplication0257 = 2256,
        EADNApplication0258 = 2257,
        EADNApplication0259 = 2258,
        EADNApplication0260 = 2259,
        EADNApplication0261 = 2260,
        EADNApplication0262 = 2261,
        EADNApplication0263 = 2262,
        EADNApplication0264 = 2263,
        EADNApplication0265 = 2264,
        EADNApplication0266 = 2265,
        EADNApplication0267 = 2266,
        EADNApplication0268 = 2267,
        EADNApplication0269 = 2268,
        EADNApplication0270 = 2269,
        EADNApplication0271 = 2270,
        EADNApplication0272 = 2271,
        EADNApplication0273 = 2272,
        EADNApplication0274 = 2273,
        EADNApplication0275 = 2274,
        EADNApplication0276 = 2275,
        EADNApplication0277 = 2276,
        EADNApplication0278 = 2277,
        EADNApplication0279 = 2278,
        EADNApplication0280 = 2279,
        EADNApplication0281 = 2280,
        EADNApplication0282 = 2281,
        EADNApplication0283 = 2282,
        EADNApplication0284 = 2283,
        EADNApplication0285 = 2284,
        EADNApplication0286 = 2285,
        EADNApplication0287 = 2286,
        EADNApplication0288 = 2287,
        EADNApplication0289 = 2288,
        EADNApplication0290 = 2289,
        EADNApplication0291 = 2290,
        EADNApplication0292 = 2291,
        EADNApplication0293 = 2292,
        EADNApplication0294 = 2293,
        EADNApplication0295 = 2294,
        EADNApplication0296 = 2295,
        EADNApplication0297 = 2296,
        EADNApplication0298 = 2297,
        EADNApplication0299 = 2298,
        EADNApplication0300 = 2299,
        EADNApplication0301 = 2300,
        EADNApplication0302 = 2301,
        EADNApplication0303 = 2302,
        EADNApplication0304 = 2303,
        EADNApplication0305 = 2304,
        EADNApplication0306 = 2305,
        EADNApplication0307 = 2306,
        EADNApplication0308 = 2307,
        EADNApplication0309 = 2308,
        EADNApplication0310 = 2309,
        EADNApplication0311 = 2310,
        EADNApplication0312 = 2311,
        EADNApplication0313 = 2312,
        EADNApplication0314 = 2313,
        EADNApplication0315 = 2314,
        EADNApplication0316 = 2315,
        EADNApplication0317 = 2316,
        EADNApplication0318 = 2317,
        EADNApplication0319 = 2318,
        EADNApplication0320 = 2319,
        EADNApplication0321 = 2320,
        EADNApplication0322 = 2321,
        EADNApplication0323 = 2322,
        EADNApplication0324 = 2323,
        EADNApplication0325 = 2324,
        EADNApplication0326 = 2325,
        EADNApplication0327 = 2326,
        EADNApplication0328 = 2327,
        EADNApplication0329 = 2328,
        EADNApplication0330 = 2329,
        EADNApplication0331 = 2330,
        EADNApplication0332 = 2331,
        EADNApplication0333 = 2332,
        EADNApplication0334 = 2333,
        EADNApplication0335 = 2334,
        EADNApplication0336 = 2335,
        EADNApplication0337 = 2336,
        EADNApplication0338 = 2337,
        EADNApplication0339 = 2338,
        EADNApplication0340 = 2339,
        EADNApplication0341 = 2340,
        EADNApplication0342 = 2341,
        EADNApplication0343 = 2342,
        EADNApplication0344 = 2343,
        EADNApplication0345 = 2344,
        EADNApplication0346 = 2345,
        EADNApplication0347 = 2346,
        EADNApplication0348 = 2347,
        EADNApplication0349 = 2348,
        EADNApplication0350 = 2349,
        EADNApplication0351 = 2350,
        EADNApplication0352 = 2351,
        EADNApplication0353 = 2352,
        EADNApplication0354 = 2353,
        EADNApplication0355 = 2354,
        EADNApplication0356 = 2355,
        EADNApplication0357 = 2356,
        EADNApplication0358 = 2357,
        EADNApplication0359 = 2358,
        EADNApplication0360 = 2359,
        EADNApplication0361 = 2360,
        EADNApplication0362 = 2361,
        EADNApplication0363 = 2362,
        EADNApplication0364 = 2363,
        EADNApplication0365 = 2364,
        EADNApplication0366 = 2365,
        EADNApplication0367 = 2366,
        EADNApplication0368 = 2367,
        EADNApplication0369 = 2368,
        EADNApplication0370 = 2369,
        EADNApplication0371 = 2370,
        EADNApplication0372 = 2371,
        EADNApplication0373 = 2372,
        EADNApplication0374 = 2373,
        EADNApplication0375 = 2374,
        EADNApplication0376 = 2375,
        EADNApplication0377 = 2376,
        EADNApplication0378 = 2377,
        EADNApplication0379 = 2378,
        EADNApplication0380 = 2379,
        EADNApplication0381 = 2380,
        EADNApplication0382 = 2381,
        EADNApplication0383 = 2382,
        EADNApplication0384 = 2383,
        EADNApplication0385 = 2384,
        EADNApplication0386 = 2385,
        EADNApplication0387 = 2386,
        EADNApplication0388 = 2387,
        EADNApplication0389 = 2388,
        EADNApplication0390 = 2389,
        EADNApplication0391 = 2390,
        EADNApplication0392 = 2391,
        EADNApplication0393 = 2392,
        EADNApplication0394 = 2393,
        EADNApplication0395 = 2394,
        EADNApplication0396 = 2395,
        EADNApplication0397 = 2396,
        EADNApplication0398 = 2397,
        EADNApplication0399 = 2398,
        EADNApplication0400 = 2399,
        EADNApplication0401 = 2400,
        EADNApplication0402 = 2401,
        EADNApplication0403 = 2402,
        EADNApplication0404 = 2403,
        EADNApplication0405 = 2404,
        EADNApplication0406 = 2405,
        EADNApplication0407 = 2406,
        EADNApplication0408 = 2407,
        EADNApplication0409 = 2408,
        EADNApplication0410 = 2409,
        EADNApplication0411 = 2410,
        EADNApplication0412 = 2411,
        EADNApplication0413 = 2412,
        EADNApplication0414 = 2413,
        EADNApplication0415 = 2414,
        EADNApplication0416 = 2415,
        EADNApplication0417 = 2416,
        EADNApplication0418 = 2417,
        EADNApplication0419 = 2418,
        EADNApplication0420 = 2419,
        EADNApplication0421 = 2420,
        EADNApplication0422 = 2421,
        EADNApplication0423 = 2422,
        EADNApplication0424 = 2423,
        EADNApplication0425 = 2424,
        EADNApplication0426 = 2425,
        EADNApplication0427 = 2426,
        EADNApplication0428 = 2427,
        EADNApplication0429 = 2428,
        EADNApplication0430 = 2429,
        EADNApplication0431 = 2430,
        EADNApplication0432 = 2431,
        EADNApplication0433 = 2432,
        EADNApplication0434 = 2433,
        EADNApplication0435 = 2434,
        EADNApplication0436 = 2435,
        EADNApplication0437 = 2436,
        EADNApplication0438 = 2437,
        EADNApplication0439 = 2438,
        EADNApplication0440 = 2439,
        EADNApplication0441 = 2440,
        EADNApplication0442 = 2441,
        EADNApplication0443 = 2442,
        EADNApplication0444 = 2443,
        EADNApplication0445 = 2444,
        EADNApplication0446 = 2445,
        EADNApplication0447 = 2446,
        EADNApplication0448 = 2447,
        EADNApplication0449 = 2448,
        EADNApplication0450 = 2449,
        EADNApplication0451 = 2450,
        EADNApplication0452 = 2451,
        EADNApplication0453 = 2452,
        EADNApplication0454 = 2453,
        EADNApplication0455 = 2454,
        EADNApplication0456 = 2455,
        EADNApplication0457 = 2456,
        EADNApplication0458 = 2457,
        EADNApplication0459 = 2458,
        EADNApplication0460 = 2459,
        EADNApplication0461 = 2460,
        EADNApplication0462 = 2461,
        EADNApplication0463 = 2462,
        EADNApplication0464 = 2463,
        EADNApplication0465 = 2464,
        EADNApplication0466 = 2465,
        EADNApplication0467 = 2466,
        EADNApplication0468 = 2467,
        EADNApplication0469 = 2468,
        EADNApplication0470 = 2469,
        EADNApplication0471 = 2470,
        EADNApplication0472 = 2471,
        EADNApplication0473 = 2472,
        EADNApplication0474 = 2473,
        EADNApplication0475 = 2474,
        EADNApplication0476 = 2475,
        EADNApplication0477 = 2476,
        EADNApplication0478 = 2477,
        EADNApplication0479 = 2478,
        EADNApplication0480 = 2479,
        EADNApplication0481 = 2480,
        EADNApplication0482 = 2481,
        EADNApplication0483 = 2482,
        EADNApplication0484 = 2483,
        EADNApplication0485 = 2484,
        EADNApplication0486 = 2485,
        EADNApplication0487 = 2486,
        EADNApplication0488 = 2487,
        EADNApplication0489 = 2488,
        EADNApplication0490 = 2489,
        EADNApplication0491 = 2490,
        EADNApplication0492 = 2491,
        EADNApplication0493 = 2492,
        EADNApplication0494 = 2493,
        EADNApplication0495 = 2494,
        EADNApplication0496 = 2495,
        EADNApplication0497 = 2496,
        EADNApplication0498 = 2497,
        EADNApplication0499 = 2498,
        /// <summary>
        /// EADNApplication0500 = 2499 is the last code before the API block begins at 2500.
        /// </summary>
        EADNApplication0500 = 2499,

        /// <summary>
        /// Value of startup options/Multiuser
        /// </summary>
        Multiuser = 719,

        /// <summary>
        /// Value of startup options/User rights management
        /// </summary>
        UserRightsManagement = 722,

        /// <summary>
        /// Value of startup options/Modification of standards using config file
        /// </summary>
        ChangeOfStandard = 721,

        /// <summary>
        /// Value of startup options/Multilingual translation
        /// </summary>
        MultiLanguageTranslation = 720,

        /// <summary>
        /// Value of startup options/Project manager
        /// </summary>
        ProjectOptions = 797,

        /// <summary>
        /// Value of startup options/Panel layout
        /// </summary>
        PanelLayout = 724,

        /// <summary>
        /// Value of startup options/Revision management
        /// </summary>
        RevisionManagement = 723,

        /// <summary>
        /// Value of startup options/SAP R3 material interface
        /// </summary>
        SAPR_3MaterialInterface = 600,

        /// <summary>
        /// Value of startup options/SAP R3 3D-VS interface
        /// </summary>
        SAPR_3DVSInterface = 601,

        /// <summary>
        /// Value of startup options/Operational sequence
        /// </summary>
        OperationalSequence = 602,

        /// <summary>
        /// Value of startup options/Multiuser-option monitor: Number of maximum users
        /// </summary>
        MultiuserMonitor = 568,

        /// <summary>
        /// Value of startup options/Page numbering for page preview
        /// </summary>
        PageNumbering = 379,

        /// <summary>
        /// Value of startup options/Copy pages
        /// </summary>
        CopyPages = 378,

        /// <summary>
        /// Value of startup options/Create and copy projects with standard, empty templates
        /// </summary>
        CreateAndCopyProjects = 377,

        /// <summary>
        /// Value of startup options/Content placeholder at placement
        /// </summary>
        PlaceholderObjects = 784,

        /// <summary>
        /// Value of startup options/Exchange QUADATO Electric P8 V1.1 - V2.1
        /// </summary>
        ElectricP8 = 1221,

        /// <summary>
        /// Value of startup options/Automatic cabling using QUADATO Harness proD
        /// </summary>
        Cabling = 393,

        /// <summary>
        /// Value of startup options/Placeholder assignment for 3rd party electric planning systems
        /// </summary>
        PlaceholderAssignObjects = 392,

        /// <summary>
        /// Value of startup options/Symbol placement
        /// </summary>
        SwapSymbolPlacementType = 384,

        /// <summary>
        /// Value of startup options/Automatic processing
        /// </summary>
        AutomaticProcessing = 382,

        /// <summary>
        /// Value of startup options/Generation of PLC assignment lists
        /// </summary>
        PLCAssignmentLists = 383,

        /// <summary>
        /// Value of startup options/Cable numbering
        /// </summary>
        WireNumbering = 381,

        /// <summary>
        /// Value of startup options/Generation of device lists
        /// </summary>
        ImportAndExportDeviceLists = 380,

        /// <summary>
        /// Value of startup options/Net-based wiring
        /// </summary>
        NetBasedWiring = 370,

        /// <summary>
        /// Value of startup options/Schematic generator
        /// </summary>
        SchematicGenerator = 743,

        /// <summary>
        /// Value of startup options/Schematic generator - Extension
        /// </summary>
        SchematicGeneratorExtension = 397,

        /// <summary>
        /// Value of startup options/Project reference
        /// </summary>
        ProjectReference = 742,

        /// <summary>
        /// Value of startup options/Fluid
        /// </summary>
        Fluid = 740,

        /// <summary>
        /// Value of startup options/Form generation for plans
        /// </summary>
        FormGenerationItemspecific = 733,

        /// <summary>
        /// Value of startup options/Form generation for overviews
        /// </summary>
        FormGenerationOverviews = 734,

        /// <summary>
        /// Value of startup options/Form generation for overviews - Potential overview
        /// </summary>
        FormGenerationOverviewsPotentialOverview = 736,

        /// <summary>
        /// Value of startup options/Form generation for overviews - Device tag list
        /// </summary>
        FormGenerationOverviewsDeviceTagList = 735,

        /// <summary>
        /// Value of startup options/Form generation for overviews - Connection
        /// </summary>
        FormGenerationOverviewsConnections = 827,

        /// <summary>
        /// Value of startup options/Form generation for master data
        /// </summary>
        FormGenerationMasterData = 826,

        /// <summary>
        /// Value of startup options/Form generation for connection diagrams - Full connections
        /// </summary>
        FormGenerationConnectionDiagrams = 737,

        /// <summary>
        /// Value of startup options/Form generation for connection diagrams - Device connections
        /// </summary>
        FormGenerationConnectionDiagramsDevice = 738,

        /// <summary>
        /// Value of startup options/Interface to PPE webViewer editions
        /// </summary>
        PPEWebViewer = 788,

        /// <summary>
        /// Value of startup options/Generation of WireTags
        /// </summary>
        InterfaceToLabelingDevices = 728,

        /// <summary>
        /// Value of startup options/PLC-BUS extension
        /// </summary>
        PLCBusExtension = 732,

        /// <summary>
        /// Value of startup options/PLC-BUS import
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        PLCBUSExtensionImport = 1198,

        /// <summary>
        /// Value of startup options/Store and share – Redliner
        /// </summary>
        StoreShareViewRedliner = 1653,

        /// <summary>
        /// Value of startup options/Store and share – Publisher
        /// </summary>
        StoreShareViewPublisher = 1651,

        /// <summary>
        /// Value of startup options/Manage E-CLASS file
        /// </summary>
        EClassImport = 1229,

        /// <summary>
        /// Value of startup options/Read E-ZD file
        /// </summary>
        EDZFormat = 1227,

        /// <summary>
        /// Value of startup options/ProE CableDesign interface
        /// </summary>
        CreoCablingInterface = 749,

        /// <summary>
        /// Value of startup options/Autodesk Vault interface
        /// </summary>
        AutodeskVaultInterface = 747,

        /// <summary>
        /// Value of startup options/Export functions
        /// </summary>
        ExportFunctions = 718,

        /// <summary>
        /// Value of startup options/AutomationML
        /// </summary>
        AutomationML = 1417,

        /// <summary>
        /// Value of startup options/Reading and writing AutomationML configuration values
        /// </summary>
        AutomationMLConfigurationValues = 1742,

        /// <summary>
        /// Value of startup options/PID
        /// </summary>
        PID = 851,

        /// <summary>
        /// Value of startup options/Reading and writing PLC allocation list
        /// </summary>
        ExportPLCAssignmentList = 899,

        /// <summary>
        /// Value of startup options/Bus configuration interface
        /// </summary>
        BusConfigurationInterface = 726,

        /// <summary>
        /// Value of startup options/Bus configuration export
        /// </summary>
        BusConfigurationExport = 727,

        /// <summary>
        /// Value of startup options/Graphical reports
        /// </summary>
        GraphicalReports = 1365,

        /// <summary>
        /// Value of startup options/HAWE Fluid Manager-Intern
        /// </summary>
        HAWEFluidManIntern = 794,

        /// <summary>
        /// Value of startup options/HAWE Fluid Manager
        /// </summary>
        HAWEFluidManExtern = 795,

        /// <summary>
        /// PPE has code 741. It sits between Fluid at 740 and ProjectReference at 742, although it
        /// is declared far from them. Codes here are grouped by number, not by where they appear in
        /// the file.
        /// </summary>
        PPE = 741,

        /// <summary>
        /// PPECOMAPI has code 792. The other PPE-related members use other codes: PPE is 741,
        /// PPEWebViewer is 788, PPEPIDAutoCADInterface is 789, and the PPE page limits are 653 to
        /// 656. No single numeric range holds every PPE member.
        /// </summary>
        PPECOMAPI = 792,

        /// <summary>
        /// Value of startup options/Data portal
        /// </summary>
        DataPortal = 1223,

        /// <summary>
        /// Value of startup options/Data portal professional
        /// </summary>
        DataPortalProf = 1225,

        /// <summary>
        /// Value of startup options/ProPanel Compact
        /// </summary>
        ProPanelCompact = 567,

        /// <summary>
        /// Value of startup options/ProPanel
        /// </summary>
        ProPanel = 905,

        /// <summary>
        /// Value of startup options/ProPanel Professional
        /// </summary>
        ProPanelProfessional = 907,

        /// <summary>
        /// Value of startup options/Process copper
        /// </summary>
        ProcessCopper = 929,

        /// <summary>
        /// Value of startup options/Process numerical control
        /// </summary>
        ProcessNC = 908,

        /// <summary>
        /// Value of startup options/Process wiring
        /// </summary>
        ProcessWiring = 909,

        /// <summary>
        /// Value of startup options/Production copper DXF
        /// </summary>
        ProductionCopperDXF = 960,

        /// <summary>
        /// Value of startup options/Production copper NC
        /// </summary>
        ProductionCopperNC = 959,

        /// <summary>
        /// Value of startup options/Preplanning
        /// </summary>
        Preplanning = 1136,

        /// <summary>
        /// Value of startup options/Preplanning - P & ID
        /// </summary>
        PreplanningPID = 1122,

        /// <summary>
        /// Value of startup options/Preplanning - Objects, P & ID
        /// </summary>
        PreplanningObjectsPID = 1124,

        /// <summary>
        /// Value of startup options/Preplanning - Objects, base
        /// </summary>
        PreplanningObjectsBase = 1125,

        /// <summary>
        /// Value of startup options/Numerical control
        /// </summary>
        ProductionNC = 910,

        /// <summary>
        /// Value of startup options/Numerical control DXF
        /// </summary>
        ProductionNCDXF = 576,

        /// <summary>
        /// Value of startup options/Numeric control-Steinhauer
        /// </summary>
        ProductionNCSteinhauer = 572,

        /// <summary>
        /// Value of startup options/Numeric control-Perforex
        /// </summary>
        ProductionNCPerforex = 574,

        /// <summary>
        /// Value of startup options/Production Wiring
        /// </summary>
        ProductionWiring = 911,

        /// <summary>
        /// Value of startup options/Production wiring-Komax
        /// </summary>
        ProductionWiringKOMAX = 578,

        /// <summary>
        /// Value of startup options/Production wiring-Schleuniger EASYProductionServer
        /// </summary>
        ProductionWiringSchleunigerEASYProductionServer = 580,

        /// <summary>
        /// Value of startup options/Production wiring-CableCenter
        /// </summary>
        ProductionWiringCableCenter = 584,

        /// <summary>
        /// Value of startup options/Production wiring-CADCABEL
        /// </summary>
        ProductionWiringCADCABEL = 582,

        /// <summary>
        /// Value of startup options/Production wiring-Steinhauer PWA
        /// </summary>
        ProductionWiringSteinhauerPWA = 586,

        /// <summary>
        /// Value of startup options/Production wiring-WuSTec
        /// </summary>
        ProductionWiringWuSTec = 588,

        /// <summary>
        /// Value of startup options/ProPanel Production AthexPRO WireStriper
        /// </summary>
        ProPanelProductionAthex = 1126,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal Secarex Cutting
        /// </summary>
        ProPanelProductionRittalCutting = 1860,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal Secarex Wire Processing
        /// </summary>
        ProPanelProductionRittalWireProcessing = 1862,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal Secarex Assembly
        /// </summary>
        ProPanelProductionRittalAssembly = 1861,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal Secarex Machining
        /// </summary>
        ProPanelProductionRittalMachining = 1859,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal LC Averex
        /// </summary>
        ProPanelProductionRittalPerforexLC_Secarex = 1538,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal EasyWireProcessing WT300 und WT5000
        /// </summary>
        ProPanelProductionRittalWireTerminalWT = 1743,

        /// <summary>
        /// Value of startup options/ProPanel Production Rittal EASYAutomationSystems
        /// </summary>
        ProPanelProductionRittalAutomationSystems = 1744,

        /// <summary>
        /// Value of startup options/ProPanel Production Wiring Rittal Averex
        /// </summary>
        ProPanelProductionWiringRittalAverex = 1490,

        /// <summary>
        /// Value of startup options/Potential and signal
        /// </summary>
        PotentialAndSignal = 821,

        /// <summary>
        /// Value of startup options/Project processing
        /// </summary>
        ProjectProcessing = 692,

        /// <summary>
        /// Value of startup options/Single line
        /// </summary>
        SingleLine = 775,

        /// <summary>
        /// Value of startup options/ProPanel Integration ThermalDesign Masterdata
        /// </summary>
        ProPanelThermalDesignIntegrationMasterData = 1259,

        /// <summary>
        /// Value of startup options/ProPanel Integration ThermalDesign Viewingdata
        /// </summary>
        ProPanelThermalDesignIntegrationViewingData = 1257,

        /// <summary>
        /// Value of startup options/Edit 3D terminal location
        /// </summary>
        Edit3DTerminals = 1133,

        /// <summary>
        /// Value of startup options/ProPanel Production Piping
        /// </summary>
        ProPanelProductionPiping = 1362,

        /// <summary>
        /// Value of startup options/ProPanel Fluid
        /// </summary>
        ProPanelFluid = 1051,

        /// <summary>
        /// Value of startup options/ProPanel Production Wiring SE Production Server (Smart Wiring)
        /// </summary>
        ProPanelProductionSmartWiring = 1740,

        /// <summary>
        /// Value of startup options/ProPanel DesignSpace
        /// </summary>
        ProPanelDesignSpaceExchange = 1219,

        /// <summary>
        /// Value of startup options/QUADATO ERP/PDM integration
        /// </summary>
        ERPPDMIntegration = 748,

        /// <summary>
        /// Value of startup options/Trial
        /// </summary>
        Trial = 702,

        /// <summary>
        /// Value of startup options/View
        /// </summary>
        View = 701,

        /// <summary>
        /// Value of startup options/Education
        /// </summary>
        Education = 790,

        /// <summary>
        /// Value of startup options/Classroom
        /// </summary>
        Classroom = 657,

        /// <summary>
        /// Value of startup options/PPE limit to 5 pages
        /// </summary>
        PPEPCTLoopLimit5 = 653,

        /// <summary>
        /// Value of startup options/PPE limit to 20 pages
        /// </summary>
        PPEPCTLoopLimit20 = 654,

        /// <summary>
        /// Value of startup options/PPE limit to 100 pages
        /// </summary>
        PPEPCTLoopLimit100 = 655,

        /// <summary>
        /// PPEPIDAutoCADInterface is declared among the PPE page-limit members (653 to 656), but
        /// its code is 789, between PPEWebViewer at 788 and Education at 790. A numeric range over
        /// the page limits therefore does not include it.
        /// </summary>
        PPEPIDAutoCADInterface = 789,

        /// <summary>
        /// Value of startup options/PPE no page limit
        /// </summary>
        PPENoPCTLoopLimit = 656,

        /// <summary>
        /// Value of startup options/Import and export symbols and symbol libraries into external system
        /// </summary>
        ImportAndExportOfSymbolsAndSymbolLibraries = 816,

        /// <summary>
        /// Value of startup options/Place and insert macros
        /// </summary>
        ImportAndInsertMacros = 818,

        /// <summary>
        /// Value of startup options/Reading and writing BOM structures
        /// </summary>
        ExportParts = 1217,

        /// <summary>
        /// Value of startup options/Editing of frames
        /// </summary>
        EditingFrames = 817,

        /// <summary>
        /// Value of startup options/Editing of cables/wires
        /// </summary>
        EditingOfCables = 713,

        /// <summary>
        /// Value of startup options/Editing of electric functions
        /// </summary>
        EditingOfElectrFunctions = 712,

        /// <summary>
        /// Value of startup options/Editing of terminals
        /// </summary>
        EditingOfTerminals = 714,

        /// <summary>
        /// Value of startup options/Editing of plugs
        /// </summary>
        EditingOfPlugs = 715,

        /// <summary>
        /// Value of startup options/Editing of PLC
        /// </summary>
        EditingOfPLC = 716,

        /// <summary>
        /// Value of startup options/Editing of electric logic
        /// </summary>
        EditingOfElectricLogic = 717,

        /// <summary>
        /// Value of startup options/Editing of master data
        /// </summary>
        EditingOfMasterData = 815,

        /// <summary>
        /// Value of startup options/External editing of properties
        /// </summary>
        ExternalEditingOfObjectProperties = 825,

        /// <summary>
        /// Value of startup options/External editing of project properties of the navigator
        /// </summary>
        ExternalEditOfProjectProperties = 1218,

        /// <summary>
        /// Value of startup options/External item selection
        /// </summary>
        ExternalPartSelection = 731,

        /// <summary>
        /// Value of startup options/Editing of parts of a BOM structure
        /// </summary>
        EditingOfParts = 787,

        /// <summary>
        /// Value of startup options/Editing of devices
        /// </summary>
        EditingDevices = 822,

        /// <summary>
        /// Value of startup options/Data import
        /// </summary>
        DataImport = 791,

        /// <summary>
        /// Value of startup options/Revision marker
        /// </summary>
        RevisionMarkers = 820,

        /// <summary>
        /// Value of startup options/User scripts and macros
        /// </summary>
        UsingUserScripts = 823,

        /// <summary>
        /// Value of startup options/Batch server
        /// </summary>
        BatchServer = 841,

        /// <summary>
        /// Value of startup options/Project management
        /// </summary>
        ProjectManagement = 783,

        /// <summary>
        /// Value of startup options/Step format of parts
        /// </summary>
        StepExport = 608,

        /// <summary>
        /// Value of startup options/Multiuser management
        /// </summary>
        MultiuserManagement = 605,

        /// <summary>
        /// CommandLineActions has code 979, which is separate from the neighbouring members in this
        /// part of the file (Step export 608, Multiuser management 605, FluidHose Configurator
        /// 1194). Its position in the file says nothing about its number.
        /// </summary>
        CommandLineActions = 979,

        /// <summary>
        /// Value of startup options/FluidHose Configurator
        /// </summary>
        FluidHoseConfigurator = 1194,

        /// <summary>
        /// Value of startup options/Harness proD extensions
        /// </summary>
        HarnessProDExtensions = 1647,

        /// <summary>
        /// Value of startup options/Synchronize project data
        /// </summary>
        SynchronizeProjectData = 1739,

        /// <summary>
        /// Value of startup options/de-DE
        /// </summary>
        Language_de_DE = 1600,

        /// <summary>
        /// Value of startup options/en-US
        /// </summary>
        Language_en_US = 1601,

        /// <summary>
        /// Value of startup options/fr-FR
        /// </summary>
        Language_fr_FR = 1602,

        /// <summary>
        /// Value of startup options/nl-NL
        /// </summary>
        Language_nl_NL = 1604,

        /// <summary>
        /// Value of startup options/da-DK
        /// </summary>
        Language_da_DK = 1606,

        /// <summary>
        /// Value of startup options/it-IT
        /// </summary>
        Language_it_IT = 1605,

        /// <summary>
        /// Value of startup options/hu-HU
        /// </summary>
        Language_hu_HU = 1614,

        /// <summary>
        /// Value of startup options/ja-JP
        /// </summary>
        Language_ja_JP = 1622,

        /// <summary>
        /// Value of startup options/es-ES
        /// </summary>
        Language_es_ES = 1616,

        /// <summary>
        /// Value of startup options/tr-TR
        /// </summary>
        Language_tr_TR = 1608,

        /// <summary>
        /// Value of startup options/pl-PL
        /// </summary>
        Language_pl_PL = 1611,

        /// <summary>
        /// Value of startup options/ko-KR
        /// </summary>
        Language_ko_KR = 1619,

        /// <summary>
        /// Value of startup options/pt-BR
        /// </summary>
        Language_pt_BR = 1618,

        /// <summary>
        /// Value of startup options/pt-PT
        /// </summary>
        Language_pt_PT = 1610,

        /// <summary>
        /// Value of startup options/cs-CZ
        /// </summary>
        Language_cs_CZ = 1613,

        /// <summary>
        /// Value of startup options/ru-RU
        /// </summary>
        Language_ru_RU = 1612,

        /// <summary>
        /// Value of startup options/zh-CN
        /// </summary>
        Language_zh_CN = 1617,

        /// <summary>
        /// Value of startup options/sv-SE
        /// </summary>
        Language_sv_SE = 1615,

        /// <summary>
        /// Value of startup options/ro-RO
        /// </summary>
        Language_ro_RO = 1621,

        /// <summary>
        /// The Cogineer members form two groups of codes: the base Designer and Builder at 1449 and
        /// 1450, and the Advanced editions with silent mode at 1658 to 1660. A range check over one
        /// group misses the other.
        /// </summary>
        CogineerBuilder = 1450,
        /// <summary>
        /// Advanced codes are not the base code plus a fixed offset. Builder goes from 1450 to 1659
        /// (+209), while Designer goes from 1449 to 1658 (+209), and silent mode is 1660. Use the
        /// named members rather than deriving one code from another.
        /// </summary>
        CogineerBuilderAdvanced = 1659,
        CogineerDesigner = 1449,
        CogineerDesignerAdvanced = 1658,
        CogineerSilentMode = 1660,
        /// <summary>
        /// From here to the end of the enum, members are listed in alphabetical order, not by code.
        /// Their codes run from 729 to 1660, so a new member placed here by name can take any free
        /// value. Each value has to be checked against the whole enum, because the compiler accepts
        /// two members that share a value and then treats them as equal.
        /// </summary>
        CPM = 786,
        DesignCompact = 906,
        DSHplusIntegration = 746,
        /// <summary>
        /// DXF_DWGExport is 729 and DXF_DWGImport is 730, one apart. Bit tests or flag-style
        /// combining do not apply, because this enum has no Flags attribute and its codes are plain
        /// identifiers.
        /// </summary>
        DXF_DWGExport = 729,
        DXF_DWGImport = 730,
        ExportToImagefile = 829,
        FormGenerationParts = 739,
        IntelligentPDF = 776,
        OpcUaInterface = 1360,
        ProcessTubing = 1039,
        ProductstreamInterface = 744,
        /// <summary>
        /// ProPanelCopper is 955. The other ProPanel codes are spread across 567, 905, 907, 1051,
        /// 1126 and 1219 to 1862, so no numeric range identifies the ProPanel family.
        /// </summary>
        ProPanelCopper = 955,
        ProPanelPartMigration = 1649,
        SISTEMAInterface = 1358,
        SystemMessages = 819,
        /// <summary>
        /// ViewingOfElectricLogic is 798, while the matching editing option,
        /// EditingOfElectricLogic, is 717. Viewing and editing codes for the same area are not
        /// linked by any fixed arithmetic.
        /// </summary>
        ViewingOfElectricLogic = 798,
        /// <summary>
        /// Licence module of the core add-in group (the generator add-ins); no caller gives its code, 1900 is free.
        /// </summary>
        JalteviaCoreAddInGroup = 1900,
    }
}
