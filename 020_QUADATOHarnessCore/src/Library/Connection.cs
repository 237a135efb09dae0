/*
 * Describes a saved library connection: which provider plugin to load, a key/value settings bag
 * and a description, stored as XML files with the hxcn extension. Save builds a file name from the
 * description, avoids overwriting an existing file and records where it wrote. LoadFromFile
 * reverses this and returns null on any failure. The serialization hooks copy the settings bag
 * into a serialized list before writing and rebuild it after reading, encoding the "Pwd" entry on
 * the way out and decoding it on the way in. Equality depends on the file path when one is known,
 * otherwise on the provider's name and assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Common.Persistence.Serialization;
using System.ComponentModel;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Plugins;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.IO;
using System.Text;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Core.Library
{
    [Serializable]
    [SerializedClass("connection")]
    public sealed class Connection : ICustomSerializable
    {
        #region Fields
        public const string CONNECTION_EXT = "hxcn";
        /// <summary>
        /// Marks an encoded value; IsZmotano checks for it so that a stored "Pwd" without it loads
        /// unchanged.
        /// </summary>
        private const string ZMOTANO_PREFIX = "%%%_#$@$#_%%%";

        [Serialized("provider")]
        private PluginInfo _providerName;

        /// <summary>
        /// The serialized form of _AditionalInfo, filled by BeforeSerialize and turned back into
        /// the bag by AfterDeserialize.
        /// </summary>
        [Serialized("info")]
        private List<KeyValue> _adinfo;
        /// <summary>
        /// Has no Serialized attribute; it is rebuilt from _adinfo after every load.
        /// </summary>
        private StdProviderSettings _AditionalInfo;

        [Serialized("desc")]
        private string _Description;

        /// <summary>
        /// Path and file name are not stored in the file; they come from where it was saved or
        /// loaded.
        /// </summary>
        [NonSerialized]
        private string _Filename;

        [NonSerialized]
        private string _Path;

        #endregion

        #region Constructors
        public Connection()
        {
            _providerName = new PluginInfo();
            Initialize();
        }

        public Connection(string asm, string name)
        {
            _providerName = new PluginInfo(asm, name);
            Initialize();
        }

        private void Initialize()
        {
            _AditionalInfo = new StdProviderSettings();
        }
        #endregion

        #region Properties
        public PluginInfo ProviderName
        {
            get
            {
                return _providerName;
            }
            set
            {
                _providerName = value;
            }
        }

        public StdProviderSettings AditionalInfo
        {
            get { return _AditionalInfo; }
            set
            {
                _AditionalInfo = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        public string FileName
        {
            get
            {
                // Without an explicit name, the description passed through ToValidFileName is
                // used.
                return _Filename ?? _Description.ToValidFileName();
            }
            set
            {
                _Filename = value;
            }
        }

        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// An unsaved connection goes into the connection directory under a fresh name; a loaded or
        /// saved one overwrites its own file.
        /// </summary>
        public void Save()
        {

            if (string.IsNullOrEmpty(_Path))
            {
                Save(FlexIO.GetConnectionDir());
            }
            else
            {
                SaveToFile(this.Path);
            }
        }

        public void Save(string directory)
        {
            FlexIO.CreateDir(directory);

            string p = FlexIO.BuildPath(directory, this.FileName + '.' + CONNECTION_EXT); //DBPROV HARDCODED
            if (FlexIO.FileExists(p))
            {
                // When the name is taken, FileName is replaced with a unique one and kept, so
                // later saves reuse it.
                FileName = FlexIO.GetUniqueName(directory, this.FileName, CONNECTION_EXT);
            }
            p = FlexIO.BuildPath(directory, this.FileName + '.' + CONNECTION_EXT);
            SaveToFile(p);
        }

        public void SaveToFile(string path)
        {
            Serializer.Serialize(path, this, SerializeFormat.XML);
            // Path is set only after Serialize returns, so a failed write keeps the old path.
            this.Path = path;
        }

        public static Connection LoadFromFile(string Path)
        {
            Connection c = null;
            // A null path or a missing file returns null without attempting a read.
            if (Path == null)
                return null;

            if (!FlexIOBase.FileExists(Path))
                return null;
            try
            {
                c = (Connection)Serializer.Deserialize(typeof(Connection), Path);

            }
            catch
            {
            }

            if (c != null)
                c.Path = Path;

            return c;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(this.Description);
            sb.AppendFormat(" [{0}]", _providerName.Name);
            return sb.ToString();
        }
        public override int GetHashCode()
        {
            // Two unsaved connections to the same provider plugin get the same hash and therefore
            // compare equal.
            if (_Path != null)
                return _Path.GetHashCode();
            else
                return _providerName.Name.GetHashCode() ^ _providerName.Assembly.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Connection))
                return false;

            return (this == obj as Connection);
        }
        #endregion
        #region Operators
        /// <summary>
        /// Both null compare equal and one null compares unequal; otherwise the result is the
        /// GetHashCode comparison, so equality follows the path-or-provider rule.
        /// </summary>
        public static bool operator ==(Connection c1, Connection c2)
        {
            if (((object)c1 == null && (object)c2 == null))
            {
                return true;
            }
            if (((object)c1 == null && (object)c2 != null) ||
                ((object)c1 != null && (object)c2 == null))
            {
                return false; ;
            }
            else
            {
                return c1.GetHashCode() == c2.GetHashCode();
            }
        }

        public static bool operator !=(Connection c1, Connection c2)
        {
            return !(c1 == c2);
        }
        #endregion

        #region Custom Serialization

        public void BeforeDeserialize()
        {
        }

        public void AfterSerialize()
        {
        }

        /// <summary>
        /// A "Pwd" value is decoded only when it is a string carrying the prefix; every other entry
        /// is copied as is.
        /// </summary>
        public void AfterDeserialize()
        {
            _AditionalInfo = new StdProviderSettings();
            foreach (KeyValue item in _adinfo)
            {
                if (item.Key != "Pwd" || !IsZmotano(item.Value as string))
                {
                    _AditionalInfo[item.Key] = item.Value;
                }
                else
                {
                    _AditionalInfo[item.Key] = DeZmotat(item.Value as string);
                }
            }
        }

        public void BeforeSerialize()
        {
            // Rebuilt from scratch on each save so that _adinfo mirrors the current bag; only the
            // "Pwd" value is passed through Zmotat.
            _adinfo = new List<KeyValue>(_AditionalInfo.Count);
            foreach (KeyValuePair<string, object> item in _AditionalInfo)
            {
                if (item.Key != "Pwd")
                {
                    _adinfo.Add(new KeyValue { Key = item.Key, Value = item.Value });
                }
                else
                {
                    _adinfo.Add(new KeyValue { Key = item.Key, Value = Zmotat(item.Value as string) });
                }
            }
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        #endregion

        #region  Pass obscurificator
        /// <summary>
        /// Null is treated as not encoded.
        /// </summary>
        private static bool IsZmotano(string input)
        {
            if (input == null)
                return false;
            return input.StartsWith(ZMOTANO_PREFIX);
        }
        /// <summary>
        /// Maps one character to another by fixed arithmetic; Premotat uses the result as the XOR
        /// value for each character.
        /// </summary>
        private char GetMotac(char x)
        {
            return (char)(36 * x * x + x + 3 ^ 25 * x + 7 ^ 35 * x * x * x + 34 * x * x + 33 * x + 4 ^ 797 * x * x * x * x * x * x + 821 * x * x * x * x * x + 499 * x * x * x * x + 239 * x * x * x + 353 * x * x + 997 * x + 991);
        }

        /// <summary>
        /// Parses ZmotatDecToHex output: prefix and filler characters are skipped, hex digits
        /// accumulate into number, and 'G' emits one character. For example, "41G" gives 0x41,
        /// which is 'A'.
        /// </summary>
        private LinkedList<char> ZmotatHexToDec(string input)
        {
            if (input == null)
                return null;

            int number = 0;
            LinkedList<char> outputList = new LinkedList<char>();
            foreach (char item in input)
            {
                switch (item)
                {
                    case '$':
                    case '#':
                    case '%':
                    case '@':
                    case 'H':
                    case 'I':
                    case 'J':
                    case '_':
                        continue;
                    case 'G':
                        outputList.AddLast((char)(number));
                        number = 0;
                        break;
                    default:
                        number <<= 4;
                        number += ((item >= 'A') && (item <= 'Z') ? item - 'A' + 10 : item - '0');
                        break;
                }
            }
            return outputList;
        }

        private string ZmotatDecToHex(LinkedList<char> input)
        {
            if (input == null)
                return null;

            StringBuilder output = new StringBuilder();
            output.Append(ZMOTANO_PREFIX);

            int a = 0;
            int s = 0;

            foreach (char item in input)
            {
                int n = item ^ 0;
                string hex = n.ToString("X");
                n = 0;
                while (n < hex.Length)
                {
                    char digit = hex[n];
                    output.Append(digit);
                    s += item;
                    // This arithmetic wraps in unchecked int math; it only decides where fillers
                    // go.
                    a = 1201 * a * a + 2087 * a + 6101 + 21 * item * item + 7 * item + 3 + 69 * s * s + 42 * s;
                    if (a % 59 < 7)
                        output.Append('H');
                    if (a % 97 < 9)
                        output.Append('I');
                    if (a % 89 > 8)
                        output.Append('J');
                    n += 1;
                }

                output.Append("G");
            }

            return output.ToString();
        }

        /// <summary>
        /// XORs each character with a value from GetMotac that depends on running state. The state
        /// always advances with the plain character: when encoding, that is the input; when
        /// decoding (rozmotat), it is item ^ c1. Both directions therefore produce the same key
        /// sequence, and decoding undoes encoding.
        /// </summary>
        private LinkedList<char> Premotat(LinkedList<char> input, bool rozmotat = false)
        {
            char c1 = '?';
            char c2 = '.';
            char s = 'L';

            LinkedList<char> output = new LinkedList<char>();
            foreach (char item in input)
            {
                c1 = GetMotac((char)(s + c2 * s + c1 * c2 + c2 + c1 + 77));
                output.AddLast((char)(item ^ c1));

                if (rozmotat)
                {
                    c2 = (char)(item ^ c1);
                    s += (char)(item ^ c1);
                }
                else
                {
                    c2 = item;
                    s += item;
                }
            }
            return output;
        }

        /// <summary>
        /// Copies the string into a list, runs two Premotat passes, then hex-encodes the result
        /// with the prefix.
        /// </summary>
        private string Zmotat(string input)
        {
            LinkedList<char> charlist = new LinkedList<char>();
            foreach (char item in input)
            {
                charlist.AddLast(item);
            }
            charlist = Premotat(charlist);
            charlist.Reverse();
            charlist = Premotat(charlist);

            return ZmotatDecToHex(charlist);
        }

        /// <summary>
        /// Decodes the hex text, then runs the same two passes in decoding mode, mirroring Zmotat.
        /// </summary>
        private string DeZmotat(string input)
        {
            LinkedList<char> charlist = ZmotatHexToDec(input);
            charlist = Premotat(charlist, true);
            charlist.Reverse();
            charlist = Premotat(charlist, true);

            StringBuilder output = new StringBuilder();
            foreach (char item in charlist)
            {
                output.Append(item);
            }
            return output.ToString();
        }
        #endregion
    }
}
