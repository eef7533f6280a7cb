/*
 * Value type tags numbered 1 to 10; zero, the default value, names no member.
 */
using System;

namespace GalleDor.Enumerations
{
    public enum TFCType 
    {
        Unknown=1,
        Byte=2,
        Double=3,
        Short=4,
        Long=5,
        Bytes,
        String,
        Boolean,
        Object,
        Int32
    }
}
