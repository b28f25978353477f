/*
 * Wraps one ulong as an IParam, stored unboxed, unlike OneParam's object.
 */
namespace Tower
{
    public class ULongParam : IParam
    {
        public ulong value;
    }
}
