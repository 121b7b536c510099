using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RENMETIX.Common
{
	/// <summary>
	/// C# language may not present friendliness when binding enumerators into
	/// controls in graphical forms.  This class provides support helper methods
	/// to access enumerated values based on dot net reflection and translate
	/// various attributes, properties, and names for use by the programmer elsewhere.
	/// </summary>
    public class C3Enum
    {
        #region Declarations

        private static Regex _regex;

        #endregion

        #region Construction

        /// <summary>
        /// This method is the class constructor.
        /// </summary>
        static C3Enum()
        {
            _regex = new Regex("(?<Word>[[A-Z]+|[0-9]][^A-Z]+|[0-9]+)", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
        }

        #endregion

        /// <summary>
        /// This method binds a control to a data source.  The enumeration specified is binded into the list
        /// control.  The C# enumerator name is displayed in the control as the friendly name and the value of the enumerator is
        /// assigned as the value of the control item text.
        /// </summary>
        /// <param name="oListControl">this is the listcontrol</param>
        /// <param name="enumType">this is the enumerator type, indicated by the typeof(<E>) where E is the enumerator</param>
        public static void DataBind(ListControl oListControl, Type enumType)
        {
            C3EnumObjectCollection oDataSource = C3Enum.GetFriendlyNameDataSource(enumType);

            oListControl.DataSource = null;
            oListControl.DisplayMember = "Text";
            oListControl.ValueMember = "Value";
            oListControl.DataSource = oDataSource;
        }

        /// <summary>
        /// This method gets an enumerator by its value.  Returned is a C3EnumObjectCollection containing C3EnumObject
        /// values representing the datasource for this enumeration.
        /// </summary>
        /// <param name="enumType">this is the enumerator type, indicated by the typeof(<E>) where E is the enumerator</param>
        /// <returns>a C3EnumObjectCollection containing C3EnumObject values</returns>
        public static C3EnumObjectCollection GetDataSource(Type enumType)
        {
            C3EnumObjectCollection oDataSource = new C3EnumObjectCollection();

            foreach (FieldInfo oFieldInfo in enumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                string sName = oFieldInfo.Name;
                oDataSource.Add(new C3EnumObject(sName, oFieldInfo.GetRawConstantValue()));
            }
            return oDataSource;
        }

        /// <summary>
        /// This method gets an enumerator by its value with friendly names.  
        /// Returned is an C3EnumObjectCollection containing C3EnumObject
        /// values representing the datasource for this enumeration with friendly names.  A friendly name is defined as the enumerator
        /// name split when the case of the name changes.  For example, "MyFriendlyName" is changed to "My Friendly Name".
        /// </summary>
        /// <param name="enumType">this is the enumerator type, indicated by the typeof(<E>) where E is the enumerator</param>
        /// <returns>a C3EnumObjectCollection containing C3EnumObject values</returns>
        public static C3EnumObjectCollection GetFriendlyNameDataSource(Type enumType)
        {
            C3EnumObjectCollection oDataSource = new C3EnumObjectCollection();

            foreach (FieldInfo oFieldInfo in enumType.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                string sName = GetFriendlyName(oFieldInfo.Name);
                oDataSource.Add(new C3EnumObject(sName, oFieldInfo.GetRawConstantValue()));
            }
            return oDataSource;
        }

        /// <summary>
        /// This method gets the enumerator name formated in friendly format.  A friendly name is defined as the enumerator
        /// name split when the case of the name changes.  For example, "MyFriendlyName" is changed to "My Friendly Name".
        /// </summary>
        /// <param name="value">this is the string value to make friendlier</param>
        /// <returns>a friendlier string value</returns>
        public static string GetFriendlyName(string value)
        {
            string work = _regex.Replace(value, new MatchEvaluator(FormatWord));
            return work.Trim();
        }

        /// <summary>
        /// This method gets the enumerator name formated in friendly format.  A friendly name is defined as the enumerator
        /// name split when the case of the name changes.  For example, "MyFriendlyName" is changed to "My_Friendly_Name" if
        /// the seperator was set to "_".
        /// </summary>
        /// <param name="value">this is the string value to make friendlier</param>
        /// <param name="seperator">this is the seperator string value to separate case sensitive words</param>
        /// <returns>a friendlier string value</returns>
        public static string GetFriendlyName(string value, string seperator)
        {
            string work = _regex.Replace(value, new MatchEvaluator(FormatWord));
            work = work.Trim();
            work = work.Replace(" ", seperator);
            return work;
        }

        /// <summary>
        /// This method gets an enumerator friendly name from its value.  A friendly name is defined as the enumerator
        /// name split when the case of the name changes.  For example, "MyFriendlyName" is changed to "My Friendly Name".
        /// </summary>
        /// <param name="enumType">this is the enumerator type, indicated by the typeof(<E>) where E is the enumerator</param>
        /// <param name="nValue">this is the constant value of the enumerator to be obtained</param>
        /// <returns>the friendly name of the enumerator value</returns>
        public static string GetFriendlyName(Type enumType, object nValue)
        {
            // A value that names no single member, such as combined flags, takes its formatted text.
            string sValue = Enum.GetName(enumType, nValue) ?? Enum.Format(enumType, nValue, "G");
            string work = _regex.Replace(sValue, new MatchEvaluator(FormatWord));
            return work.Trim();
        }

        /// <summary>
        /// This method gets an enumerator by its value with friendly names, then 
        /// searches through a C3EnumObjectCollection of values to find a name match.  A friendly name is defined as the enumerator
        /// name split when the case of the name changes.  For example, "MyFriendlyName" is changed to "My Friendly Name".
        /// </summary>
        /// <param name="enumType">this is the enumerator type, indicated by the typeof(<E>) where E is the enumerator</param>
        /// <param name="name">this is the friendly name to search for</param>
        /// <param name="defaultValue">this is the value returned when no name matches</param>
        /// <returns>the matching enumerator value, or the default value</returns>
        public static object GetValueByFriendlyName(Type enumType, string name, object defaultValue)
        {
            object rValue = defaultValue;
            C3EnumObjectCollection oDataSource = C3Enum.GetFriendlyNameDataSource(enumType);

            foreach (C3EnumObject oDS in oDataSource)
            {
                if (String.Compare(oDS.Text, name) == 0)
                {
                    rValue = oDS.Value;
                    break;
                }
            }
            return rValue;
        }

        private static string FormatWord(Match m)
        {
            if (m.Groups["Word"].Success)
            {
                string val = m.Groups["Word"].Value;
                return (" " + val);
            }
            else
            {
                return m.Value;
            }
        }

        /// <summary>
        /// This method attempts to find the index of an enumerator value in a Value tracking list control.  
        /// </summary>
        /// <param name="Value">this is the constant value of the enumerator to be found</param>
        /// <returns>the index of the item, or -1 if it is not found</returns>   
        public static int GetIndexByValue(ListControl oListControl, Object Value)
        {
            IList itemList = (IList)oListControl.DataSource;

            for (int i = 0; i < itemList.Count; i++)
            {
                C3EnumObject item = (C3EnumObject)itemList[i];
                if (Equals(item.Value, Value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// This method attempts to parse a string value with an enumerator value and return either
        /// the enumerator equivalent, or the supplied default value if a match can not be found.  
        /// </summary>
        /// <param name="Value">this is the constant value of the enumerator to be obtained</param>
        /// <returns>the parsed enumerator value, the parsed default value, or null if parsing fails</returns>   
        public static Object ParseSafely(Type enumType, string Value, string ValueDefault, bool ignoreCase)
        {
            Object rValue = null;

            try
            {
                string[] EnumNames = Enum.GetNames(enumType);
                foreach (string test in EnumNames)
                {
                    if (String.Compare(test, Value, ignoreCase) == 0)
                    {
                        rValue = Enum.Parse(enumType, test, ignoreCase);
                        return rValue;
                    }
                }
                rValue = Enum.Parse(enumType, ValueDefault, ignoreCase);
            }
            catch (Exception)
            {
                rValue = null;
            }
            return rValue;
        }
    }
}
