/*
 * An internal enum naming fixed integer codes in several groups. Every member has an explicit
 * value, so reordering the declarations changes no number. Being internal, it is usable inside
 * this assembly and not outside it.
 */
namespace QUADATO.Harness.Core.Lampy
{
    internal enum JALTEVIAConstants
    {
        /// <summary>
        /// lcs_no_system is zero, so default(JALTEVIAConstants) equals it.
        /// </summary>
        lcs_no_system = 0,
        lcs_demo = 1,
        lcs_basis = 2,
        lcs_all = 3,

        lce_harness_lang_de = 349,
        lce_harness_lang_en = 399,
        lce_harness_lang_cn = 449,
        lce_harness_lang_ru = 778,
        lce_harness_translator = 474,

        /// <summary>
        /// Values in these groups are not contiguous, so a cast to or from int must match a listed
        /// number exactly. An unlisted int still casts without error.
        /// </summary>
        op_harness_basic = 1032,
        op_harness_connections_unlimited = 1036,
        op_harness_connections_300 = 1037,
        op_harness_connections_100 = 1038,
        op_harness_translator = 1040,
        op_harness_lang_de = 1041,
        op_harness_lang_en = 1042,
        op_harness_lang_fr = 1540,
        op_harness_lang_it = 1541,
        op_harness_lang_sp = 1835,
        op_harness_lang_ru = 1261,
        op_harness_lang_jp = 1542,
        op_harness_lang_ko = 1836,
        op_harness_lang_zh = 1043,
        op_harness_lang_tr = 1837,
        op_rel_harness_basic = 1044,

        lce_rel_harness_40 = 595,
        lce_rel_harness_24 = 756,
        op_rel_harness_40 = 1130,
        op_rel_harness_24 = 1196,

        op_epis = 748,

        op_harness_edu = 1231,
        op_harness_trial = 1232,
        op_harness_watermark = 1233,
        op_rel_harness_education = 1234,
        op_rel_harness_trial = 1235,

        op_harness_wiring_cadcable_addon = 1240,
        op_harness_wiring_komax_addon = 1241,
        op_harness_wiring_metzner_addon = 1242,
        op_harness_wiring_schleuniger_addon = 1243,

        op_harness_api_runtime = 1768,
    }
}
