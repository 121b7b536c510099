namespace RENMETIX.Common.InteropServices
{
	/// <summary>
	/// The contents of a mainframe binary field.
	/// <b>BE CAREFUL</b> the data may contain embedded '\0' characters.
	/// </summary>
	internal struct MvsDataBinary
	{

		private byte[] _value;

		public int SizeInBytes
		{
			get
			{
				// Zero when no array has been set.
				if (_value == null)
					return 0 ;
				else
					return _value.Length ;
			}
		}

		public byte[] Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Keeps the caller's array itself, not a copy.
				_value = value ;
			}
		}

	} // end of internal struct MvsDataBinary
}
