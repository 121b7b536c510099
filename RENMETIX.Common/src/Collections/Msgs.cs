using System;

namespace RENMETIX.Common.Collections
{
    /// <summary>
    /// Enum for Common.Collections C3Error codes
    /// </summary>
    internal enum Msgs
    {
        /// <summary>
        /// Internal, so these codes are visible only inside this assembly.
        /// </summary>
        SORT_COLUMN_INVALID = 4007,
        SORT_PROPERTY_NOTSET = 4008
    }
}
