/*
 * Image-category library entity that is counted, since IsNotCountable returns false; its
 * constructors only forward to LibEntity.
 */
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.Core.LibEntities
{
    public class ImageEntity : LibEntity
    {
        public ImageEntity()
        {
        }

        public ImageEntity(GenericPart part) : base(part)
        {
        }

        public override CategoryType CategoryType
        {
            get { return LibEntities.CategoryType.Image; }
        }

        public override bool IsNotCountable()
        {
            return false;
        }
    }
}
