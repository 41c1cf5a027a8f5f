/*
 * Defines the schema and algorithm version enums, both numbered from 1, and extension methods that
 * return their int values, so Version2 gives 2 and Byte48 gives 2.
 */
using System;
using System.Globalization;

namespace Agilent.MSAcquisition.HashSignature
{
    enum SchemaVersion
    {
        Version1 = 1,
        Version2
    };
    enum AlgorithmVersion
    {
        Byte64 = 1,
        Byte48
    };

    static class EnumExtension
    {
        internal static int ToNumeric(this SchemaVersion version)
        {
            return Convert.ToInt32(version, CultureInfo.InvariantCulture);
        }

        internal static int ToNumeric(this AlgorithmVersion version)
        {
            return Convert.ToInt32(version, CultureInfo.InvariantCulture);
        }

    }
}
