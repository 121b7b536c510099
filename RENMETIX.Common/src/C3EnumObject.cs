namespace RENMETIX.Common
{
	/// <summary>
	/// <para>Provides a reference for PropertyGrid enumerations where the text 
	/// that is displayed for the enumeration becomes available.</para>
	/// </summary>
	/// <remarks>This class can be used where a dropdown is presented to the user and the
	/// return value of the enumeration must be stored in the DB with one value but
	/// the user sees displayed a different value.
	/// </remarks>
	public sealed class C3EnumObject
	{
		/// <summary>
		/// Value is the item stored, while Text is what a dropdown or PropertyGrid shows.
		/// </summary>
		private object _value;
		private string _text = string.Empty;
		
	    /// <summary>
	    /// <para>Constructor for the C3EnumObject class</para>
	    /// </summary>
	    /// <param name="text">Text associated with the Value</param>
	    /// <param name="value">Value associated with the Text</param>
		public C3EnumObject(string text, object value)
		{
			_text = text;
			_value = value;
		}
		/// <summary>
		/// <para>Gets the object value.</para>
		/// </summary>
		public object Value{get {return _value;}}

		/// <summary>
		/// <para>Gets the string text</para>
		/// </summary>
		public string Text{get {return _text;}}

		/// <summary>
		/// <para>Overridden ToString() Function</para>
		/// </summary>
		/// <returns>Returns the Text string</returns>
		public override string ToString()
		{
			// An empty text falls back to the type name from object.ToString.
			if (_text != string.Empty)
				return _text;
			else
				return base.ToString();
		}
	}
}
