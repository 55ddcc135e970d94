/*
 * Request kinds backed by byte, numbered 0 to 2, so each fits in one byte.
 */
namespace GameLibrary
{
    public enum RequestType : byte
    {
        BlockWorldSeed,
        BlockWorldSync,
        Avatar
    }
}
