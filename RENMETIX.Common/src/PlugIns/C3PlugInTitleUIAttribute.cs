using System;

namespace RENMETIX.Common.PlugIns
{
    //Used for PlugIns to establish use of their OWN User Interface.

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class C3PlugInTitleUIAttribute : Attribute
    {
        private string _title;
        public string Title { get { return _title; } }

        /// <summary>
        /// The title is fixed here, one per plug-in class, as AllowMultiple is false.
        /// </summary>
        public C3PlugInTitleUIAttribute(string Title)
        {
            _title = Title;
        }
    }
}
