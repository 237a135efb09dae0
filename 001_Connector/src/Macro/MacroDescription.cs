/*
 * Plain description of a macro: representation types, each with variants, and each variant with
 * placeholders and their variables. RepresentationType and Variant store an integer code in which
 * -1 means not set. Variant can also be built from a letter, which maps to its offset from 'A'.
 * None of these classes initialise their lists, so Variants, Placeholders and Variables stay null
 * until assigned.
 */
using System.Collections.Generic;

namespace Connector.Macro
{
  public class MacroDescription
  {
    public List<RepresentationType> RepresentationTypes { get; set; }
  }

  public class RepresentationType
  {
    private const int Default = -1;

    /// <summary>
    /// The representation types that the add-in names, by their numbers (Neutral is 1).
    /// </summary>
    public enum RepresentationTypes
    {
      /// <summary>
      /// Default is 0 in this enum, unlike the -1 that the constructors use.
      /// </summary>
      Default = 0, Neutral, MultiLine, SingleLine, PairCrossReference, Overview, Graphical, PanelLayout,
      PIDWithFlowArrow, FluidMatrixMultiline, Topology, Placement, Functional
    }

    private readonly int _representationTypeAsInt;

    public RepresentationType()
      : this(Default)
    {
    }

    public RepresentationType(int rt)
    {
      _representationTypeAsInt = rt;
    }

    public RepresentationType(string representationType)
    {
      this._representationTypeAsInt = Default;
      // Null or non-numeric text keeps the default -1, so "4" gives 4 and "x" gives -1.
      if (int.TryParse(representationType, out var rt))
      {
        _representationTypeAsInt = rt;
      }
    }

    public int GetAsInt()
    {
      return _representationTypeAsInt;
    }

    public string GetAsString()
    {
      return _representationTypeAsInt.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public List<Variant> Variants { get; set; }
  }

  public class Variable
  {
    public string Name { get; set; }
    public string Type { get; set; }
  }

  public class Variant
  {
    private const int Default = -1;
    private const int AsciiCodeOfCharacterA = 65;

    /// <summary>
    /// Variant A is 0 and counts as the first (default) variant; -1 marks an unset variant.
    /// </summary>
    public enum Variants
    {
      UndefinedVariant = Default, DefaultFirst = 0
    }

    private readonly char _variant;
    private readonly int _variantAsInt;

    public Variant()
      : this(Default)
    {
    }

    public Variant(int variant)
    {
      _variantAsInt = variant;
    }

    public Variant(char variant)
    {
      _variant = variant;
      // The letter is kept for GetAsString, and its offset from 'A' becomes the integer: 'A' gives
      // 0 and 'C' gives 2.
      _variantAsInt = GetAsInt(_variant);
    }

    private int GetAsInt(char variant)
    {
      return variant - AsciiCodeOfCharacterA;
    }

    public string GetAsString()
    {
      // Instances built from an int keep the char at '\0', so they print as an empty string rather
      // than as their number.
      return _variant == 0 ? "" : _variant.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public int GetAsInt()
    {
      return _variantAsInt;
    }

    public List<Placeholder> Placeholders { get; set; }
  }

  public class Placeholder
  {
    public string Name { get; set; }

    public List<VariableData> Variables { get; set; }
  }
}
