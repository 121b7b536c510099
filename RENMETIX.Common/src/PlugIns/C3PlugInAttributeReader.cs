/*
 * Reads plug-in metadata attributes declared on one Type, given at construction, and the image
 * attribute from an Assembly through a static helper. Each instance getter asks reflection for one
 * attribute kind on the stored type. It returns the first match for single-valued kinds and the
 * whole array for developer and product-family kinds. Any exception is written to Trace and turned
 * into null. Callers therefore cannot tell a missing attribute from a failed lookup. The only
 * state is the stored type, so getters may be called in any order and any number of times.
 */
#region References

using RENMETIX.Common.PlugIns;

using System;
using System.Diagnostics;
using System.Reflection;

#endregion

namespace RENMETIX.Common.PlugIns
{
	internal class C3PlugInAttributeReader
	{
        #region Class Data Members

        /// <summary>
        /// Set once by the constructor and read by every instance getter; the static assembly
        /// helper does not use it.
        /// </summary>
        private Type _type;

	    #endregion

        #region Construction

        /// <summary>
        /// No null check here: with a null type each getter throws inside its try, then traces the
        /// exception and returns null.
        /// </summary>
        public C3PlugInAttributeReader(Type type)
		{
	        _type = type;
		}
        #endregion

        #region Methods

        public C3PlugInImageAttribute GetPlugInImageAttribute ()
        {
			try
			{
				// Passing false ignores attributes on base classes, so a plug-in type that only
				// inherits this attribute from a base yields null.
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInImageAttribute),false);

				// Only atts[0] is used; any further attributes of the same kind on the type are
				// ignored.
				if (atts.Length > 0)
				{
					return ((C3PlugInImageAttribute)(atts[0]));
				}
				
				// No attribute present gives null, the same result as the failure path below.
				return null;
			}
			catch(Exception ex)
			{
				// Trace.WriteLine(object) writes the exception's ToString text to the configured
				// trace listeners.
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInTitleAttribute GetPlugInTitleAttribute ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInTitleAttribute),false);

				if (atts.Length > 0)
				{
					return ((C3PlugInTitleAttribute)(atts[0]));
				}
				
				return null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

        public C3PlugInTitleUIAttribute GetPlugInTitleUIAttribute()
        {
            try
            {
                object[] atts = _type.GetCustomAttributes(typeof(C3PlugInTitleUIAttribute), false);

                if (atts.Length > 0)
                {
                    return ((C3PlugInTitleUIAttribute)(atts[0]));
                }

                return null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return null;
            }
        }

        public C3PlugInSortIndexAttribute GetPlugInSortIndexAttribute()
        {
            try
            {
                object[] atts = _type.GetCustomAttributes(typeof(C3PlugInSortIndexAttribute), false);

                if (atts.Length > 0)
                {
                    return ((C3PlugInSortIndexAttribute)(atts[0]));
                }

                return null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return null;
            }
        }

        public C3PlugInDescriptionAttribute GetPlugInDescriptionAttribute ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInDescriptionAttribute),false);

				if (atts.Length > 0)
				{
					return ((C3PlugInDescriptionAttribute)(atts[0]));
				}
				
				return null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInCompanyAttribute GetPlugInCompanyAttribute ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInCompanyAttribute),false);

				if (atts.Length > 0)
				{
					return ((C3PlugInCompanyAttribute)(atts[0]));
				}
				
				return null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInAllowMultipleInstancesAttribute GetPlugInAllowMultipleInstancesAttribute ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInAllowMultipleInstancesAttribute),false);

				if (atts.Length > 0)
				{
					return ((C3PlugInAllowMultipleInstancesAttribute)(atts[0]));
				}
				
				return null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInVersionAttribute GetPlugInVersionAttribute ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInVersionAttribute),false);

				if (atts.Length > 0)
				{
					return ((C3PlugInVersionAttribute)(atts[0]));
				}
				
				return null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInDeveloperAttribute[] GetPlugInDeveloperAttributes ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInDeveloperAttribute),false);
			
				// Unlike the single-valued getters, no matching attributes gives an empty array
				// rather than null. If the array cast throws, the catch returns null.
				return ((C3PlugInDeveloperAttribute[])(atts));
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

		public C3PlugInProductFamilyMemberAttribute[] GetPlugInProductFamilyMemberAttributes ()
		{
			try
			{
				object[] atts = _type.GetCustomAttributes(typeof(C3PlugInProductFamilyMemberAttribute),false);
			
				// Same contract as the developer getter: an empty array when none are declared,
				// and null only after a traced exception.
				return ((C3PlugInProductFamilyMemberAttribute[])(atts));
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
				return null;
			}
		}

	    /// <summary>
	    /// Static and independent of _type. It reads the image attribute from the assembly itself,
	    /// and a null assembly ends in the catch and returns null.
	    /// </summary>
	    public static C3PlugInImageAttribute GetAssemblyImageAttribute(Assembly oAssembly)
	    {
            try
            {
                object[] atts = oAssembly.GetCustomAttributes(typeof(C3PlugInImageAttribute), false);

                if (atts.Length > 0)
                {
                    return ((C3PlugInImageAttribute)(atts[0]));
                }

                return null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return null;
            }
	    }
	    #endregion
    }
}
