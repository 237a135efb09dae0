/*
 * Offers a disposable search service whose members here are an option enumeration and
 * compatibility wrappers for a single search database. Methods that still take a database number
 * ignore it and forward to the overloads without one. Reading all entries is a paged read that
 * starts at index 0 and asks for the largest possible count.
 */
using System;

namespace Quadato.DorvaLix.HEServices
{
    public partial class Search : IDisposable
    {
        /// <summary>
        /// Each value is set explicitly from 0 to 12, so reordering the members keeps their
        /// numbers.
        /// </summary>
        public enum Settings
        {
            CaseSensitive = 0,
            WholeTexts = 1,
            DeviceTag = 2,
            AllProperties = 3,
            Texts = 4,
            PageData = 5,
            ProjectData = 6,
            LogicPages = 7,
            GraphicPages = 8,
            EvalutionPages = 9,
            NotPlaced = 10,
            Placeholders = 11,
            InstallationSpaces = 12
        }

        public Search()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        [Obsolete("This property has been deprecated. There is only one search database.")]
        public uint SearchDatabaseNr
        { get => default(uint); set { } }

        [Obsolete("This method has been deprecated. Please use method without nSearchDB.")]
        public void ClearSearchDB(Quadato.DorvaLix.DataModel.Project pProject, uint nSearchDB)
        {
            ClearSearchDB(pProject);
        }


        public Quadato.DorvaLix.DataModel.StorableObject[] GetAllSearchDBEntries(Quadato.DorvaLix.DataModel.Project pProject)
        {
            // A start index of 0 with a count of uint.MaxValue (4294967295) asks for every entry
            // that the paged overload can return.
            return GetSearchDBEntries(pProject, 0, uint.MaxValue);
        }

        [Obsolete("This method has been deprecated. Please use method without nSearchDB.")]
        public Quadato.DorvaLix.DataModel.StorableObject[] GetAllSearchDBEntries(Quadato.DorvaLix.DataModel.Project pProject, uint nSearchDB)
        {
            return GetSearchDBEntries(pProject, 0, uint.MaxValue);
        }

        [Obsolete("This method has been deprecated. Please use method without nSearchDB.")]
        public Quadato.DorvaLix.DataModel.StorableObject[] GetSearchDBEntries(Quadato.DorvaLix.DataModel.Project pProject, uint nSearchDB, uint nStartIndex, uint nCount)
        {
            return GetSearchDBEntries(pProject, nStartIndex, nCount);
        }

    }
}
