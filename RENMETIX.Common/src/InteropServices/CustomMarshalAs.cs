using System;

namespace RENMETIX.Common.InteropServices
{
    /// <summary>
    /// Boolean value with an additional not-set state.
    /// </summary>
    public enum BooleanEx
    {
        /// <summary>
        /// False is zero, so an uninitialized BooleanEx reads False, not NotSet.
        /// </summary>
        False = 0,
        True,
        NotSet,
    }

    public enum MarshallingCharSet
    {
        None = 0,
        Ansi,
        Unicode,
        EBCDIC
    }

}
