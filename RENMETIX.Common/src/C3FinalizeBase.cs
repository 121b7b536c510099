namespace RENMETIX.Common
{
	using System;

	/// <summary>
	/// Base of disposable classes with unmanaged state: Dispose and the finalizer both call
	/// Dispose(bool), with true only from Dispose.
	/// </summary>
	public abstract class C3FinalizeBase : IDisposable
	{
		~C3FinalizeBase()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool canAccessFinalizable)
		{
		}
	}
}
