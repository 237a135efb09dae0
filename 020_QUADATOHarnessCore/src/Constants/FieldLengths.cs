namespace QUADATO.Harness.Core.Constants
{
    /// <summary>
    /// Класс макс длин полей объекта
    /// </summary>
    public class FieldLengths
    {
        /// <summary>
        /// Макс длина кодового описания автора
        /// </summary>
        public const int CreatorMaxLength = 30;

        /// <summary>
        /// Макс длина кодового описания имени объекта библиотеки
        /// </summary>
        public const int PartNameMaxLength = 255;

        /// <summary>
        /// Макс длина кодового описания варианта объекта библиотеки
        /// </summary>
        public const int PartVariantMaxLength = 3;

        /// <summary>
        /// Макс длина кодового описания внешего номера объекта библиотеки
        /// </summary>
        public const int ErpNumberMaxLength = 50;

        /// <summary>
        /// Макс длина кодового описания семейства объекта библиотеки
        /// </summary>
        public const int FamilyMaxLength = 255;

        /// <summary>
        /// Макс длина кодового описания номера объекта библиотеки
        /// </summary>
        public const int PartNumberMaxLength = 255;

        /// <summary>
        /// Макс длина кодового описания компании
        /// </summary>
        public const int CompanyMaxLength = 30;

        /// <summary>
        /// Макс длина кодового описания типа листа комплектации
        /// </summary>
        public const int AccessoryListNameMaxLength = 40;

        /// <summary>
        /// Макс длина кодового описания варианта листа комплектации
        /// </summary>
        public const int AccessoryListPlacementMaxLength = 50;
    }
}
