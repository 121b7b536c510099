using System;
using System.Collections;
using System.IO;
using System.Reflection;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Finds plug-in types in the assemblies of a folder.
	/// </summary>
	public sealed class C3PlugInManager
	{
		/// <summary>
		/// How a type is matched: InterFace takes the concrete public types that implement the
		/// given interface.
		/// </summary>
		public enum C3PluginCriteria
		{
			InterFace
		}

		private C3PlugInManager() {}

		/// <summary>
		/// Loads each assembly in PlugInPath whose file name matches FileSearchPattern and returns
		/// the types that meet the criterion. Files that are not loadable assemblies are skipped
		/// and traced.
		/// </summary>
		public static Type[] LoadPlugInTypes(C3PluginCriteria Criteria, Type CriteriaType, string PlugInPath, string FileSearchPattern, C3TraceSession Trace)
		{
			ArrayList types = new ArrayList();

			try
			{
				Trace.EnterMethod();
				foreach (string file in Directory.GetFiles(PlugInPath, FileSearchPattern))
				{
					Type[] assemblytypes;
					try
					{
						assemblytypes = Assembly.LoadFrom(file).GetTypes();
					}
					catch (Exception e)
					{
						Trace.LogException("Skipped " + file, e);
						continue;
					}
					foreach (Type type in assemblytypes)
					{
						if (type.IsPublic && type.IsClass && !type.IsAbstract && CriteriaType.IsAssignableFrom(type))
							types.Add(type);
					}
				}
				return (Type[])types.ToArray(typeof(Type));
			}
			finally
			{
				Trace.LeaveMethod();
			}
		}
	}
}
