// What the exchange file carries for an object the user marked for deletion in the
// import panel (017 P8Exporter.GetObjectLinesToDelete): the object, named by its id and full name, with
// every article slot it had cleared (the same empty article 017 ConverterBase writes for a removed
// accessory, Article.ToVoid).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.PlatformCore.Pxf
{
    public class DeletedLineConverter : IPxfConverter
    {
        private readonly ObjectLine _line;

        public DeletedLineConverter(ObjectLine line)
        {
            _line = line;
        }

        public IEnumerable<PxfItemBase> ExportPxfItems()
        {
            var data = _line.GetDataObject();
            if (data?.FullObjectId == null || !data.FullObjectId.IsPlatformOrigin)
                yield break;
            PxfItemBase item = _line is ConnectionLine ? new PxfConnection() : new PxfDevice();
            item.AddAttribute(P8PropertyIds.P8Id, data.FullObjectId.ToString());
            item.AddAttribute(P8PropertyIds.FullName, data.FullName, true);
            item.AddAttribute(P8PropertyIds.FullDT, data.FullDt);
            foreach (var article in data.Articles.Select(a => a.ToVoid()))
            {
                item.AddAttribute(new P8ProjectIndexedProperty(P8PropertyIds.PartNumber, article.Index), article.PartNumber, true);
                item.AddAttribute(new P8ProjectIndexedProperty(P8PropertyIds.PartVariant, article.Index), article.PartVariant, true);
                item.AddAttribute(new P8ProjectIndexedProperty(P8PropertyIds.NumberOfUnitsOrQuantity, article.Index), article.Quantity.ToString(CultureInfo.InvariantCulture), true);
            }
            yield return item;
        }
    }
}
