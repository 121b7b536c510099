namespace RENMETIX.Common.Threading
{
    /// <summary>
    /// Semaphore status code
    /// </summary>
    public enum C3SemaphoreStates
    {
        Invalid = 0,
        UnOwned,
        Owned
    }

    /// <summary>
    /// Possible semaphore states after call to Take() method
    /// </summary>
    public enum C3SemaphoreTakeStates
    {
        /// <summary>
        /// TimeOutExceeded is zero, so a default C3SemaphoreTakeStates value means not acquired.
        /// </summary>
        TimeOutExceeded = 0,
        Acquired = 1,
        AcquiredStateUnknown = 2
    }
}
