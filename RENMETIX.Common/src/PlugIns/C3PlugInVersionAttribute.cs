using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// This class is a standard attribute that can be set on a PlugIn class to
	/// identify the plugin version.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class C3PlugInVersionAttribute : Attribute
    {
        #region Declarations

        /// <summary>
        /// Each class carries at most one version, as AllowMultiple is false.
        /// </summary>
        private string _version;

        #endregion

        #region Properties

        public string Version
        {
            get
            {
                return _version;
            }
        }

        #endregion

		#region Constructors

        /// <summary>
        /// The string is stored unchanged, so null or any format is accepted.
        /// </summary>
        public C3PlugInVersionAttribute(string Version)
		{
            _version = Version;
		}

        #endregion
    }
}
