/*
 * Pairs a program path with its argument string, with change notification. It converts to and from
 * the core StringPair, whose K holds the path and whose V holds the parameters.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.API.Settings.Common
{
    /// <summary>
    /// Encapsulate a program path and its parameters
    /// </summary>
    public class ApiProgramPar
    {
        private TextProperty _path;
        private TextProperty _parameters;

        /// <summary>
        /// Path to the selected program
        /// </summary>
        public TextProperty Path
        {
            get { return _path; }
            set
            {
                if (value == _path)
                    return;
                _path = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Arguments used by the program
        /// </summary>
        public TextProperty Parameters
        {
            get { return _parameters; }
            set
            {
                if (value == _parameters)
                    return;
                _parameters = value;
                OnPropertyChanged();
            }
        }

        internal ApiProgramPar(string path, string param)
        {
            // The strings convert implicitly to TextProperty. The setters raise PropertyChanged,
            // but no handler is attached yet.
            Path = path;
            Parameters = param;
        }

        internal ApiProgramPar(StringPair param) : this(param.K, param.V)
        {
        }

        internal StringPair ToHpd()
        {
            // Both values are cast back to string for the core pair, with the path first.
            return new StringPair((string) Path.Value, (string) Parameters.Value);
        }

        internal event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
