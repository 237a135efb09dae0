/*
 * Serializable data types describing a macro: its representation types with their variants, the
 * placeholders and text objects of a page macro, the variables these expose, and 3D mounting data.
 * MacroDataBase gathers variables in two ways. Page macros flatten their placeholders and text
 * objects in list order. Symbol and window macros walk every variant of every representation type
 * and then reorder the result so that part reference variables come last, grouped by property
 * index. PlaceholderVariable carries the placeholder name and the part reference data that this
 * grouping and GetFullName rely on.
 */
#region Usings

using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

#endregion

#pragma warning disable 1591

namespace Connector.Data
{
  [DataContract]
  public abstract class MacroDataBase
  {
    /// <summary>
    /// Not a data member. It is filled only through SetDescription and read back by the Description
    /// getters of SymbolMacroData and WindowMacroData. PageMacroData has its own stored Description
    /// property, which this field does not affect.
    /// </summary>
    protected string macroDescription;

    /// <summary>
    /// A fresh instance starts with an empty representation type list and an empty description, so
    /// GetVariablesInternal and GetRepresentationTypeNames return empty lists instead of failing.
    /// </summary>
    protected MacroDataBase()
    {
      RepresentationTypes = new List<MacroRepresentationType>();
      macroDescription = string.Empty;
    }


    [DataMember]
    public List<MacroRepresentationType> RepresentationTypes { get; set; }

    /// <summary>
    /// For each placeholder in order, adds a PlaceholderNameVariable when its name is marked as a
    /// variable, followed by the placeholder's own variables. A placeholder with a variable name
    /// and two variables therefore yields three entries. The list is not sorted.
    /// </summary>
    protected List<MacroVariable> GetVariablesFromPlaceholders(List<PlaceholderData> placeholders)
    {
      var variables = new List<MacroVariable>();
      foreach (var placeholder in placeholders)
      {
        // AsVariable defaults to empty, so it is used only once IsVariable is set.
        if (placeholder.Name.IsVariable)
          variables.Add(new PlaceholderNameVariable(placeholder.Name.AsVariable));

        foreach (var variable in placeholder.Variables)
          variables.Add(variable);
      }

      return variables;
    }

    /// <summary>
    /// Collects the variables of every variant under every representation type, in that nesting
    /// order, and then passes them through SortVariables.
    /// </summary>
    protected List<MacroVariable> GetVariablesInternal()
    {
      var variables = new List<MacroVariable>();
      foreach (var rt in RepresentationTypes)
      {
        foreach (var variant in rt.Variants)
        {
          var variantVariables = variant.GetVariables();
          variables.AddRange(variantVariables);
        }
      }

            // This step moves part reference variables behind all others; without it they would
            // stay interleaved in variant order.
            variables = SortVariables(variables);
      return variables;
    }

    /// <summary>
    /// Concatenates each text object's variables in list order, with no filtering or sorting.
    /// </summary>
    protected List<MacroVariable> GetVariablesFromTextObjects(List<TextObjectData> textObjects)
    {
      var variables = new List<MacroVariable>();
      foreach (var textObject in textObjects)
      {
        foreach (var variable in textObject.Variables)
          variables.Add(variable);
      }

      return variables;
    }

    /// <summary>
    /// Stable two-pass reorder that keeps every input element exactly once. The first pass keeps,
    /// in order, variables that are not PlaceholderVariable and placeholder variables without
    /// PartReferenceProperty. The second pass emits part reference variables grouped by
    /// PropertyIndex, with groups ordered by first appearance. Example: [A ref idx 2, B plain, C
    /// ref idx 1, D ref idx 2] becomes [B, A, D, C].
    /// </summary>
    private List<MacroVariable> SortVariables(List<MacroVariable> variablesToSort)
    {
        // An empty input is returned as the same list instance rather than as a new list.
        if (variablesToSort.Count == 0)
            return variablesToSort;

        // The capacity equals the input count because the output holds the same number of
        // elements.
        var result = new List<MacroVariable>(variablesToSort.Count);

        //copy all non PartRef variables to new ist first
        foreach(var variable in variablesToSort)
        {
            var phVar = variable as PlaceholderVariable;
            //the none Placeholder variables are added first
            if (phVar == null)
            {
                result.Add(variable);
            }
            //add the normal placeholder variables
            if (phVar != null && !phVar.PartReferenceProperty)
            {
                result.Add(variable);
            }
        }

        //now we look at the prop ref variables
        //add the a PartRef with all its sub properties which are in the macorVariables list
        var alreadyParsed = new List<short>();
        foreach (var variable in variablesToSort)
        {
            var phVar = variable as PlaceholderVariable;
            if (phVar != null && phVar.PartReferenceProperty)
            {
                //get the index
                var propIndex = phVar.PropertyIndex;

                //only if the PartIndex was not already parsed
                if(!alreadyParsed.Contains(propIndex))
                {
                    // Recording the index before the inner scan makes the outer loop skip later
                    // variables with the same index, so each part reference variable is added only
                    // once, inside its group.
                    alreadyParsed.Add(propIndex);
                    // Rescans from the start so that members of a group keep their original
                    // relative order.
                    foreach (var propVariable in variablesToSort)
                    {
                        var propVar = propVariable as PlaceholderVariable;
                        //add if all subproperies of the partref
                        if (propVar != null && propVar.PartReferenceProperty && propVar.PropertyIndex.Equals(propIndex))
                        {
                            result.Add(propVar);
                       }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns each representation type as its invariant-culture number string, for example "-1"
    /// for one built without a parseable value.
    /// </summary>
    public List<string> GetRepresentationTypeNames()
    {
      List<string> names = new List<string>();
      foreach (var macroRepresentationType in RepresentationTypes)
        names.Add(macroRepresentationType.GetAsString());

      return names;
    }

    public void SetDescription(string value)
    {
      macroDescription = value;
    }
  }

  /// <summary>
  /// Pairs a representation type number with the variants defined for it. The number is fixed at
  /// construction and serialized from the private field.
  /// </summary>
  [DataContract]
  public class MacroRepresentationType
  {
    /// <summary>
    /// A parameterless instance gets -1, the same value the string constructor falls back to.
    /// </summary>
    public MacroRepresentationType() : this(-1)
    {
    }

    public MacroRepresentationType(int representationType)
    {
      _representationTypeAsInt = representationType;

      Variants = new List<MacroVariant>();
    }

    public MacroRepresentationType(string representationType)
    {
      _representationTypeAsInt = -1;
      // int.TryParse applies the current culture's integer rules. Null, empty or non-numeric text
      // leaves -1, so "3" gives 3 and "x" gives -1.
      if (int.TryParse(representationType, out var rt))
      {
        _representationTypeAsInt = rt;
      }

      Variants = new List<MacroVariant>();
    }

    [DataMember] private readonly int _representationTypeAsInt;

    public int GetAsInt()
    {
      return _representationTypeAsInt;
    }

    public string GetAsString()
    {
      return _representationTypeAsInt.ToString(CultureInfo.InvariantCulture);
    }

    [DataMember]
    public List<MacroVariant> Variants { get; set; }

    public List<string> GetVariantNames()
    {
      var names = new List<string>();
      foreach (var variant in Variants)
        names.Add(variant.GetAsString());

      return names;
    }
  }

  /// <summary>
  /// Base variable whose name and type string are fixed after construction. Its virtual members
  /// default to no part reference and no placeholder-name role. GerPropertyId throws
  /// ApplicationException unless a subclass overrides it, as PlaceholderVariable does.
  /// </summary>
  [DataContract]
  public class MacroVariable
  {
    public MacroVariable(string variableName, string variableType)
    {
      Name = variableName;
      Type = variableType;
    }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public string Type { get; private set; }

    public virtual string GetFullName()
    {
      return Name;
    }

    public virtual bool IsPartReferenceVariable()
    {
      return false;
    }

    public virtual bool IsPlaceholderNameVariable()
    {
      return false;
    }

    public virtual int GerPropertyId()
    {
      throw new System.ApplicationException();
    }
  }

  /// <summary>
  /// Named 3D point whose coordinates start at the origin and are set afterwards.
  /// </summary>
  [DataContract]
  public class MountingPoint3D
  {
    public MountingPoint3D(string name)
    {
      Name = name;
      X = 0;
      Y = 0;
      Z = 0;
    }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public double X { get; set; }

    [DataMember]
    public double Y { get; set; }

    [DataMember]
    public double Z { get; set; }
  }

  [DataContract]
  public class MountingRail3D
  {
    public MountingRail3D(string name, string legendItem)
    {
      Name = name;
      LegendItem = legendItem;
    }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public string LegendItem { get; set; }
  }

  [DataContract]
  public class PageMacroData : MacroDataBase, IMacroDataProvider
  {
    public PageMacroData()
    {
      Placeholders = new List<PlaceholderData>();
      TextObjects = new List<TextObjectData>();
    }

    [DataMember]
    public List<PlaceholderData> Placeholders { get; set; }

    [DataMember]
    public List<TextObjectData> TextObjects { get; set; }

    [DataMember]
    public string Description { get; set; }

    /// <summary>
    /// Placeholder-derived variables come first, then text object variables. Unlike
    /// GetVariablesInternal, this method does not reorder part reference variables.
    /// </summary>
    public List<MacroVariable> GetVariables()
    {
      var variables = new List<MacroVariable>();
      var pageMacroVariables = GetVariablesFromPlaceholders(Placeholders);
      var textObjectVariables = GetVariablesFromTextObjects(TextObjects);
      variables.AddRange(pageMacroVariables);
      variables.AddRange(textObjectVariables);
      return variables;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller affect this macro.
    /// </summary>
    public List<PlaceholderData> GetAllPlaceholders()
    {
      return Placeholders;
    }

    public ProPanel3DData GetProPanelData()
    {
      throw new System.NotImplementedException();
    }
  }

  /// <summary>
  /// Placeholder with a name, its variables and the value sets to choose from. SelectedValueSet
  /// starts empty. Variables and ValueSets have private setters, so callers fill the existing
  /// lists.
  /// </summary>
  [DataContract]
  public class PlaceholderData
  {
    public PlaceholderData(PlaceholderName name)
    {
      Name = name;
      Variables = new List<PlaceholderVariable>();
      ValueSets = new List<string>();
      SelectedValueSet = string.Empty;
    }

    [DataMember]
    public PlaceholderName Name { get; set; }

    [DataMember]
    public List<PlaceholderVariable> Variables { get; private set; }

    [DataMember]
    public List<string> ValueSets { get; private set; }

    [DataMember]
    public string SelectedValueSet { get; set; }
  }

  /// <summary>
  /// Holds a placeholder's name as given and, when IsVariable is set, the variable it maps to.
  /// GetVariablesFromPlaceholders turns that variable into a PlaceholderNameVariable.
  /// </summary>
  [DataContract]
  public class PlaceholderName
  {
    public PlaceholderName(string name)
    {
      Original = name;
      IsVariable = false;
      AsVariable = string.Empty;
    }

    [DataMember]
    public string Original { get; set; }

    [DataMember]
    public string AsVariable { get; set; }

    [DataMember]
    public bool IsVariable { get; set; }
  }

  /// <summary>
  /// Variable that stands for a placeholder's name; its type is always "String".
  /// </summary>
  [DataContract]
  public class PlaceholderNameVariable : MacroVariable
  {
    public PlaceholderNameVariable(string name) : base(name, "String")
    {
    }

    public override bool IsPlaceholderNameVariable()
    {
      return true;
    }
  }

  /// <summary>
  /// Variable bound to a placeholder. Only the six-argument constructor marks it as a part
  /// reference property and sets PropertyId and PropertyIndex; the other constructors leave both at
  /// 0. SortVariables groups part reference variables by PropertyIndex.
  /// </summary>
  [DataContract]
  public class PlaceholderVariable : MacroVariable
  {
    public PlaceholderVariable(string name, string type) : base(name, type)
    {
      PlaceHolderName = string.Empty;
      PlaceholderDbId = string.Empty;
      PartReferenceProperty = false;
    }

    public PlaceholderVariable(string name, string type, string placeHolderName, string placeholderDbId) : base(name, type)
    {
      PlaceHolderName = placeHolderName;
      PlaceholderDbId = placeholderDbId;
      PartReferenceProperty = false;

    }

    public PlaceholderVariable(string name, string type, string placeHolderName, string placeholderDbId, int dataModelPropId, short propertyIndex) : base(name, type)
    {
      PlaceHolderName = placeHolderName;
      PlaceholderDbId = placeholderDbId;
      PropertyId = dataModelPropId;
      PropertyIndex = propertyIndex;
      PartReferenceProperty = true;
    }

    [DataMember]
    public string PlaceHolderName { get; private set; }
    [DataMember]
    public int PropertyId { get; set; }

    [DataMember]
    public short PropertyIndex { get; set; }

    [DataMember]
    public bool PartReferenceProperty { get; set; }

    [DataMember]
    public string PlaceholderDbId { get; private set; }

    /// <summary>
    /// Adds the placeholder name and " : " in front when a placeholder name is set, so placeholder
    /// "Ph1" with name "X" gives "Ph1 : X". With a null or empty placeholder name, only the
    /// variable name is returned.
    /// </summary>
    public string GetNameWithPlaceHolder()
    {
      var name = string.Empty;
      if (!string.IsNullOrEmpty(PlaceHolderName))
        name = PlaceHolderName + " : ";

      name += Name;
      return name;
    }

    public override string GetFullName()
    {
      var name = GetNameWithPlaceHolder();
      return name;
    }

    public override bool IsPartReferenceVariable()
    {
      return PartReferenceProperty;
    }

    public override int GerPropertyId()
    {
      return PropertyId;
    }
  }

  /// <summary>
  /// Holds mounting rails and mounting points, both starting as empty lists.
  /// </summary>
  [DataContract]
  public class ProPanel3DData
  {
    public ProPanel3DData()
    {
      MountingRails = new List<MountingRail3D>();
      MountingPoints = new List<MountingPoint3D>();
    }

    [DataMember]
    public List<MountingRail3D> MountingRails { get; set; }

    [DataMember]
    public List<MountingPoint3D> MountingPoints { get; set; }
  }

  /// <summary>
  /// Symbol macro whose variables come sorted from its representation type variants. Its
  /// Description reads the base description field.
  /// </summary>
  [DataContract]
  public class SymbolMacroData : MacroDataBase, IMacroDataProvider
  {
    public List<MacroVariable> GetVariables()
    {
      return GetVariablesInternal();
    }

    public List<PlaceholderData> GetAllPlaceholders()
    {
      throw new System.NotImplementedException();
    }

    public string Description
    {
      get { return macroDescription; }
    }

    public ProPanel3DData GetProPanelData()
    {
      throw new System.NotImplementedException();
    }
  }

  /// <summary>
  /// Text object identified by a database id, with the variables it supplies to
  /// GetVariablesFromTextObjects.
  /// </summary>
  [DataContract]
  public class TextObjectData
  {
    [DataMember] private readonly string _dbId;

    public TextObjectData(string dbId)
    {
      _dbId = dbId;

      Variables = new List<TextObjectVariable>();
    }

    [DataMember]
    public List<TextObjectVariable> Variables { get; private set; }
  }

  /// <summary>
  /// Window macro that gathers variables the same way as SymbolMacroData, through
  /// GetVariablesInternal.
  /// </summary>
  [DataContract]
  public class WindowMacroData : MacroDataBase, IMacroDataProvider
  {
    public List<MacroVariable> GetVariables()
    {
      return GetVariablesInternal();
    }

    public List<PlaceholderData> GetAllPlaceholders()
    {
      throw new System.NotImplementedException();
    }

    public string Description
    {
      get
      {
        return macroDescription;
      }
    }
  }
}
