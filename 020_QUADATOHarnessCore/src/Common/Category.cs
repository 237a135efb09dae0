/*
 * Category stores a category as a backslash-separated path plus a CategoryType. Equality, hashing
 * and both operators use the two values together. Static helpers join path levels, collapse stray
 * separators and blank levels in user-entered paths, and check a name's type against a
 * CategoryList. CategoryDynamic builds on this by overriding Type, Tooltip, Clone and equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.Common
{
    [Serializable]
    [SerializedClass("cat")]
    public class Category : IWithTooltip
    {
        /// <summary>
        /// BuildPath joins levels with this character, TreeLevels splits on it and CheckPath
        /// collapses repeated copies of it.
        /// </summary>
        public const char Separator = '\\';

        /// <summary>The text section of the program's own (system) terms; 017's face position input takes its labels from it.</summary>
        public const string SYSTEM_TERM = "SystemTerm";
        /// <summary>
        /// The constructors never set this to null, but the Path setter accepts any value, and
        /// TreeLevels needs a non-null path to split.
        /// </summary>
        [Serialized("path")] protected string _path;
        [Serialized("type")] protected CategoryType _type;

        public Category(CategoryType type)
        {
            _path = string.Empty;
            _type = type;
        }

        /// <summary>
        /// Unlike the one-argument constructor, this one picks CategoryType.Part instead of taking
        /// a type from the caller.
        /// </summary>
        public Category()
        {
            _path = string.Empty;
            _type = CategoryType.Part;
        }

        public Category(string path, CategoryType type)
        {
            _path = path;
            _type = type;
        }

        public string Path
        {
            get => _path;
            set => _path = value;
        }

        public virtual CategoryType Type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// Blank levels are dropped, so a path written as A\\B\ (one empty and one blank level)
        /// yields only A and B.
        /// </summary>
        public IEnumerable<string> TreeLevels => _path.Split(Separator).Where(l => !(l.IsNullOrWhiteSpace()));

        /// <summary>
        /// A plain category has no tooltip: the getter returns an empty string and the setter
        /// discards the value; CategoryDynamic overrides both.
        /// </summary>
        public virtual string Tooltip
        {
            get => string.Empty;
            protected set { }
        }

        public virtual Category Clone()
        {
            return new Category(_path?.Clone() as string, _type);
        }

        /// <summary>
        /// Hashes the path followed by the type's number, so path "A" with type 3 hashes the string
        /// "A3", which matches equality on both fields.
        /// </summary>
        public override int GetHashCode()
        {
            return (_path + ((int) _type)).GetHashCode();
        }

        public static bool operator ==(Category c1, Category c2)
        {
            // The casts to object keep these null checks from calling this operator again. Two
            // nulls are equal and a single null is not.
            if (((object) c1 == null) && ((object) c2 == null))
            {
                return true;
            }

            if (((object) c1 == null) || ((object) c2 == null))
            {
                return false;
            }

            return (c1.Path == c2.Path) && (c1.Type == c2.Type);
        }

        public static bool operator !=(Category c1, Category c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Same rule as ==, but the 'as' cast also accepts any subclass instance with the same Path
        /// and Type.
        /// </summary>
        public override bool Equals(object obj)
        {
            {
                if (obj == null)
                {
                    return false;
                }

                Category c = obj as Category;

                if ((object) c == null)
                {
                    return false;
                }

                return (_path == c.Path) && (_type == c.Type);
            }
        }

        /// <summary>
        /// A blank parent gives back the name and a blank name gives back the parent. Otherwise the
        /// result is parent, Separator, name, so ("Parts", "Red") gives Parts\Red, without further
        /// normalising.
        /// </summary>
        public static string BuildPath(string parentPath, string name)
        {
            if (parentPath.IsNullOrWhiteSpace())
            {
                return name;
            }

            if (name.IsNullOrWhiteSpace())
            {
                return parentPath;
            }

            return "{0}{1}{2}".FormatMe(parentPath, Separator, name);
        }

        /// <summary>
        /// Keys are compared case-insensitively through ToUpper, and the first matching key
        /// decides. A name that matches no key returns true, so unknown names always pass.
        /// </summary>
        public static bool TestCatType(CategoryList ca, string name, CategoryType type)
        {
            string nameU = name.ToUpper();

            foreach (KeyValuePair<string, Category> pair in ca)
            {
                if (nameU == pair.Key.ToUpper())
                {
                    return pair.Value.Type == type;
                }
            }

            return true;
        }


        /// <summary>
        /// Trims separators and spaces at both ends, then collapses runs of separators, then turns
        /// a separator-whitespace-separator level into one separator. For example, " \A\\B\ \C\ "
        /// is trimmed to A\\B\ \C, then becomes A\B\ \C, then A\B\C.
        /// </summary>
        public static string CheckPath(string catFullName)
        {
            catFullName = catFullName.Trim('\\', ' ');

            Regex trailingWhitespaceCorrector = new Regex(@"{0}+".FormatMe(@"{0}".FormatMe(Separator.EscapeBackSlashes())));
            catFullName = trailingWhitespaceCorrector.Replace(catFullName, Separator.ToString());

            Regex whitespaceInCategoryLevelCorrector =
                new Regex(@"{0}\s+{0}".FormatMe(@"{0}".FormatMe(Separator.EscapeBackSlashes())));
            catFullName = whitespaceInCategoryLevelCorrector.Replace(catFullName, Separator.ToString());

            return catFullName;
        }
    }
}
