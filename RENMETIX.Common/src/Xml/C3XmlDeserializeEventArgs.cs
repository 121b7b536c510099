using System;

namespace RENMETIX.Common.Xml
{
    /// <summary>
    /// Passes the serializer's direction and the text it works on to event handlers.
    /// </summary>
    public class C3XmlDeserializeEventArgs: EventArgs
    {
        // Data for notification
        private string _data = string.Empty;
        private C3XmlSerializerProcessType _processingtype;

        /// <summary>
        /// Processing type
        /// </summary>
        public C3XmlSerializerProcessType ProcessingType
        {
            get { return _processingtype; }
        }

        /// <summary>
        /// Data that is used serialize / deserialize to or from
        /// </summary>
        public string Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Creates new event arguments object
        /// </summary>
        /// <param name="processingType">Whether the serializer is serializing or deserializing</param>
        /// <param name="data">Initial data for processing</param>
        public C3XmlDeserializeEventArgs(C3XmlSerializerProcessType processingType, string data)
        {
            // Null is replaced with an empty string. Data is therefore never null, and handlers
            // can use it without a check.
            if (data == null) data = string.Empty;

            this._processingtype = processingType;
            this._data = data;
        }
    }
}
