using QUADATO.Harness.CodeGenAttributes;
using System;

namespace QUADATO.Harness.ProjectCore.Organization {
	/// <summary>
	/// Tuple (value pair) that holds an occurrence and its renderable form. This class is <b>immutable</b>.
	/// </summary>
	/// <typeparam name="TOcc">Type of occurrence.</typeparam>
	/// <typeparam name="TRnd">Type of renderable.</typeparam>
	public class OccurrenceRenderableTuple<TOcc, TRnd> where TOcc : IOccurrence where TRnd : QUADATO.Harness.Graphics.Renderables.Common.IRenderable {

		/// <summary>
		/// Both references are fixed at construction; the referenced objects themselves may still
		/// change.
		/// </summary>
		private readonly TOcc _occurrence;
		public TOcc Occurrence { get { return _occurrence; } }

		private readonly TRnd _renderable;

		public TRnd Renderable { get { return _renderable; } }

		public OccurrenceRenderableTuple( TOcc occurrence, TRnd renderable ) {
			_occurrence = occurrence;
			_renderable = renderable;
		}
	}
}
