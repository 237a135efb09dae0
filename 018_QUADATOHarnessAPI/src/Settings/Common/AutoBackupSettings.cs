/*
 * Exposes the core auto-backup settings as an API type with a backup type and a time interval. The
 * internal constructor converts the core Type with the AHT enum mapping and wraps Period in a
 * TimeProperty; ToHpd converts back with AHS and the time's value holder into a new core object.
 * Each setter raises the internal PropertyChanged event.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using static QUADATO.Harness.Core.Settings.ProjectSettings;
using static QUADATO.Harness.Core.Settings.StudioSettings;
using HpdAutoBackupSettings = QUADATO.Harness.Core.Settings.StudioSettings.AutoBackupSettings;
using AHS = QUADATO.Harness.API.Common.Extensions.EnumExtension<QUADATO.Harness.Core.AutoBackupType, QUADATO.Harness.API.Common.Enums.ApiAutoBackupType>;
using AHT = QUADATO.Harness.API.Common.Extensions.EnumExtension<QUADATO.Harness.API.Common.Enums.ApiAutoBackupType, QUADATO.Harness.Core.AutoBackupType>;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Class defines the behavior for automatic backups.
    /// </summary>
    public class AutoBackupSettings
    {
        private ApiAutoBackupType _backupType;
        private TimeProperty _time;


        /// <summary>
        /// Type of backup.
        /// </summary>        
        public ApiAutoBackupType BackupType
        {
            get { return _backupType; }
            // Raised with the name "BackupType" on every set, with no check that the value
            // changed.
            set { _backupType = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Backup time interval.
        /// </summary>
        public TimeProperty Time
        {
            get { return _time; }
            set { _time = value; OnPropertyChanged(); }
        }

        private AutoBackupSettings(ApiAutoBackupType backupType, TimeProperty time)
        {
            // Assigns through the setters, but no handler can be attached yet, so no event is
            // raised here.
            Time = time;
            BackupType = backupType;
        }

        internal AutoBackupSettings(HpdAutoBackupSettings setAuto) : this(AHT.ToEnum(setAuto.Type), new TimeProperty(setAuto.Period))
        {
        }


        internal HpdAutoBackupSettings ToHpd()
        {
            // Builds a new core object on each call from the current BackupType and Time.
            return new HpdAutoBackupSettings(AHS.ToEnum(BackupType), Time.GetValueHolder());
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
