/*
 * Verification that targets potential definitions: it filters objects by the PotentialDefinition
 * type and stores its filter settings under its own configuration path. The legacy type-id filter
 * and the additional filter both return null.
 */
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.EServices
{
  public abstract class PotentialVerification : Verification, IPotentialVerification
  {
    [Obsolete("This property has been deprecated. Please use ObjectsFilter property.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override IEnumerable<InternalTypeIds.TypeIds> ObjectsTypeFilter
    {
      get
      {
        return null;
      }
    }

    public override IEnumerable<Type> ObjectsFilter
    {
      get
      {
        // A new one-element array is built on each read, so callers can modify it without
        // affecting later reads.
        return new System.Type[1]
        {
          typeof (PotentialDefinition)
        };
      }
    }

    public override Type AdditionalObjectsFilter
    {
      get
      {
        // Null means no extra object type is added to the filter above.
        return null;
      }
    }

    public override string FilterConfigPath
    {
      get
      {
        return "USER.PotentialBrowserGui.ProjectDataDlg.FilterConfig";
      }
    }

    public PotentialVerification()
    {
    }
  }
}
