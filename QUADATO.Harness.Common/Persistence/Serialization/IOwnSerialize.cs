namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// A type that writes itself as bytes (BinSer) and reads itself back (BinDeser).
    /// </summary>
    public interface IOwnSerialize
    {
        byte[] BinSer();

        void BinDeser(byte[] data);
    }
}
