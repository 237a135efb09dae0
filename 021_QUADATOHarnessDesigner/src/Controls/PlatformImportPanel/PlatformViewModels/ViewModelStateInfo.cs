/*
 * Localized warning texts for import-panel rows. Each is read from the LRS singleton using the
 * "Controls" section, a key and an English fallback text. The fields are static readonly, so each
 * lookup runs once when the type is first used, and a later language change does not update them.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels
{
    public static class ViewModelStateInfo
    {
        /// <summary>
        /// Written into Info by WireViewModelFlags when MissingWireInCable becomes true.
        /// </summary>
        public static readonly string MissingWireInCable = Singleton<LRS>.Instance
                                                                          [
                                                                           "Controls",
                                                                           "P8WarningMissingWireNameInCable",
                                                                           "Selected cable doesn't contain name of the wire"];

        /// <summary>
        /// Written into Info by WireViewModelFlags when EndsOnSamePin becomes true.
        /// </summary>
        public static readonly string WireOnSamePin = Singleton<LRS>.Instance
                                                                     [
                                                                      "Controls",
                                                                      "P8WarningSamePinConn",
                                                                      "Both ends of the wire are connected to the same pin/connector"];

        /// <summary>
        /// Written into Info by WireViewModelFlags when MissingEnds becomes true.
        /// </summary>
        public static readonly string MissingConnectors = Singleton<LRS>.Instance
                                                                         [
                                                                          "Controls",
                                                                          "P8WarningMissingConnectors",
                                                                          "Missing connectors and pins for insertion"];

        public static readonly string MissingParent = Singleton<LRS>.Instance
                                                                     [
                                                                      "Controls",
                                                                      "P8WarningMissingParent",
                                                                      "Parent part missing for insertion."];

        /// <summary>
        /// Written into Info by ViewModelFlags when ForReplace becomes true.
        /// </summary>
        public static readonly string NeedReplace = Singleton<LRS>.Instance
                                                                   [
                                                                    "Controls",
                                                                    "P8WarningNeedReplace",
                                                                    "Part needs to be replaced."];

        /// <summary>
        /// Written into Info by ViewModelFlags when ForReconnect becomes true.
        /// </summary>
        public static readonly string NeedReconnect = Singleton<LRS>.Instance
                                                                     [
                                                                      "Controls",
                                                                      "P8WarningNeedReconnect",
                                                                      "Wire needs to be reconnected."];

		public static readonly string DirectlyConnectedCable = Singleton<LRS>.Instance["Controls", "P8WarningCableDiretlyConnected", "Wire can't be reconnected."];

		/// <summary>
		/// Written into Info by WireViewModelFlags when ParentLayerOnDifferentPin becomes true.
		/// </summary>
		public static readonly string ParentLayerOnDifferentPin = Singleton<LRS>.Instance
																	   [
																		"Controls",
																		"P8WarningParentLayerOnDifferentPin",
																		"Parent layer is connected to a different pin."];
	}
}
