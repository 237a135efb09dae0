/*
 * Shared base for the API wrappers of RP entities. The constructor copies the entity's GUID,
 * version and ShowBeforePlace flag, and ToHpdBase<T> creates a fresh entity of the caller's type
 * carrying the same identity and flag, which derived classes then fill in further.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Settings.Common
{
    public abstract class ApiRPBase
    {
        private string ID;
        private int version;
        private BooleanProperty _showBeforePlace;

        public BooleanProperty ShowBeforePlace
        {
            get { return _showBeforePlace; }
            set { _showBeforePlace = value; OnPropertyChanged(nameof(ShowBeforePlace)); }
        }

        internal ApiRPBase(RPEntityBase entityBase)
        {
            version = entityBase.ID.Version;
            ID = entityBase.ID.GUID;
            // This runs the setter, whose PropertyChanged has no subscriber yet during
            // construction.
            ShowBeforePlace = entityBase.ShowBeforePlace;
        }

        internal T ToHpdBase<T>() where T : RPEntityBase, new()
        {
            T rpEntityBase = new T();
            // GUID and version are joined again, so the new entity keeps the source entity's
            // identity.
            rpEntityBase.ID = new GUIDVer(ID, version);
            rpEntityBase.ShowBeforePlace = (bool)ShowBeforePlace.Value;
            return rpEntityBase;
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
