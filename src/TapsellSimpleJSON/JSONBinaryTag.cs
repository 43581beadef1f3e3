/*
 * Same tag numbers, 1 to 7, as the SimpleJSON enum, in its own namespace.
 */
using System;

namespace TapsellSimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7
    }
}
