/*
 * Mutable organization record whose defaults are an empty GUID, active status and an empty company
 * name.
 */
using System;

namespace Quadato.IdentityClient.Core.Common
{
    public class Organization
    {
        public Guid OrganizationId { get; set; } = Guid.Empty;
        public bool IsActive { get; set; } = true;
        public string CompanyName { get; set; } = string.Empty;
    }
}
