/*
 * Describes a project header whose fields are stored under short serialized names. Before each
 * save, BeforeSerialize sets the license flags. With no UI, or when the organizer found by ID is a
 * nailboard template, it sets fixed commercial flags; otherwise it reads them from the Lamparna
 * license instance. The other hooks do nothing, and every field is serialized.
 */
using QUADATO.Harness.Common;
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore
{
  [Serializable]
  [SerializedClass("header")]
  public class Header : IFlexSerializable, ICustomSerializable
  {
    [Serialized("id", true)]
    public string ID;
    [Serialized("ver")]
    public Version Version;
    [Serialized("cver")]
    public Version CompatibilityVersion;
    [Serialized("name")]
    public string Name;
    [Serialized("fs")]
    internal string CreatedSN;
    [Serialized("ls")]
    internal string LastSavedSN;
    [Serialized("t")]
    internal bool LicenseTrial;
    [Serialized("e")]
    internal bool LicenseEducational;
    [Serialized("c")]
    internal bool LicenseCommercial;
    [NonSerialized]
    private bool _noUI;

    /// <summary>
    /// ID, Version, Name and both serial-number fields stay null here until they are assigned or
    /// deserialized.
    /// </summary>
    public Header()
    {
      CompatibilityVersion = ApplicationInfo.CompatibilityVersion;
    }

    /// <summary>
    /// _noUI is not serialized, so it is false after deserialization or the parameterless
    /// constructor.
    /// </summary>
    internal Header(string id, Version version, string name, Version compatibilityVersion, string cratedSN, bool noUI)
    {
      CreatedSN = cratedSN;
      ID = id;
      Version = version;
      Name = name;
      CompatibilityVersion = compatibilityVersion;
      _noUI = noUI;
    }

    public void BeforeSerialize()
    {
      // Returning early here means neither serial-number field is set when there is no UI.
      if (_noUI)
      {
        LicenseTrial = LicenseEducational = false;
        LicenseCommercial = true;              //Nastavit jako plnu verzi aby se poznal posledni uzivatel v napr. extraktoru
        return;
      }
      else
      {
        if (SelfControler<FlexBaseOrganizer>.FindInstance(ID) is FlexNailboardTemplate)
        {
          LicenseTrial = LicenseEducational = false;
          LicenseCommercial = true;              //Nastavit jako plnu verzi aby se poznal posledni uzivatel v napr. extraktoru
        }
        else
        {
          // Commercial is true exactly when neither trial nor educational is reported.
          LicenseTrial = Lamparna.Instance.IsTrial();
          LicenseEducational = Lamparna.Instance.IsEDU();
          LicenseCommercial = !Lamparna.Instance.IsTrial() && !Lamparna.Instance.IsEDU();
        }
      }

      // A null CreatedSN, as the parameterless constructor leaves it, does not match and is not
      // filled.
      if (CreatedSN == string.Empty)
      {
        CreatedSN = "{0}:{1}".FormatMe(Lamparna.Instance.GetCustID(), Lamparna.Instance.GetSN());
      }
      // This is rewritten on every save and separates customer ID and SN with a space, whereas
      // CreatedSN uses a colon.
      LastSavedSN = "{0} {1}".FormatMe(Lamparna.Instance.GetCustID(), Lamparna.Instance.GetSN());
    }

    public void AfterSerialize()
    {
    }

    public void BeforeDeserialize()
    {
    }

    public void AfterDeserialize()
    {
    }

    public bool ShouldSerialize(string fieldName)
    {
      return true;
    }
  }
}
