using System;
using RENMETIX.Win32;

namespace RENMETIX.Common.Threading
{
    /// <summary>
    /// Wraps a named Win32 semaphore so separate processes can share a limited number of slots.
    /// Each instance holds at most one slot at a time and tracks that through its state.
    /// </summary>
    public class C3Semaphore : C3FinalizeBase
    {
        #region Private styles

        private string _name;
        private int _resourceCount;
        private C3SemaphoreStates _state;
        /// <summary>
        /// Zero means no open handle. It is set back to zero when the handle is closed.
        /// </summary>
        private UInt32 _handle;

        #endregion

        #region Public ctors

        /// <summary>
        /// Creates a new semaphore
        /// </summary>
        /// <param name="name">Name of the semaphore</param>
        public C3Semaphore(string name)
            : this(name, 1)
        {
        }

        /// <summary>
        /// Creates a new semaphore
        /// </summary>
        /// <param name="name">Name of the semaphore</param>
        /// <param name="resourceCount">Number of resources</param>
        public C3Semaphore(string name, int resourceCount)
        {
            // Always take minimum 1 resource
            if (resourceCount < 1) resourceCount = 1;

            // Record the params
            this._name = name;
            // Initial and maximum count are equal, so the semaphore starts with every resource
            // free.
            this._resourceCount = resourceCount;
            this._state = C3SemaphoreStates.UnOwned;

            // Opening an existing name joins that semaphore, and the count passed here is then not
            // applied to it.
            this._handle = NativeMethods.CreateSemaphore(null, resourceCount, resourceCount, name);

            if (_handle == 0)
            {
                int lastError;
                string errorMessage;

                lastError = NativeMethods.GetLastError();
                errorMessage = NativeMethods.GetLastErrorDescriptionSYSTEM(lastError);

                // Marking the instance invalid makes every later Acquire or Release throw instead
                // of calling into a dead handle.
                this._state = C3SemaphoreStates.Invalid;
                throw new Exception("Failed to create semaphore!\n" + errorMessage);
            }
        }

        #endregion

        #region Public members

        /// <summary>
        /// Name of the semaphore
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Whether this object currently owns the semaphore
        /// </summary>
        public bool IsCurrentOwner
        {
            get { return _state == C3SemaphoreStates.Owned; }
        }

        /// <summary>
        /// Current state of the semaphore
        /// </summary>
        public C3SemaphoreStates State
        {
            get { return _state; }
        }

        /// <summary>
        /// Acquires the semaphore, with a timeout.
        /// </summary>
        /// <param name="timeoutMilliSeconds">Timeout in milliseconds</param>
        /// <returns>Semaphore state</returns>
        public C3SemaphoreTakeStates Acquire(UInt32 timeoutMilliSeconds)
        {
            UInt32 res;

            // Invalid covers both a failed create and a closed handle.
            if (_state == C3SemaphoreStates.Invalid) throw new Exception("The semaphore can only be taken when it is valid.");

            // Already acquired?
            if (_state == C3SemaphoreStates.Owned) return C3SemaphoreTakeStates.Acquired;

            // Take the semaphore, wait until it frees for a specified amount of time...
            res = NativeMethods.WaitForSingleObject(_handle, timeoutMilliSeconds);

            // Handle the return codes
            switch (res)
            {
                // Only these wait results change the state. On a timeout the object stays unowned,
                // and the call can be retried.
                case NativeMethods.WAIT_OBJECT_0:
                    // Taken oke
                    _state = C3SemaphoreStates.Owned;
                    return C3SemaphoreTakeStates.Acquired;

                // The slot is still counted as taken, so the caller must release it like a normal
                // acquire.
                case NativeMethods.WAIT_ABANDONED:
                    // The semaphore was abandoned. Don't know what we can do
                    _state = C3SemaphoreStates.Owned;
                    return C3SemaphoreTakeStates.AcquiredStateUnknown;

                case NativeMethods.WAIT_TIMEOUT:
                    return C3SemaphoreTakeStates.TimeOutExceeded;

                default:
                    // Failed
                    int lastError;
                    string errorMessage;

                    lastError = NativeMethods.GetLastError();
                    errorMessage = NativeMethods.GetLastErrorDescriptionSYSTEM(lastError);

                    throw new Exception("Failed to take semaphore!\n" + errorMessage);
            }
        }

        /// <summary>
        /// Releases a semaphore
        /// </summary>
        public void Release()
        {
            // Release is a no-op when unowned, so extra calls never push the count above what this
            // instance took.
            if (_state == C3SemaphoreStates.Invalid) throw new Exception("The semaphore can only be released when it is valid.");

            // Already released?
            if (_state == C3SemaphoreStates.UnOwned) return;

            int prevCount;

            if (NativeMethods.ReleaseSemaphore(_handle, 1, out prevCount))
            {
                // Released oke
                this._state = C3SemaphoreStates.UnOwned;
                return;
            }
            else
            {
                // Failed
                int lastError;
                string errorMessage;

                lastError = NativeMethods.GetLastError();
                errorMessage = NativeMethods.GetLastErrorDescriptionSYSTEM(lastError);

                throw new Exception("Failed to release semaphore!\n" + errorMessage);
            }
        }

        /// <summary>
        /// Releases a semaphore without checkin if it has been taken by this thread
        /// </summary>
        public void ReleaseWithoutStateCheck()
        {
            // This skips the ownership check, so it can return a slot this instance never took.
            // Once the count is at its maximum, the native call fails and this throws.
            int prevCount;

            if (NativeMethods.ReleaseSemaphore(_handle, 1, out prevCount))
            {
                // Released oke
                this._state = C3SemaphoreStates.UnOwned;
                return;
            }
            else
            {
                // Failed
                int lastError;
                string errorMessage;

                lastError = NativeMethods.GetLastError();
                errorMessage = NativeMethods.GetLastErrorDescriptionSYSTEM(lastError);

                throw new Exception("Failed to release semaphore!\n" + errorMessage);
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Each step runs at most once: after the finally block the state is Invalid, and later
        /// calls return early.
        /// </summary>
        private void CloseHandle()
        {
            try
            {
                // Only try to close it if it wasn't previously closed
                if (_state == C3SemaphoreStates.Invalid) return;

                // Release the lock if it was taken so far
                if (_state == C3SemaphoreStates.Owned)
                {
                    // The held slot is given back before the handle closes, so other waiters are
                    // not kept short a resource.
                    Release();
                }
            }
            catch (Exception)
            {
                // Ignore
            }
            finally
            {
                // This runs even if Release threw, so the handle is always closed and zeroed.
                if (_handle != 0) NativeMethods.CloseHandle(_handle);
                _handle = 0;

                _state = C3SemaphoreStates.Invalid;
            }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Exceptions are swallowed because this can run during finalization, where throwing is not
        /// allowed.
        /// </summary>
        protected override void Dispose(bool canAccessFinalizable)
        {
            try
            {
                CloseHandle();
            }
            catch (Exception)
            {
                // ignore
            }
        }
        #endregion
    }
}
