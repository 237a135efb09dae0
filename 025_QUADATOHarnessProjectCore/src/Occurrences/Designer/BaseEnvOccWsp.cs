using System;

using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Objekt pro vytvoření vlastních vizualizací prostředí (velké obrázky)
    /// </summary>
    [ApiIgnoreProperties(
        IgnoredPropertiesHpdNames = new[]
                                    {
                                        "Exportable3D", 
                                        "Selectable", 
                                        "Supplier", 
                                        "Manufacturer",
                                        "InBom",
                                        "P8Exportable",
                                        "Anchored"
                                    })]
    [Serializable]
    public abstract class BaseEnvOccWsp : BaseGraphOccWsp
    {
        #region construction
        /// <summary>
        /// Stavitel pro vytvorana je nevytvaret pokud se jedna o serializaci atd...
        /// </summary>
        public BaseEnvOccWsp()
        {

        }

        public BaseEnvOccWsp([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")] FlexDesigner designer) : base(designer, true)
        {

        }


        #endregion construction

        #region enviroment element
        /// <summary>
        /// Typ graficke 3D reprezentace
        /// </summary>
        /// <returns></returns>
        protected abstract Type GetRndType();


        IRenderable _rnd;

        /// <summary>
        /// Princip vytvoreni grafiky je Environment != null a default pro Designer je true pomoci Attaches graphics
        /// </summary>
        /// <returns></returns>
        public override IRenderable GetRenderable()
        {
            Type t = GetRndType();
            // The lookup runs only while nothing is cached and every link to the current view's
            // environment objects exists; otherwise null, or the earlier match, is returned.
            if (_rnd == null && _organizer != null && _organizer.CurrentView != null && _organizer.CurrentView.EnvironmentObjects != null)
            {
                // The first child of the requested type wins; further matches are ignored.
                foreach (IRenderable rnd in _organizer.CurrentView.EnvironmentObjects.Children)
                {
                    if (t.IsInstanceOfType(rnd))
                    {
                        // The result is cached and never looked up again, even if the view or its
                        // environment objects change later.
                        _rnd = rnd;
                        break;
                    }
                }
            }
            return _rnd;
        }
        #endregion environment element

        #region complex accessors
        /// <summary>
        /// null - Objekt nemá vedlejší efekt na všechny instance kabelů u rodiče
        /// </summary>
        /// <returns></returns>
        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            // Null keeps this visual out of the cable instances of its parent.
            return null;
        }

        /// <summary>
        /// null Objekt neviditelný na rodičovském objektu tam kde se nachází kabely
        /// </summary>
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            // Null also keeps it out of the cable unit representation on the parent.
            return null;
        }


        #endregion complex accessors

        public override bool ShowProperty(string name)
        {
            // Always hidden, in line with Exportable3D being dropped from the API property list.
            if (name == "Exportable3D")
            {
                return false;
            }

            return base.ShowProperty(name);
        }
    }
}
