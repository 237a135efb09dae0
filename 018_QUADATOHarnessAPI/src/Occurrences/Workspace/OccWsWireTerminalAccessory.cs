using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
  /// <summary>
  /// This class represents the QUADATO Harness DESIGNER occurrence 'OccWsWireTerminalAccessory'.
  /// A workspace occurrence represents the object in an QUADATO Harness DESIGNER workspace.
  /// </summary>
  /// <remarks>
  /// Instances of this class cannot be created directly by using the constructor.
  /// Instead instances of this class should be created using an instance of the class
  /// <c>Occurrences</c> and its <c>Create</c> methods, or the related methods such as
  /// <c>PlaceOccWsAccessory(...)</c>. OccWsPhysicalPlacements and derived classes
  /// do not allow the implicit persistance of the object state via the API properties.
  /// Refer to the documentation of the class <c>Occurrences</c>.
  /// </remarks>
  public class OccWsWireTerminalAccessory : BaseWsAccessoryOccurrence, IOccWireTerminalAccessory, IWireTerminalBase
  {
    /// <summary>
    /// Initializes a new instance of the class <c>OccWsWireTerminalAccessory</c> which represents an occurrence of a wire terminal accessory in a harness workspace.
    /// </summary>
    internal OccWsWireTerminalAccessory(string id) : base(id) { }

    /// <summary>
    /// Access a common wrapper so the other properties don't have to resolve the data
    /// </summary>
    internal OccWireTerminalEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
      // Every member checks this first, so nothing can be read or set unless the API is
      // initialized.
      if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
      {
        throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
      }
      // The occurrence is looked up by ID on every access; a different type under this ID fails
      // the cast and is reported as not existing.
      var occ = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccWireTerminalEC;
      if (occ == null)
      {
        throw new Exceptions.ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
      }
      // A deleted occurrence may still resolve by ID, so organizer registration is checked to
      // reject it.
      if (!occ.ParentOrganizer.IsOccRegistered(occ))
      {
        throw new Exceptions.OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
      }
      return occ;
    }

    /// <summary>
    /// Access end of the common wrapper
    /// </summary>
    internal void HpdAccessEnd(OccWireTerminalEC hpdObject)
    {
      // Only a successful access refreshes the ID, since exceptions skip this call.
      if (hpdObject != null)
      {
        // In case the ID has changed, make use of the new one
        _ID = hpdObject.ID;
      }
    }

    /// <summary>
    /// Get/set the user defined properties.
    /// </summary>
    /// <value>
    /// The user-defined properties.
    /// </value>
    public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
    {
      get
      {
        return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
      }
      set
      {
        UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
      }
    }

    /// <summary>
    /// Gets the stripping length.
    /// </summary>
    /// <value>
    /// The stripping length.
    /// </value>
    public LengthProperty StrippingLength
    {
      get
      {
        LengthProperty strippingLength;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          strippingLength = new LengthProperty(hpdObject.StripLength);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return strippingLength;
      }
    }

    /// <summary>
    /// Gets the extra length.
    /// </summary>
    /// <value>
    /// The extra length.
    /// </value>
    public LengthProperty FixedExtraLength
    {
      get
      {
        LengthProperty extraLength;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          extraLength = new LengthProperty(hpdObject.AddOnLength);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return extraLength;
      }
    }

    /// <summary>
    /// Gets the outside diameter.
    /// </summary>
    /// <value>
    /// The outside diameter.
    /// </value>
    public LengthProperty OutsideDiameter
    {
      get
      {
        LengthProperty outsideDiameter;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          outsideDiameter = new LengthProperty(hpdObject.OutsideDiameter);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return outsideDiameter;
      }
    }
    /// <summary>
    /// Gets the cross cection.
    /// </summary>
    /// <value>
    /// The cross cection.
    /// </value>
    public AreaProperty CrossSection
    {
      get
      {
        AreaProperty crossSection;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The cross section is built from the core size interval held by the occurrence.
          crossSection = new AreaProperty(hpdObject.CoreSizeInterval);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return crossSection;
      }
    }

    /// <summary>
    /// Gets the insulation crimp.
    /// </summary>
    /// <value>
    /// The insulation crimp.
    /// </value>
    public BooleanProperty InsulationCrimp
    {
      get
      {
        BooleanProperty insulationCrimp;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          insulationCrimp = new BooleanProperty(hpdObject.InsulationCrimp);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return insulationCrimp;
      }
    }

    /// <summary>
    /// Gets the base material.
    /// </summary>
    /// <value>
    /// The base material.
    /// </value>
    public TextProperty BaseMaterial
    {
      get
      {
        TextProperty baseMaterial;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          baseMaterial = new TextProperty(hpdObject.BaseMaterial);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return baseMaterial;
      }
    }

    /// <summary>
    /// Gets the coating.
    /// </summary>
    /// <value>
    /// The coating.
    /// </value>
    public TextProperty Coating
    {
      get
      {
        TextProperty coating;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          coating = new TextProperty(hpdObject.Plating);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return coating;
      }
    }

    /// <summary>
    /// Gets the pull off force.
    /// </summary>
    /// <value>
    /// The pull off force.
    /// </value>
    public ForceProperty PullOffForce
    {
      get
      {
        ForceProperty pullOffForce;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          pullOffForce = new ForceProperty(hpdObject.PullOfForce);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return pullOffForce;
      }
    }

    /// <summary>
    /// Gets the with protection.
    /// </summary>
    /// <value>
    /// The with protection.
    /// </value>
    public BooleanProperty WithProtection
    {
      get
      {
        BooleanProperty withProtection;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          withProtection = new BooleanProperty(hpdObject.WithProtection);
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return withProtection;
      }
    }

    /// <summary>
    /// Gets the type of the wire terminal.
    /// </summary>
    /// <value>
    /// The type of the wire terminal.
    /// </value>
    public TextProperty WireTerminalType
    {
      get
      {
        TextProperty terminaltype;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // The terminal type is reported as the text of the Gender value, so plugins receive that
          // value's name rather than a typed value.
          terminaltype = new TextProperty(hpdObject.Gender.ToString());
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return terminaltype;
      }
    }
    /// <summary>
    /// Gets or sets the crimp applicator.
    /// </summary>
    /// <value>
    /// The crimp applicator.
    /// </value>
    public LibCrimpApplicator CrimpApplicator
    {
      get
      {
        LibCrimpApplicator crimpApplicator;
        try
        {
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          LibraryPartsFactory objectFactory = new LibraryPartsFactory();
          // When no applicator is set, or it is not a LibEntity, the null-conditional passes null
          // on, and the getter returns null if the factory yields no LibCrimpApplicator.
          crimpApplicator = objectFactory.GetApiLibraryPart((hpdObject.CurrectApplicator as LibEntity)?.ExportGenericPart()) as LibCrimpApplicator;
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
        return crimpApplicator;
      }
      set
      {
        try
        {
          // The value is wrapped in an array for the validator; this rejects null before the
          // applicator list is searched for its GUID.
          Validations.ValidateNonNullArgument<LibCrimpApplicator[]>(() => new LibCrimpApplicator[] { value });
          var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
          // Only applicators from this terminal's own list can be assigned; a match is made by
          // GUID, so the plugin object itself is never stored.
          var applicator = hpdObject.GetApplicatorList().FirstOrDefault(a => a.GUID == value.GuidVer.GUID);
          // If no listed applicator has that GUID, the exception is thrown before the assignment,
          // so the current applicator stays unchanged.
          hpdObject.CurrectApplicator = applicator ?? throw new Exceptions.ArgumentException("Invalid crimp applicator. Select one from LibraryPart.");
          // Unlike Length, this change is assigned directly and no storage command is invoked
          // here.
          HpdAccessEnd(hpdObject);
        }
        catch (Exception ex)
        {
          throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
        }
      }
    }
  }
}
