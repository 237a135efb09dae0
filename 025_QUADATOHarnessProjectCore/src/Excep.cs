/*
 * Defines two exceptions: one keeps an old version, formatted as major.minor.build, both as its
 * message and in a public field; the other carries an optional message.
 */
using System;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore
{
  public class WrongVersionException : MultiLangException
  {
    public string Version;

    public WrongVersionException()
    {
      Version = "";
    }

    public WrongVersionException(Version old)
      : base(GetVersionString(old))
    {
      Version = GetVersionString(old);
    }

    private static string GetVersionString(Version ver)
    {
      return "{0}.{1}.{2}".FormatMe(ver.Major, ver.Minor, ver.Build);
    }
  }

  public class OpenErrorExceptionL : Exception
  {
    public OpenErrorExceptionL()
      : base()
    {
    }

    public OpenErrorExceptionL(string createdWith) : base(createdWith) { }
  }
}
