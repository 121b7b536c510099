#pragma warning disable 1591

namespace RENMETIX.Common.Threading
{
	using System;

    /// <summary>
    /// <para>RENMETIX Threading implementation</para>
    /// </summary>
    public class C3Thread
	{
        /// <summary>
        /// <para>Sleeps based on the input value of <paramref name="loopIndex"/>
        /// </para>
        /// <para>If the number of processors is 1, Thread.Sleep(5) is issued. </para>
        /// <para>Else, the wait counter is incremented; if it is a multiple of the 
        /// number of processors multiplied by 50, Thread.Sleep(5) is issued, otherwise Thread.SpinWait(20).</para>
        /// </summary>
        /// <param name="loopIndex">Wait Counter.  This value is automatically incremented each time this
        /// method is called on a machine with more than one processor.</param>
		public static void LoopSleep(ref int loopIndex)
		{
			// The increment is skipped by short-circuit on single-processor machines, so loopIndex
			// only advances when there is more than one processor. With four processors, every
			// 200th call sleeps and the others spin.
			if (Environment.ProcessorCount == 1 ||
				(++loopIndex) % (Environment.ProcessorCount * 50) == 0)
				System.Threading.Thread.Sleep(5);
			else
				System.Threading.Thread.SpinWait(20);
		}

        /// <summary>
        /// <para>This method is similar to the native Sleep method.</para>
        /// <para>The only difference is if 0 or negative is specified for 
        /// <paramref name="milliseconds"/>, the current thread will stop executing
        /// for 1 millisecond. </para>
        /// </summary>
        /// <param name="milliseconds">The number of milliseconds for the thread to sleep.</param>
		public static void Sleep(int milliseconds)
		{
			// Zero or a negative value becomes 1 ms, so the call always gives up the processor and
			// never throws for negative input.
			System.Threading.Thread.Sleep((milliseconds <= 0) ? 1 : milliseconds);
		}

	}
}
#pragma warning restore 1591
