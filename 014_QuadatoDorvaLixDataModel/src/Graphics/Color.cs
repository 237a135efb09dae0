namespace Quadato.DorvaLix.DataModel.Graphics
{
/// <summary>
///  <para>Represents a color.</para>
///  <para><h2>Usages examples</h2></para>
///  <para><h3>Example 1</h3></para>
///  <para>The following code shows how to set the color of a connection.</para>
///  <code sample>Graphics.cs,110</code>
/// </summary>
public struct Color
{
	/// <summary>
	/// Stored unsigned but passed around as int. The cast keeps the bits, so negative ids such as
	/// -1 survive setValue and getValue unchanged.
	/// </summary>
	private uint m_nValue;

	internal void setValue(int nValue)
	{
		this.m_nValue = (uint)nValue;
	}

	internal int getValue()
	{
		return (int)this.m_nValue;
	}

/// <summary>
/// <para>[static] Defines the colors supported by QUADATO DataModel. They can be use along the methods and properties that manipulate colors.</para>
/// </summary>
public class Id
{

/// <summary>
///  <para>Color black ( RGB(0,0,0) ).</para>
/// </summary>
  public static short Black;

/// <summary>
///  <para>Color red ( RGB(255,0,0) ).</para>
/// </summary>
  public static short Red;

/// <summary>
///  <para>Color yellow ( RGB(255,255,0) ).</para>
/// </summary>
  public static short Yellow;

/// <summary>
///  <para>Color green ( RGB(0,255,0) ).</para>
/// </summary>
  public static short Green;

/// <summary>
///  <para>Color cyan ( RGB(0,255,255) ).</para>
/// </summary>
  public static short Cyan;

/// <summary>
///  <para>Color blue ( RGB(0,0,255) ).</para>
/// </summary>
  public static short Blue;

/// <summary>
///  <para>Color magenta ( RGB(255,0,255) ).</para>
/// </summary>
  public static short Magenta;

/// <summary>
///  <para>Color dark gray ( RGB(64,64,64) ).</para>
/// </summary>
  public static short DarkGray;

/// <summary>
///  <para>Color gray ( RGB(192,192,192) ).</para>
/// </summary>
  public static short Gray;

/// <summary>
///  <para>Color invalid.</para>
/// </summary>
  public static short Invalid;

/// <summary>
///  <para>Use the color from the layer where the object exists.</para>
/// </summary>
  public static short ByLayer;

/// <summary>
///  <para>Use the same color as the background.</para>
/// </summary>
  public static short Background;

/// <summary>
///  <para>Use a color that is very close to the background.</para>
/// </summary>
  public static short NearlyBackground;

/// <summary>
///  <para>Use a color that is inverse to the background.</para>
/// </summary>
  public static short InverseToBackground;

/// <summary>
///  <para>Color used for deletion revision marker.</para>
/// </summary>
  public static short RevisionMarkerDeleted;

/// <summary>
///  <para>Color used for change revision marker.</para>
/// </summary>
  public static short RevisionMarkerChanged;

/// <summary>
///  <para>Color used for addition revision marker.</para>
/// </summary>
  public static short RevisionMarkerAdded;

/// <summary>
///  <para>Color used for new in evaluation revision marker.</para>
/// </summary>
  public static short RevisionMarkerNewInEvaluation;

  /// <summary>
  /// Non-negative values are palette indices. The negative values are markers that select how a
  /// color is chosen, not what it looks like.
  /// </summary>
  static Id()
  {
    Gray = 253;
    DarkGray = 252;
    Magenta = 6;
    Blue = 5;
    Cyan = 4;
    Green = 3;
    Yellow = 2;
    Red = 1;
    Black = 0;
    Invalid = -1;
    // Unlike the other markers, which run from -3 down to -9, this one is far outside that range;
    // treat each value as fixed.
    ByLayer = -16002;
    Background = -3;
    NearlyBackground = -4;
    InverseToBackground = -5;
    RevisionMarkerDeleted = -6;
    RevisionMarkerChanged = -7;
    RevisionMarkerAdded = -8;
    RevisionMarkerNewInEvaluation = -9;
  }
}
}
}
