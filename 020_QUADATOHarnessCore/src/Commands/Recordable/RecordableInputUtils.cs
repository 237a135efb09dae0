/*
 * Converts between request values and recorded Input objects. It uses the request's own converter
 * when it has one, otherwise the converter of the request an EncapsulatedDataRequest wraps, and
 * falls back to InputConvertor when neither exists.
 */
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Core.Commands.Recordable
{
    public static class RecordableInputUtils
    {
        /// <summary>
        /// The request itself is checked before the wrapped original, so a wrapper that implements
        /// IDataRequestConvertor takes precedence.
        /// </summary>
        internal static Input ConvertToInput(DataRequest dr, object data, bool asserConversion = true)
        {
            var enc = dr as EncapsulatedDataRequest;
            var convertor = dr as IDataRequestConvertor ?? (enc == null ? null : enc.OriginalRequest as IDataRequestConvertor);
            return convertor == null ? InputConvertor.ToInput(data, asserConversion) : convertor.ConvertToInput(data);
        }

        internal static object ConvertToObject(DataRequest dr, Input value, bool asserConversion = true)
        {
            var enc = dr as EncapsulatedDataRequest;
            var convertor = dr as IDataRequestConvertor ?? (enc == null ? null : enc.OriginalRequest as IDataRequestConvertor);
            return convertor == null ? InputConvertor.ToObject(value, asserConversion) : convertor.ConvertToObject(value);
        }
    }
}
