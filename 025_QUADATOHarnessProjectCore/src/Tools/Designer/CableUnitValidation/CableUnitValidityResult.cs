using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using System.Linq;


namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation {
	/// <summary>
	/// Result of the check if a CU contains everything that is necessary
	/// </summary>
	public class CableUnitValidityResult {
		/// <summary>
		/// backing field
		/// </summary>
		private List<BaseOccurrence> _problematicOccs;

		/// <summary>
		/// CTOR for valid CU (CU that is ok)
		/// </summary>
		public CableUnitValidityResult() {
			// Defaults describe a valid result with no problematic occurrences, so ProblematicOccs
			// is never null.
			this._problematicOccs = new List<BaseOccurrence>();
			this.Valid = true;
			this.ErrorMessage = string.Empty;
		}

		/// <summary>
		/// CTOR for CU that is not ok
		/// </summary>
		/// <param name="reason">why it's not ok</param>
		public CableUnitValidityResult(CableUnitInvalidityReason reason)
			: this() {
			this.Valid = false;
			// The user message is taken from the reason itself. The other overload lets the caller
			// supply its own message instead.
			this.ErrorMessage = reason.GetMessageForUser();
			this.Reason = reason;
		}

		/// <summary>
		/// CTOR for CU that is not ok for other reason than missing components
		/// </summary>
		/// <param name="reason">why this CU is not valid</param>
		/// <param name="message">the reason message which will be displayed to the user</param>
		public CableUnitValidityResult(CableUnitInvalidityReason reason, string message)
			: this() {
			this.Valid = false;
			this.ErrorMessage = message;
			this.Reason = reason;
		}

		/// <summary>
		/// CTOR for CU that is not ok because it misses certain necessary components (that's what the second arg is for)
		/// </summary>
		/// <param name="reason">why this CU is not valid</param>
		/// <param name="problematicOccs">missing components</param>
		public CableUnitValidityResult(CableUnitInvalidityReason reason, IEnumerable<BaseOccurrence> problematicOccs)
			: this(reason) {
			// The chained constructor already sets the message from the reason. The list is
			// copied, so later changes to the source do not affect it.
			this.Valid = false;
			this.Reason = reason;
			this._problematicOccs = problematicOccs.ToList();
		}

		/// <summary>
		/// holds the result of the validity check - storage field
		/// </summary>
		public bool Valid { get; set; }

		/// <summary>
		/// if not valid, this holds the reason
		/// </summary>
		public string ErrorMessage { get; set; }

		/// <summary>
		/// the reason why the CU is not valid with the missing occurrences in the CU
		/// </summary>
		public CableUnitInvalidityReason Reason { get; private set; }

		/// <summary>
		/// missing parts in the CU
		/// </summary>
		public IEnumerable<BaseOccurrence> ProblematicOccs {
			// A read-only wrapper, so callers cannot change the list through this property.
			get { return this._problematicOccs.AsReadOnly(); }
		}
	}
}
