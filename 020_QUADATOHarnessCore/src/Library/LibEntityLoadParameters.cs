using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Specifies start parameters for LibEntity loading
    /// </summary>
    public class LibEntityLoadParameters : ILibEntityLoadParameters
    {
        private bool _loadQuadato3DMacro;

        /// <summary>
        /// Initializes a new instance of the <see cref="LibEntityLoadParameters"/> class.
        /// </summary>
        public LibEntityLoadParameters()
        {
            // Loading the macro file is on by default, so callers must opt out explicitly.
            _loadQuadato3DMacro = true;
        }

        /// <summary>
        /// Gets or sets if to read quadato macro file
        /// </summary>
        public bool LoadQuadato3DMacro
        {
            get { return _loadQuadato3DMacro; }
            set { _loadQuadato3DMacro = value; }
        }
    }
}
