namespace QUADATO.Harness.API.Occurrences.Workdesk
{
	using QUADATO.Harness.API.Occurrences.Interfaces;
	using QUADATO.Harness.API.ApiProperties;

    /// <summary>
    /// Both properties are delegated to the shared special component extension through the IOccFuse
    /// interface, so this class holds no fuse data of its own.
    /// </summary>
    public class OccWdFuse : BaseWdLibrarySpecialComponent, IOccFuse
    {
        // ReSharper disable once UnusedParameter.Compiler
        internal OccWdFuse(string id)
            : base(id)
        {
        }

#region Properties 
        /// <summary>
        /// Current at which the fuse will blow
        /// </summary>
        public CurrentProperty RatedCurrent
        {
            get
            {
                return  QUADATO.Harness.API.Common.OccSpecialComponentExtension.GetRatedCurrent(this);
            }
        }

        /// <summary>
        /// Time limit during which the fuse will respond to the current, above which it will blow
        /// </summary>
        public TimeProperty TimeToRespond
        {
            get
            {
                return  QUADATO.Harness.API.Common.OccSpecialComponentExtension.GetTimeToRespond(this);
            }
        }
#endregion
    }
}
