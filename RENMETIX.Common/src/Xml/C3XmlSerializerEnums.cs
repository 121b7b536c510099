namespace RENMETIX.Common.Xml
{
    /// <summary>
    /// Serialization enum for RENMETIX XML output
    /// </summary>
    public enum SerializedFormat
    {
        Binary = 0,
        Document,
        TextString
    }

    public enum C3XmlSerializerProcessType
    {
        /// <summary>
        /// Text is zero, so an unassigned value defaults to Text.
        /// </summary>
        Text = 0,
        FilePath
    }
}
