/*
 * Adds a settable CheckLicense switch to a command; ICloneable and IDisposable repeat what
 * ICommand already brings.
 */
using System;


namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface ICmdImport3DGraphicsLicenseR : ICommand, ICloneable, IDisposable
    {
        bool CheckLicense { get; set; }
    }
}
