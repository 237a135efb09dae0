using IxreVio.BusinnesLogic.ProPanelXmlGenerator;
using System.Collections.Generic;

namespace IxreVio.BusinnesLogic
{
    public interface IProPanelFilteringSchemesService
    {
        /// <summary>
        /// Method will add new filter scheme in case of name is not used.
        /// Otherwise, it will replace the existing scheme with input scheme.
        /// </summary>
        void Add(IStructureCriteriaFilterScheme filterScheme);
        /// <summary>
        /// Schemes are identified by name throughout this service.
        /// </summary>
        void Remove(string schemeName);
        void Change(IStructureCriteriaFilterScheme filterScheme);
        IStructureCriteriaFilterScheme GetScheme(string schemeName);
        IList<IStructureCriteriaFilterScheme> AllSchemes();
        /// <summary>
        /// Load and Save move the scheme set to and from storage; WasModified reports changes made
        /// since then.
        /// </summary>
        void Load();
        void Save();
        bool WasModified { get; }
    }

    public interface IStructureCriteriaFilterScheme
    {
        string Name { get; set; }
        string Description { get; set; }
        StructureCriteriaFilter Filter { get; set; }

        /// <summary>
        /// Returns a concrete scheme copy, so edits can be made without altering the stored one.
        /// </summary>
        StructureCriteriaFilterScheme Clone();
    }
}
