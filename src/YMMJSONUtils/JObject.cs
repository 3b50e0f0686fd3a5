/*
 * Declares the kinds of JSON value a node can hold, plus choices of integer and floating-point
 * width; no code here uses them.
 */
using System;

namespace YMMJSONUtils
{
    public enum JObjectKind
    {
        Object, // { "key1": value1, "key2": value2 }
        Array, // [ "foo", "bar" ]
        String, // "foobar"
        Number, // 123.456
        Boolean, // true|false
        Null //null
    }

    public enum IntegerSize
    {
        UInt64,
        Int64,
        UInt32,
        Int32,
        UInt16,
        Int16,
        UInt8,
        Int8
    }

    public enum FloatSize
    {
        Double,
        Single
    }
}
