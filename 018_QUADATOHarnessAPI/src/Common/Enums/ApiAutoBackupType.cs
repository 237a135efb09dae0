namespace QUADATO.Harness.API.Common.Enums
{
	/// <summary>
	/// Identify the type of automatic backup.
	/// </summary>
	public enum ApiAutoBackupType
	{
		/// <summary>
		/// Automatic backup is disable.
		/// </summary>
		None,

		/// <summary>
		/// Automatic backup is simple. Defined by a time interval.
		/// </summary>
		Simple,

		/// <summary>
		/// Automatic backup is advanced. The conditions are indicated by the <see cref="ApiTriggerType"/>.
		/// </summary>
		Advanced
	}
}
