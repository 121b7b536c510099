using System.Xml;
using System.Xml.Serialization;

namespace RENMETIX.Common.Xml
{
    /// <summary>
    /// Interface for classes implementing IC3XmlSerializer
    /// </summary>
    public interface IC3XmlSerializer
    {
        /// <summary>
        /// Performs cleanup after deserialization of an XML-serialized .NET object
        /// </summary>
        void AfterDeserialization(C3XmlDeserializeEventArgs e);

        /// <summary>
        /// Performs extra tasks before an object is XML-serialized.
        /// </summary>
        void BeforeSerialization();

        /// <summary>
        /// Handles XML attribute not declared for deserialized object
        /// </summary>
        /// <param name="e"></param>
        void OnDeserializeUnknownAttribute(XmlAttributeEventArgs e);

        /// <summary>
        /// Handles XML element not declared for deserialized object
        /// </summary>
        /// <param name="e"></param>
        void OnDeserializeUnknownElement(XmlElementEventArgs e);

        /// <summary>
        /// Handles XML node not declared for deserialized object
        /// </summary>
        /// <param name="e"></param>
        void OnDeserializeUnknownNode(XmlNodeEventArgs e);

        /// <summary>
        /// Handles XML node with no object reference declared for deserialized object
        /// </summary>
        /// <param name="e"></param>
        void OnDeserializeUnreferencedObject(UnreferencedObjectEventArgs e);
    }
}
