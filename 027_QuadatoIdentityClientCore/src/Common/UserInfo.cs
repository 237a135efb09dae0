/*
 * Mutable user record holding a subject GUID, name parts, email and picture URLs; every string
 * starts empty, Subject starts as Guid.Empty and IsActive as true, so no property starts null.
 */
using System;

namespace Quadato.IdentityClient.Core.Common
{
    public class UserInfo
    {
        public Guid Subject { get; set; } = Guid.Empty;
        public string Name { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string PictureThumbnailUrl { get; set; } = string.Empty;
        public string PictureUrl { get; set; } = string.Empty;
        public bool IsActive { get; set; } = true;
    }
}
