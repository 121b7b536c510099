namespace RENMETIX.Common
{
    /// <summary>
    /// Generic enum for yes, no
    /// </summary>
    public enum C3YesNoValues
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// OK is zero, so a default-initialized ErrorCodes value reads as success.
    /// </summary>
    public enum ErrorCodes
    {
        OK = 0,
        API_ERROR_METHOD = 7101,
        API_ERROR_PROPERTY = 7102,
    }
}
