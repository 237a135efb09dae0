using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Uvp;

using QUADATO.Harness.Common.LrsSystem;
using System.Globalization;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
  /// <summary>
  /// This is the base for a numeric range that maps values lying between two endpoints to a result
  /// of type T. Each endpoint can be open or closed on its own, and the range round-trips through a
  /// separator-delimited string.
  /// </summary>
  public abstract class Interval<T> : ICondition<T>
  {
    /// <summary>
    /// Initializes a new instance of this interval.
    /// </summary>
    public Interval()
    {
      _UnitClass = UNIT_CLASS.NONE;
      _SeparatorsRequired = 1;
    }

    /// <summary>
    /// Evaluates this interval with the specified value holder.
    /// </summary>
    /// <param name="Value">Value holder to evaluate this interval with.</param>
    /// <returns>True if the value is contained within this interval; otherwise false.</returns>
    public virtual bool Evaluate(ValueHolder Value)
    {
      // The value must be above the lower endpoint, or equal to it when that endpoint is included.
      // It must then be below the upper endpoint, or equal to it when that one is included.
      // Example: with lower 1 excluded and upper 5 included, 1 gives false, 3 gives true and 5
      // gives true.
      if (Value.NumVal > _LowerEndpoint.NumVal || (_LowerIncluded && Value.NumVal >= _LowerEndpoint.NumVal))
      {
        if (Value.NumVal < _UpperEndpoint.NumVal || (_UpperIncluded && Value.NumVal <= _UpperEndpoint.NumVal))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Creates a deep-copy of this interval.
    /// </summary>
    /// <returns>Returns a deep-copy of this interval.</returns>
    public virtual ICondition<T> Clone()
    {
      var Result = CreateNewInstance();

      // Endpoints are copied through CloneValueHolder, while the flags and separator count are
      // copied as plain values. The result value is copied by the derived Clone overrides.
      Result._LowerEndpoint = UvpUtilities.CloneValueHolder(_LowerEndpoint);
      Result._UpperEndpoint = UvpUtilities.CloneValueHolder(_UpperEndpoint);
      Result._LowerIncluded = _LowerIncluded;
      Result._UpperIncluded = _UpperIncluded;
      Result._SeparatorsRequired = _SeparatorsRequired;
      Result._UnitClass = _UnitClass;

      return Result;
    }

    /// <summary>
    /// Serializes this interval and returns the generated string.
    /// </summary>
    /// <param name="Separators">Separators to separate different values from each other.</param>
    /// <param name="UnitClass">Unit class of the used control where this interval is used in.</param>
    /// <returns>Serialization string of this interval.</returns>
    public virtual string Serialize(string[] Separators, UNIT_CLASS UnitClass)
    {
      // With null or too few separators the result is an empty string. Derived Serialize methods
      // pass that empty result on.
      if (!CheckSeparators(Separators))
        return string.Empty;

      var LowerEndpointString = UvpUtilities.GetStringForValueHolder(UnitClass, _LowerEndpoint);
      var UpperEndpointString = UvpUtilities.GetStringForValueHolder(UnitClass, _UpperEndpoint);

      // Layout is id, lower, upper, lower-included, upper-included, joined by Separators[0].
      // Example with ";": "Interval;<lower>;<upper>;True;False".
      return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", SERIALIZATION_ID, Separators[0],
        LowerEndpointString, Separators[0], UpperEndpointString, Separators[0],
        _LowerIncluded.ToString(), Separators[0], _UpperIncluded.ToString());
    }

    /// <summary>
    /// Deserializes the interval.
    /// </summary>
    /// <param name="SerializationString">String to deserialize.</param>
    /// <param name="Separators">Array of separators to use for deserialization.</param>
    /// <param name="UnitClass">Unit class to use for deserialization.</param>
    /// <returns>True on success; otherwise false.</returns>
    public virtual bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
    {
      if (!CheckSeparators(Separators))
        return false;

      // Every character of Separators[0] acts as a separator. A multi-character separator
      // therefore splits on any one of its characters.
      var SplittedString = SerializationString.Split(Separators[0].ToCharArray());
      // Field 0 holds the id and is not checked. More than five fields is accepted here, so
      // derived classes can append their result value.
      if (SplittedString.Length < 5)
        return false;

      var LowerEndpoint = UvpUtilities.ParseValueHolder(UnitClass, SplittedString[1]);
      var UpperEndpoint = UvpUtilities.ParseValueHolder(UnitClass, SplittedString[2]);
      // Both endpoints must parse for this unit class before anything is stored.
      if (!LowerEndpoint.IsValid || !UpperEndpoint.IsValid)
        return false;

      bool LowerIncluded, UpperIncluded;
      if (!bool.TryParse(SplittedString[3], out LowerIncluded))
        return false;

      if (!bool.TryParse(SplittedString[4], out UpperIncluded))
        return false;

      // Sets the corrensponding properties.

      this.LowerEndpoint = LowerEndpoint;
      // Properties are assigned only after all four fields have parsed. Any earlier failure leaves
      // the interval unchanged.
      this.UpperEndpoint = UpperEndpoint;
      this.LowerIncluded = LowerIncluded;
      this.UpperIncluded = UpperIncluded;

      return true;
    }

    /// <summary>
    /// Creates a new empty instance. Must be implemented by derived classes.
    /// </summary>
    /// <returns>The new empty instance of this processor.</returns>
    protected abstract Interval<T> CreateNewInstance();

    /// <summary>
    /// Checks count of separators.
    /// </summary>
    /// <param name="Separators">Separators to check.</param>
    /// <returns>True if the enough separators were specified; otherwise false.</returns>
    protected virtual bool CheckSeparators(string[] Separators)
    {
      // Derived classes raise _SeparatorsRequired when they nest values with a second separator.
      return Separators != null && Separators.Length >= SeparatorsRequired;
    }

    public static string SerializationId
    {
      get { return SERIALIZATION_ID; }
    }

    /// <summary>
    /// Gets a value indicating whether this interval is valid or not.
    /// </summary>
    public virtual bool IsValid
    {
      get
      {
        // General check on value holder endpoints.
        if (_LowerEndpoint == null || _UpperEndpoint == null || _LowerEndpoint == ValueHolder.Invalid
          || _UpperEndpoint == ValueHolder.Invalid)
        {
          return false;
        }

        // For non-colour classes, lower must be strictly below upper, so equal endpoints are
        // invalid even when both are included. For COLOR, both StrVal texts must parse as integers
        // and the lower must be smaller.
        if (_UnitClass != UNIT_CLASS.COLOR)
        {
          return _LowerEndpoint.NumVal < _UpperEndpoint.NumVal;
        }
        else
        {
          int LowerIntValue, UpperIntValue;
          return int.TryParse(_LowerEndpoint.StrVal, out LowerIntValue) && int.TryParse(_UpperEndpoint.StrVal, out UpperIntValue)
            && LowerIntValue < UpperIntValue;
        }
      }
    }
    /// <summary>
    /// Gets or sets the value that this interval is set to.
    /// </summary>
    public T Value
    {
      get { return _Value; }
      set { _Value = value; }
    }

    /// <summary>
    /// Gets or sets unit class of this interval.
    /// </summary>
    public virtual UNIT_CLASS UnitClass
    {
      get { return _UnitClass; }
      set { _UnitClass = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the upper value holder is included
    /// in this interval or not.
    /// </summary>
    public bool UpperIncluded
    {
      get { return _UpperIncluded;}
      set { _UpperIncluded= value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the lower value holder is included
    /// in this interval or not.
    /// </summary>
    public bool LowerIncluded
    {
      get { return _LowerIncluded; }
      set { _LowerIncluded = value; }
    }

    /// <summary>
    /// Gets or sets the upper endpoint of this interval.
    /// </summary>
    public ValueHolder UpperEndpoint
    {
      // The getters return clones, so changing a returned holder does not alter the interval. The
      // setters store the given reference.
      get { return _UpperEndpoint.Clone(); }
      set { _UpperEndpoint = value; }
    }

    /// <summary>
    /// Gets or sets the lower endpoint of this interval.
    /// </summary>
    public ValueHolder LowerEndpoint
    {
      get { return _LowerEndpoint.Clone(); }
      set { _LowerEndpoint = value; }
    }

    public int SeparatorsRequired
    {
      get { return _SeparatorsRequired; }
    }

    protected static string SERIALIZATION_ID = "Interval";

    protected ValueHolder _LowerEndpoint;
    protected ValueHolder _UpperEndpoint;
    protected bool _LowerIncluded;
    protected bool _UpperIncluded;
    protected T _Value;
    protected UNIT_CLASS _UnitClass;
    protected int _SeparatorsRequired;
    /// <summary>
    /// The fixed en-US culture writes and reads colour components with "." as the decimal
    /// separator, whatever the user's locale is.
    /// </summary>
    protected static CultureInfo FloatToStringCulture = new CultureInfo("en-US");
  }


  public class IntervalBool : Interval<bool>
  {
    /// <summary>
    /// Deserializes the interval.
    /// </summary>
    /// <param name="SerializationString">String to deserialize.</param>
    /// <param name="Separators">Array of separators to use for deserialization.</param>
    /// <param name="UnitClass">Unit class to use for deserialization.</param>
    /// <returns>True on success; otherwise false.</returns>
    public override bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
    {
      // Exactly six fields are required: the five base fields plus the bool result. The base check
      // alone would accept five or more.
      var SplittedString = SerializationString.Split(Separators[0].ToCharArray());
      if (SplittedString.Length != 6)
        return false;

      if (!base.Deserialize(SerializationString, Separators, UnitClass))
        return false;

      bool ValueTemp;
      if (!bool.TryParse(SplittedString[5], out ValueTemp))
        return false;

      Value = ValueTemp;
      // The unit class is taken from the deserialization argument only after every field has
      // parsed.
      this.UnitClass = UnitClass;
      return true;
    }

    /// <summary>
    /// Creates a deep-copy of this interval.
    /// </summary>
    /// <returns>Returns a deep-copy of this interval.</returns>
    public override ICondition<bool> Clone()
    {
      var Result = base.Clone() as IntervalBool;
      Result._Value = _Value;
      return Result;
    }

    /// <summary>
    /// Serializes this interval and returns the generated string.
    /// </summary>
    /// <param name="Separators">Separators to separate different values from each other.</param>
    /// <param name="UnitClass">Unit class of the used control where this interval is used in.</param>
    /// <returns>Serialization string of this interval.</returns>
    public override string Serialize(string[] Separators, UNIT_CLASS UnitClass)
    {
      var BaseString = base.Serialize(Separators, UnitClass);
      if (string.IsNullOrEmpty(BaseString))
        return BaseString;

      // Example with ";": "Interval;<lower>;<upper>;True;False;True".
      return string.Format("{0}{1}{2}", BaseString, Separators[0], _Value.ToString());
    }

    /// <summary>
    /// Creates a new empty instance.
    /// </summary>
    /// <returns>The new empty instance of this processor.</returns>
    protected override Interval<bool> CreateNewInstance()
    {
      return new IntervalBool();
    }

    public static IntervalBoolEqualityComparer EqualityComparer
    {
      get { return _EqualityComparer; }
    }

    protected static IntervalBoolEqualityComparer _EqualityComparer = new IntervalBoolEqualityComparer();
  }

  public class IntervalBoolEqualityComparer : IEqualityComparer<IntervalBool>
  {
    public bool Equals(IntervalBool x, IntervalBool y)
    {
      return x.LowerEndpoint == y.LowerEndpoint &&
        x.UpperEndpoint == y.UpperEndpoint &&
        x.LowerIncluded == y.LowerIncluded &&
        x.UpperIncluded == y.UpperIncluded &&
        x.Value == y.Value;
    }

    public int GetHashCode(IntervalBool obj)
    {
      return obj.LowerIncluded.GetHashCode() ^ (obj.UpperIncluded.GetHashCode() << 1) ^ (obj.Value.GetHashCode() << 2);
    }
  }


  /// <summary>
  /// The result is a colour. Two separators are needed: Separators[0] between fields and
  /// Separators[1] between the A, R, G and B components.
  /// </summary>
  public class IntervalFlexColor : Interval<FlexColor>
  {
    public IntervalFlexColor() : base()
    {
      _SeparatorsRequired = 2;
    }

    /// <summary>
    /// Deserializes the interval.
    /// </summary>
    /// <param name="SerializationString">String to deserialize.</param>
    /// <param name="Separators">Array of separators to use for deserialization.</param>
    /// <param name="UnitClass">Unit class to use for deserialization.</param>
    /// <returns>True on success; otherwise false.</returns>
    public override bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
    {
      if (!CheckSeparators(Separators))
        return false;

      var SplittedString = SerializationString.Split(Separators[0].ToCharArray());
      if (SplittedString.Length != 6)
        return false;

      if (!base.Deserialize(SerializationString, Separators, UnitClass))
        return false;

      // The sixth field must split into exactly four components, stored in A, R, G, B order.
      var ColorSplitted = SplittedString[5].Split(Separators[1].ToCharArray());
      if (ColorSplitted.Length != 4)
        return false;

      float A;
      // NumberStyles.Any with en-US accepts text such as "0.5", and also signs, exponents and
      // thousands separators.
      if (!float.TryParse(ColorSplitted[0], System.Globalization.NumberStyles.Any, FloatToStringCulture.NumberFormat, out A))
        return false;

      float R;
      if (!float.TryParse(ColorSplitted[1], System.Globalization.NumberStyles.Any, FloatToStringCulture.NumberFormat, out R))
        return false;

      float G;
      if (!float.TryParse(ColorSplitted[2], System.Globalization.NumberStyles.Any, FloatToStringCulture.NumberFormat, out G))
        return false;

      float B;
      if (!float.TryParse(ColorSplitted[3], System.Globalization.NumberStyles.Any, FloatToStringCulture.NumberFormat, out B))
        return false;

      // The constructor takes R, G, B, A, which differs from the stored A, R, G, B order.
      var NewValue = new FlexColor(R, G, B, A);
      // If a colour component fails to parse, the endpoints and flags set by the base call stay
      // changed while the old colour remains.
      _Value = NewValue;
      this.UnitClass = UnitClass;
      return true;
    }

    /// <summary>
    /// Serializes this interval and returns the generated string.
    /// </summary>
    /// <param name="Separators">Separators to separate different values from each other.</param>
    /// <param name="UnitClass">Unit class of the used control where this interval is used in.</param>
    /// <returns>Serialization string of this interval.</returns>
    public override string Serialize(string[] Separators, UNIT_CLASS UnitClass)
    {
      if (!CheckSeparators(Separators))
        return string.Empty;

      var BaseString = base.Serialize(Separators, UnitClass);

      // Example with ";" and ",": "Interval;<lower>;<upper>;True;False;1,0.5,0.25,0".
      var ColorValue = string.Format("{0}{1}{2}{3}{4}{5}{6}", _Value.A.ToString(FloatToStringCulture),
        Separators[1], Value.R.ToString(FloatToStringCulture), Separators[1],
        Value.G.ToString(FloatToStringCulture), Separators[1], Value.B.ToString(FloatToStringCulture));

      return string.Format("{0}{1}{2}", BaseString, Separators[0], ColorValue);
    }

    /// <summary>
    /// Creates a new empty instance.
    /// </summary>
    /// <returns>The new empty instance of this processor.</returns>
    protected override Interval<FlexColor> CreateNewInstance()
    {
      return new IntervalFlexColor();
    }

    /// <summary>
    /// Creates a deep-copy of this interval.
    /// </summary>
    /// <returns>Returns a deep-copy of this interval.</returns>
    public override ICondition<FlexColor> Clone()
    {
      var Result = base.Clone() as IntervalFlexColor;
      Result._Value = _Value;
      return Result;
    }

    /// <summary>
    /// The range must be valid and the colour must also report itself valid.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        if (!base.IsValid)
          return false;

        if (_Value.IsValid())
          return true;

        return false;
      }
    }

    public static IntervalFlexColorEqualityComparer EqualityComparer
    {
      get { return _EqualityComparer; }
    }

    protected static IntervalFlexColorEqualityComparer _EqualityComparer = new IntervalFlexColorEqualityComparer();
  }

  public class IntervalFlexColorEqualityComparer : IEqualityComparer<IntervalFlexColor>
  {
    public bool Equals(IntervalFlexColor x, IntervalFlexColor y)
    {
      return x.LowerEndpoint == y.LowerEndpoint &&
        x.UpperEndpoint == y.UpperEndpoint &&
        x.LowerIncluded == y.LowerIncluded &&
        x.UpperIncluded == y.UpperIncluded &&
        x.Value == y.Value;
    }

    public int GetHashCode(IntervalFlexColor obj)
    {
      return obj.LowerIncluded.GetHashCode() ^ (obj.UpperIncluded.GetHashCode() << 1) ^ (obj.Value.GetHashCode() << 2);
    }
  }
}
