using System;
using System.Diagnostics;
using System.Reflection;
using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;

namespace RENMETIX.Common.Reflection
{
	/// <summary>
	/// Reflection helper methods.
	/// </summary>
    public class C3Reflection
    {
        /// <summary>
        /// This method gets a reference to the Assembly object that is calling into the 
        /// assemblyType object.  Such a method of identifying the callers usage is based
        /// on the .Net Reflection by causing a stack frame trace, then going up the stack
        /// through the levels until a non matching assembly is found.  
        /// </summary>
        public static Assembly GetPreviousAssembly(Type assemblyType, C3TraceSession Trace)
        {
            StackTrace oStackTrace = null;
            StackFrame oFrame = null;
            MethodBase oMethodBase = null;
            int iLevel = 1; // there are atleast two levels of AppDomain or the C3Trace will crash!
            bool bSearch = false;

            try
            {
                // Get the assemblyType that is calling the Initialize method (first time through)
                if (Trace == null)
                {
                    Trace = C3Trace.Trace;
                }
                Assembly oAssembly = Assembly.GetExecutingAssembly();
                oStackTrace = new StackTrace();
                // Go through call levels to find a change in the assemblies
                while (iLevel <= 100)
                {
                    // Set the assemblyType type id for this level
                    Trace.LogObject(Level.Debug, "StackFrame level " + iLevel + " Assembly reference object", oAssembly);
                    // if assembres are not equal to the current callers assembly or this assembly then this is the user's assembly call into here
                    if (!oAssembly.Equals(typeof(C3Reflection).Assembly) && !oAssembly.Equals(assemblyType.Assembly))
                    {
                        // Assemblyis different! So use it from now on to tell the assembly that opened the trace.
                        if (bSearch)
                        {
                            break;
                        }
                    }

                    // if we found the first level in another assembly then start checking for it in the the rest of 
                    // the call stack levels.
                    if (oAssembly.Equals(assemblyType.Assembly))
                    {
                        bSearch = true;
                    }
                    // update the assemblyType data from the stackframe?
                    oFrame = oStackTrace.GetFrame(iLevel);
                    oMethodBase = oFrame.GetMethod();
                    oAssembly = oMethodBase.DeclaringType.Assembly;
                    // Go to next level till max levels is achieved.
                    iLevel++;
                }
                Trace.LogObject(Level.Debug, "Returned Previous Assembly reference object", oAssembly);
                return oAssembly;
            }
            catch (Exception)
            {
                return Assembly.GetCallingAssembly();
            }
            finally
            {
                oStackTrace = null;
            }
        }

        /// <summary>
        /// This method gets the assembly title as a string.  The title is acquired from one of two places.  
        /// First place is through the AssemblyTitle attribute assigned in the AssemblyInfo.cs file in the visual studio
        /// project.  Second place is the assembye name value entry.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns>a String Value</returns>
        public static string GetAssemblyTitle(Assembly assembly)
        {
            // Instance variables
            string sName = string.Empty;
            try
            {
                if (assembly == null)
                {
                    assembly = Assembly.GetCallingAssembly();
                }
                // This value is from the AssemblyInfo.cs file, first place to look for the actual environment service rname.
                object[] attribs = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
                if (attribs != null && attribs.Length > 0)
                {
                    sName = ((AssemblyTitleAttribute)attribs[0]).Title;
                }
                // This value is the real assembly title, second place to look
                if (sName.Length == 0)
                {
                    sName = assembly.GetName().Name;
                }
                return sName;
            }
            catch (Exception)
            {
                return Assembly.GetCallingAssembly().GetName().Name;
            }
        }
    }
}
