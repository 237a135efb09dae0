namespace QUADATO.Harness.ProjectCore {
    using System;
	/// <summary>
	/// Interface of document contained in IStudio based applications.
	/// </summary>
	public interface IStudioDoc {
		/// <summary>
		/// Document data source and settings. Settings are cloneable so they can be copied for
		/// editing.
		/// </summary>
		ICommonDocProps FlexDataSource { get; set; }

		ICloneable FlexDataSettings { get; set; }

		/// <summary>
		/// Set when the settings have changed since they were last saved.
		/// </summary>
		bool ModifiedSettings { get; set; }

	}
}
