namespace QUADATO.Harness.Core.Tasks
{
    using System;

    /// <summary>
    /// Типы заданий
    /// </summary>
    [Flags]
    public enum TASK_TYPE : long
    {
        /// <summary>
        /// Пусто
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Информация
        /// </summary>
        INFO = 0x00000001,

        /// <summary>
        /// Предзадача
        /// </summary>
        PRE_TASK = 0x00000002,

        /// <summary>
        /// Each member occupies its own bit, so members can be combined with | and tested with
        /// HasFlag or &amp;.
        /// </summary>
        CRITICAL = 0x00000004,

        /// <summary>
        /// Ошибка
        /// </summary>
        ERROR = 0x00000008,

        /// <summary>
        /// Задача
        /// </summary>
        TASK = 0x00000010,

        /// <summary>
        /// Излом
        /// </summary>
        BEND = 0x00000020,

        MORE_ATTACHED = 0x00000040,

        /// <summary>
        /// Добавить вхождение
        /// </summary>
        ADD_OCC = 0x00000080,

        /// <summary>
        /// Добавить присоединяемое изделие
        /// </summary>
        ADD_ATTACHED = 0x00000100,

        DIAMETER = 0x00000200,

        /// <summary>
        /// Изделие не соединено
        /// </summary>
        NOT_CONNECTED = 0x00000400,

        /// <summary>
        /// Одинаковые обозначения
        /// </summary>
        NON_UNIQUE_NAME = 0x00000800,

        HARNESS = 0x00001000,

        SURFACE_PROT = 0x00002000,

        STRIP_LEN = 0x00004000,

        /// <summary>
        /// The bit 0x00008000 is not used by any member, so there is a gap between STRIP_LEN and
        /// this value.
        /// </summary>
        FIXED_LENGTH_CHECK = 0x00010000,

        CUSTOM = 0x00020000,

        EL_CLASS = 0x00040000,

        EL_SEPARATION = 0x00080000,

        /// <summary>
        /// Пустой жгут
        /// </summary>
        EMPTY_BUNDLE = 0x00100000,

        /// <summary>
        /// This value is a mask of bits 0 through 20, from INFO to EMPTY_BUNDLE. It also covers the
        /// unused 0x00008000 bit. PATH_COLLISION and every later member fall outside it.
        /// </summary>
        ALL_OLD_V10 = 0x001FFFFF,

        /// <summary>
        /// Коллизия путей
        /// </summary>
        PATH_COLLISION = 0x00200000,

        /// <summary>
        /// Проверка размера присоединения в Designer
        /// </summary>
        CHECK_ATTACHED_FOR_SIZE = 0x00400000,

        /// <summary>
        /// Проверка состояния импортированной детали в Designer
        /// </summary>
        CHECK_LIBRARY_PART_FOR_STATUS = 0x00800000,

        CHECK_LIBRARY_PART_FOR_HIGHER_VERSION = 0x01000000,

        /// <summary>
        /// Проверка версии импортированной детали в Designer
        /// </summary>
        CHECK_LIBRARY_DIFFERENT_VERSIONS = 0x02000000,

        /// <summary>
        /// Проверка временных меток импортированной детали в Designer
        /// </summary>
        CHECK_IMPORTED_PARTS_TIMESTAMPS = 0x04000000,

        /// <summary>
        /// Присутствуют скрытые провода у жгута
        /// </summary>
        LATENT_WIRE = 0x08000000,

        RP_PART_INUSE = 0x10000000,

        /// <summary>
        /// Присутствует не разведённый провод
        /// </summary>
        NON_ROUTET_WIRE = 0x20000000,

        CAVITY_SIZE_WIRE = 0x40000000,

        /// <summary>
        /// 0x80000000 does not fit in an int. It is valid here only because the underlying type is
        /// long, and narrowing the enum to int would break this member and every later one.
        /// </summary>
        INVALID_CABLE_UNIT = 0x80000000,

        INVALID_TERMINAL_STRIP = 0x100000000,

        /// <summary>
        /// Жгут не содержит проводов
        /// </summary>
        EMPTY_WIRE_HARNESS = 0x200000000,

        EMPTY_CABLE_UNIT = 0x400000000,

        EMPTY_TWIST = 0x800000000,

        /// <summary>
        /// Все типы задач
        /// </summary>
        ALL = 0xFFFFFFFFF
    }
}
