namespace RENMETIX.Common
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Resources;

	/// <summary>
    /// <para>
    /// Represents the RENMETIX exception which is an error that occurs during application execution that
    /// will cause the execution to fail.
    /// </para>
    /// <para>Specifically, a C3Exception class indicates a specific API method has failed.  In addition,
    /// it provides information about the API method failure.</para>
    /// </summary>
	public class C3Exception : System.Exception
    {
        #region "Class Initialization"

        /// <summary>
        /// Base name of the embedded resources that resmanager reads messages from.
        /// </summary>
        const string RESOURCEBASENAME = "RENMETIX.Common.Resources.Messages";
        /// <summary>
        /// One ResourceManager is shared by every instance; subclasses can override ResManager to
        /// read from a different resource set.
        /// </summary>
        internal static ResourceManager resmanager = new ResourceManager(RESOURCEBASENAME,
            Assembly.GetExecutingAssembly());

        #endregion

        #region "Properties"

        /// <summary>
        /// The codes start as "0" and the text fields as empty; the setters below turn null into an
        /// empty string, so FormattedMessage never concatenates null.
        /// </summary>
        private string returncode = "0";
        private string reasoncode = "0";
        private string informationalmessage = string.Empty;
        private string messageid = string.Empty;
        /// <summary>
        /// Message is kept in this field and returned by the override below; the base constructors
        /// get an empty string, so base.Message is not used.
        /// </summary>
        private string message = string.Empty;

		/// <summary>
        /// <para>Gets the message associated with the exception</para>
        /// </summary>
		/// <value>message associated with the exception</value>
        public override string Message { get { return message; } }

        /// <summary>
        /// <para>Gets the formatted message associated with the exception</para>
        /// </summary>
        /// <value>formatted message associated with the exception</value>
		/// <remarks>
		/// FormattedMessage is used to provide the additional information about the exception
		/// 	and its inner exception.
		/// </remarks>
		public virtual string FormattedMessage
        {
            get
            {
                string retval = message + "\n";
                retval += "Return Code = " + returncode + "\n";
                retval += "Reason Code = " + reasoncode + "\n\n";
                retval += "Informational Message = " + informationalmessage;

                string ModMessage = string.Empty;
                // The heading is added only once, before the first Data entry; with no Data
                // entries nothing is appended.
                foreach (DictionaryEntry de in Data)
                {
                    if (ModMessage.Length == 0) ModMessage = "\n\nMore Data relating to this Exception:\n\n";
                    ModMessage += de.Key + " = " + de.Value + "\n";
                }

                return retval + ModMessage;
            }
        }

        /// <summary>
        /// <para>Gets or sets the return code associated with the exception message.</para>
        /// <para>Default return code is zero.</para>
        /// </summary>
        /// <value>return code value.</value>
        public string ReturnCode { get { return returncode; } set { returncode = value != null ? value : string.Empty; } }

        /// <summary>
        /// <para>Gets or sets the reason code associated with the exception message.</para>
        /// <para>Default reason code is zero.</para>
        /// </summary>
        /// <value>reason code value.</value>
		public string ReasonCode { get { return reasoncode; } set { reasoncode = value != null ? value : string.Empty; } }

        /// <summary>
        /// <para>Gets or sets the message id associated with the exception message.</para>
        /// <para>Default message id is set to String.Empty</para>
        /// </summary>
        /// <value>message id value.</value>
		public string MessageID { get { return messageid; } set { messageid = value != null ? value : string.Empty; } }

        /// <summary>
        /// <para>Gets or sets the informational message associated with the exception message.</para>
        /// <para>Default informational message is set to String.Empty</para>
        /// </summary>
        /// <value>informational message value.</value>
		public string InformationalMessage { get { return informationalmessage; } set { informationalmessage = value != null ? value : string.Empty; } }

        /// <summary>
        /// <para>Gets the resource manager associated with the exception.</para>
        /// </summary>
        /// <value>resource rouce manager associated with the exception class.</value>
		public virtual ResourceManager ResManager { get { return resmanager; } }

        #endregion

        #region "Constructors"

        /// <summary>
        /// <para>Initializes the instance of the C3Exception class.</para>
        /// <para>This constructor initializes the Message property of the new instance to an empty string ("").</para>
        /// </summary>
        public C3Exception() { }

        /// <summary>
        /// <para>Initializes the instance of the C3Exception class with a specified error message pointed to 
        /// by the Message parameter.</para>
        /// </summary>
        /// <param name="Message">The error message that explains the reason for the exception.</param>
        public C3Exception(string Message)
        {
            // The text is stored as given, with no resource lookup.
            this.message = Message;
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a specified error message and a 
        /// reference to the inner exception that is the cause of this exception.</para>
        /// </summary>
        /// <param name="Message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null
        /// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
        public C3Exception(string Message, Exception innerException)
            : base(string.Empty, innerException)
        {
            this.message = Message;
        }

        /// <summary>
        /// <para>Initializes the instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
        public C3Exception(object ResourceMessageID)
        {
            // Each resource constructor fills unused parameters with null and lets ReadResource do
            // the lookup and formatting.
            this.message = ReadResource(ResourceMessageID, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a specified error message and a 
        /// reference to the inner exception that is the cause of this exception.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, Exception innerException)
            : base(string.Empty, innerException)
        {
            this.message = ReadResource(ResourceMessageID, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a specified error message and a 
        /// reference to the inner exception that is the cause of this exception.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, Exception innerException, string Parm1)
            : base(string.Empty, innerException)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a specified error message and a 
        /// reference to the inner exception that is the cause of this exception.</para>
        /// </summary>
		/// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
		/// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, Exception innerException, string Parm1, string Parm2)
            : base(string.Empty, innerException)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes the instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, null, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, null, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, null, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, null, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, null, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		/// <param name="Parm8">Replaces parameter 8 {7} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7, string Parm8)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, Parm8, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		/// <param name="Parm8">Replaces parameter 8 {7} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7, string Parm8, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, Parm8, null);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		/// <param name="Parm8">Replaces parameter 8 {7} in the Resource Message</param>
		/// <param name="Parm9">Replaces parameter 9 {8} in the Resource Message</param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7, string Parm8, string Parm9)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, Parm8, Parm9);
        }

        /// <summary>
        /// <para>Initializes a new instance of the C3Exception class with a resource strring identifier.</para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
		/// <param name="Parm1">Replaces parameter 1 {0} in the Resource Message</param>
		/// <param name="Parm2">Replaces parameter 2 {1} in the Resource Message</param>
		/// <param name="Parm3">Replaces parameter 3 {2} in the Resource Message</param>
		/// <param name="Parm4">Replaces parameter 4 {3} in the Resource Message</param>
		/// <param name="Parm5">Replaces parameter 5 {4} in the Resource Message</param>
		/// <param name="Parm6">Replaces parameter 6 {5} in the Resource Message</param>
		/// <param name="Parm7">Replaces parameter 7 {6} in the Resource Message</param>
		/// <param name="Parm8">Replaces parameter 8 {7} in the Resource Message</param>
		/// <param name="Parm9">Replaces parameter 9 {8} in the Resource Message</param>
		/// <param name="innerexception">The exception that is the cause of the current exception, or a null
		/// reference (Nothing in Visual Basic) if no inner exception is specified. </param>
		public C3Exception(object ResourceMessageID, string Parm1, string Parm2, string Parm3, string Parm4,
            string Parm5, string Parm6, string Parm7, string Parm8, string Parm9, Exception innerexception)
            : base(string.Empty, innerexception)
        {
            this.message = ReadResource(ResourceMessageID, Parm1, Parm2, Parm3, Parm4, Parm5, Parm6, Parm7, Parm8, Parm9);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// <para>Gets the string value of the ResourceMessageId</para>
        /// </summary>
        /// <param name="ResourceMessageID">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
        /// <returns>The string value of the passed in ResourceMessageId.</returns>
		/// <remarks>
		/// GetResourceName is used to obtain the value of the Resource Message Id that is used to identify
		/// a particlular Resource Message when calling ReadResoruce
		/// </remarks>
        public static string GetResourceName(object ResourceMessageID)
        {
            // A null ResourceMessageID throws NullReferenceException here.
            if (ResourceMessageID.GetType().IsEnum)
            {
                // Enum.Format with "D" gives the numeric value, so Msgs.ERROR_INVALID_INPUT_DATE
                // becomes "7201" rather than its name.
                Type t = (ResourceMessageID.GetType());
                // Allows users to pass enum's that have numerics as the first character
                return Enum.Format(t, ResourceMessageID, "D");
            }

            // Any value that is not an enum is used through its string form.
            return Convert.ToString(ResourceMessageID);
        }

        /// <summary>
        /// <para>Reads the Resource Message found by the <paramref name="ResourceName"/></para>
        /// <para>
        /// If the property of Message is not populated after a C3Exception constructor overload is called,
        /// then the constructor checks the application's mdf file with resource references.
        /// </para>
        /// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
        /// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
        /// </summary>
        /// <param name="ResourceName">Enumeration or string value that uniquely identifies a resource
        /// message.</param>
        /// <param name="Parm1">First parameter to replace where in the message text where the first parameter
        /// substring {0} value is present in the message.</param>
		/// <param name="Parm2">Second parameter to replace where in the message text where the second parameter
		/// substring {1} value is present in the message.</param>
		/// <param name="Parm3">Third parameter to replace where in the message text where the third parameter
		/// substring {2} value is present in the message.</param>
		/// <param name="Parm4">Fourth parameter to replace where in the message text where the fourth
		/// parameter substring {3} value is present in the message.</param>
		/// <param name="Parm5">Fifth parameter to replace where in the message text where the fifth parameter
		/// substring {4} value is present in the message.</param>
		/// <param name="Parm6">Sixth parameter to replace where in the message text where the sixth parameter
		/// substring {5} value is present in the message.</param>
		/// <param name="Parm7">Seventh parameter to replace where in the message text where the seventh parameter
		/// substring {6} value is present in the message.</param>
		/// <param name="Parm8">Eighth parameter to replace where in the message text where the eighth parameter
		/// substring {7} value is present in the message.</param>
		/// <param name="Parm9">Ninth parameter to replace where in the message text where the ninth parameter
		/// substring {8} value is present in the message.</param>
		/// <returns>message text (formatted including any parameter value replacements) associated with
		/// the resource message id represented by <paramref name="ResourceName"/></returns>
		public string ReadResource(object ResourceName, string Parm1, string Parm2, string Parm3, string Parm4, 
			string Parm5, string Parm6, string Parm7, string Parm8, string Parm9)
        {
            try
            {
                // MessageID is set before the lookup, so it is filled even when the read fails.
                this.messageid = C3Resources.GetResourceName(ResourceName);
                return C3Resources.ReadString(this.ResManager, ResourceName, Parm1, Parm2, Parm3, Parm4,
                    Parm5, Parm6, Parm7, Parm8, Parm9);
            }
            catch (Exception ex)
            {
                // Lookup and formatting errors become the message text, so constructors never
                // throw on a missing or bad resource.
                return ex.Message;
            }
        }

        /// <summary>
        /// <para>Reads the Resource Message found by the <paramref name="ResourceName"/></para>
		/// <para>
		/// If the property of Message is not populated after a C3Exception constructor overload is called,
		/// then the constructor checks the application's mdf file with resource references.
		/// </para>
		/// <para>If the resource reference does not exist, then Message will be set to "Unknown Message Id:" 
		/// plus the ResourceMessageID.</para>
		/// <para>RENMETIX.Common.Resources.Messages.mdf is always be referenced first.</para>
		/// </summary>
		/// <param name="ResourceName">Enumeration or string value that uniquely identifies a resource
		/// message.</param>
		/// <returns>message text (formatted including any parameter value replacements) associated with the
		/// resource message id represented by <paramref name="ResourceName"/></returns>
		public string ReadResource(object ResourceName)
		{
			return ReadResource(ResourceName, null, null, null, null, null, null, null, null, null);
		}

        /// <summary>
        /// <para>Append the input messages to the existing RENMETIX Exception message.</para>
        /// </summary>
        /// <param name="messagetext">Message text that appends to the existing message text.</param>
        public void AppendMessage(string messagetext)
        {
            if (messagetext == null) messagetext = string.Empty;
            // The text is added with no separator.
            this.message += messagetext;
        }

        #endregion
    }
}
