/*
 * Pooled param holders that carry a single bool, float or int value.
 */
using Tower;

namespace Tower
{
    public class BoolParam : IParam
    {
        public bool value;
    }
    public class FloatParam : IParam
    {
        public float value;
    }

    public class IntParam : IParam
    {
        public int value;
    }

}
