using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace RENMETIX.Common.Xml
{
	#region C3XmlSerializer<T>

	/// <summary>
	/// Serializes and deserializes objects into and from XML documents. The
	/// enables you to customize the serialization process by specifying the
	/// type, namespace, the default value, and the name of an XML element
	/// or attribute.
	/// </summary>
    public static class C3XmlSerializer<T> where T : class
    {
        #region Public API

        /// <summary>
        /// Creates a new instance of the object from a file path.
        /// </summary>
        public static T Load(string path)
        {
            return LoadFromDocumentFormat(null, path);
        }

        /// <summary>
        /// Creates a new instance of the object from a file path.
        /// </summary>
        public static T Load(string path, SerializedFormat serializedFormat)
        {
            T instance = default(T);
            switch (serializedFormat)
            {
                case SerializedFormat.Binary:
                    instance = LoadFromBinaryFormat(path);
                    break;
                case SerializedFormat.TextString:
                    instance = LoadFromTextStringFormat(null, path);
                    break;
                case SerializedFormat.Document:
                default:
                    instance = LoadFromDocumentFormat(null, path);
                    break;
            }
            return instance;
        }

        /// <summary>
        /// Creates a new instance of the object from a file path.
        /// </summary>
        public static T Load(string path, Type[] extraTypes)
        {
            return LoadFromDocumentFormat(extraTypes, path);
        }

        /// <summary>
        /// Saves a new instance of the object to a file path.
        /// </summary>
        public static void Save(T serializableObject, string path)
        {
            SaveToDocumentFormat(serializableObject, null, path);
        }

        /// <summary>
        /// Saves a new instance of the object to a file path.
        /// </summary>
        public static void Save(T serializableObject, string path, SerializedFormat serializedFormat)
        {
            switch (serializedFormat)
            {
                case SerializedFormat.TextString:
                    throw new NotSupportedException("Use ToXml method for TextString format!");
                case SerializedFormat.Binary:
                    SaveToBinaryFormat(serializableObject, path);
                    break;
                case SerializedFormat.Document:
                default:
                    SaveToDocumentFormat(serializableObject, null, path);
                    break;
            }
        }

        /// <summary>
        /// Saves a new instance of the object to a file path.
        /// </summary>
        public static void Save(T serializableObject, string path, Type[] extraTypes)
        {
            SaveToDocumentFormat(serializableObject, extraTypes, path);
        }

        /// <summary>
        /// Serializes current instance of the object to a XML document using default XmlWriter settings.
        /// </summary>
        public static string ToXml(T serializableObject, XmlWriterSettings settings)
        {
            return SaveToTextStringFormat(serializableObject, null, settings);
        }

        /// <summary>
        /// Serializes current instance of the object to a XML document using default XmlWriter settings.
        /// </summary>
        public static string ToXml(T serializableObject)
        {
            return ToXml(serializableObject, null);
        }
        #endregion

        #region Helper API

        // Load or Save
        static FileStream CreateFileStream(string path)
        {
            return new FileStream(path, FileMode.OpenOrCreate);
        }
        // Load
        private static T LoadFromBinaryFormat(string path)
        {
            T result = default(T);
            using (FileStream fs = CreateFileStream(path))
            {
                BinaryFormatter bf = new BinaryFormatter();
                result = bf.Deserialize(fs) as T;
                // Send event telling object it is complete (Option for LoadFromDocumentFormat, LoadFromTextStringFormat, LoadFromBinaryFormat)
                if (result is IC3XmlSerializer)
                {
                    C3XmlDeserializeEventArgs e = new C3XmlDeserializeEventArgs(C3XmlSerializerProcessType.FilePath, path);
                    ((IC3XmlSerializer)result).AfterDeserialization(e);
                }
            }
            return result;
        }

        // Load or Save
        private static TextReader CreateTextReader(string path)
        {
            return new StreamReader(path);
        }

        // Load or Save
        private static TextWriter CreateTextWriter(string path)
        {
            return new StreamWriter(path);
        }

        // Load
        private static StringReader CreateStringReader(string value)
        {
            return new StringReader(value);
        }

        // Save
        private static StringWriter CreateStringWriter()
        {
            return new StringWriter();
        }

        // Load
        private static XmlReaderSettings CreateXmlReaderSettings()
        {
            XmlReaderSettings result = new XmlReaderSettings();
            result.DtdProcessing = DtdProcessing.Prohibit;
            result.XmlResolver = null;
            return result;
        }

        // Load or Save
        private static XmlSerializer CreateXmlSerializer(Type[] extraTypes)
        {
            Type type = typeof(T);
            XmlSerializer result = null;
            if (extraTypes != null)
            {
                result = new XmlSerializer(type, extraTypes);
            }
            else
            {
                result = new XmlSerializer(type);
            }
            // Setup deserialization callback events
            result.UnknownAttribute += new XmlAttributeEventHandler(xmlSerializer_UnknownAttribute);
            result.UnknownElement += new XmlElementEventHandler(xmlSerializer_UnknownElement);
            result.UnknownNode += new XmlNodeEventHandler(xmlSerializer_UnknownNode);
            result.UnreferencedObject += new UnreferencedObjectEventHandler(xmlSerializer_UnreferencedObject);
            return result;
        }
        #endregion

        #region Static Helper API

        // Load
        static void xmlSerializer_UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
        {
            if (e.UnreferencedObject is IC3XmlSerializer)
            {
                ((IC3XmlSerializer)(e.UnreferencedObject)).OnDeserializeUnreferencedObject(e);
            }
        }

        // Load
        static void xmlSerializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            if (e.ObjectBeingDeserialized is IC3XmlSerializer)
            {
                ((IC3XmlSerializer)(e.ObjectBeingDeserialized)).OnDeserializeUnknownElement(e);
            }
        }

        // Load
        static void xmlSerializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            if (e.ObjectBeingDeserialized is IC3XmlSerializer)
            {
                ((IC3XmlSerializer)(e.ObjectBeingDeserialized)).OnDeserializeUnknownAttribute(e);
            }
        }

        // Load
        static void xmlSerializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            if (e.ObjectBeingDeserialized is IC3XmlSerializer)
            {
                ((IC3XmlSerializer)(e.ObjectBeingDeserialized)).OnDeserializeUnknownNode(e);
            }
        }

        // Save
        private static string SaveToTextStringFormat(T serializableObject, Type[] extraTypes, XmlWriterSettings writerSettings)
        {
            XmlWriter writer = null;
            MemoryStream ms = null;
            StreamReader sr = null;
            try
            {
                // Check if null
                if (writerSettings == null)
                {
                    // Use default value that is the most compact
                    writerSettings = new XmlWriterSettings();
                    writerSettings.Indent = false;
                    writerSettings.IndentChars = " ";
                    writerSettings.OmitXmlDeclaration = true;
                    writerSettings.CheckCharacters = false;
                }
                ms = new MemoryStream();
                // Setup the writer
                writer = XmlWriter.Create(ms, writerSettings);
                // Setup xmlSerializer namespaces
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                // Setup xmlSerializer
                XmlSerializer xmlSerializer = CreateXmlSerializer(extraTypes);
                // Before serialize event
                if (serializableObject is IC3XmlSerializer)
                {
                    ((IC3XmlSerializer)serializableObject).BeforeSerialization();
                }
                // Serialize to the writer
                xmlSerializer.Serialize(writer, serializableObject, ns);
                // Get the string from the memory stream via stream reader
                ms.Flush();
                ms.Position = 0; // Start at beginning!
                sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
                if (ms != null)
                {
                    ms.Dispose();
                }
            }
        }

        // Load
        private static T LoadFromDocumentFormat(Type[] extraTypes, string path)
        {
            T result = default(T);
            using (TextReader stream = CreateTextReader(path))
            using (XmlReader reader = XmlReader.Create(stream, CreateXmlReaderSettings()))
            {
                XmlSerializer xmlSerializer = CreateXmlSerializer(extraTypes);
                result = xmlSerializer.Deserialize(reader) as T;
                // Send event telling object it is complete (Option for LoadFromDocumentFormat, LoadFromTextStringFormat, LoadFromBinaryFormat)
                if (result is IC3XmlSerializer)
                {
                    C3XmlDeserializeEventArgs e = new C3XmlDeserializeEventArgs(C3XmlSerializerProcessType.FilePath, path);
                    ((IC3XmlSerializer)result).AfterDeserialization(e);
                }
            }
            return result;
        }

        // Load
        private static T LoadFromTextStringFormat(Type[] extraTypes, string value)
        {
            T result = default(T);
            using (StringReader stream = CreateStringReader(value))
            using (XmlReader reader = XmlReader.Create(stream, CreateXmlReaderSettings()))
            {
                XmlSerializer xmlSerializer = CreateXmlSerializer(extraTypes);
                result = xmlSerializer.Deserialize(reader) as T;
                // Send event telling object it is complete (Option for LoadFromDocumentFormat, LoadFromTextStringFormat, LoadFromBinaryFormat)
                if (result is IC3XmlSerializer)
                {
                    C3XmlDeserializeEventArgs e = new C3XmlDeserializeEventArgs(C3XmlSerializerProcessType.Text, value);
                    ((IC3XmlSerializer)result).AfterDeserialization(e);
                }
            }
            return result;
        }

        // Save
        private static void SaveToDocumentFormat(T serializableObject, Type[] extraTypes, string path)
        {
            using (TextWriter stream = CreateTextWriter(path))
            {
                // Setup xmlSerializer namespaces
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                XmlSerializer xmlSerializer = CreateXmlSerializer(extraTypes);
                // Before serialize event
                if (serializableObject is IC3XmlSerializer)
                {
                    ((IC3XmlSerializer)serializableObject).BeforeSerialization();
                }
                // Serialize
                xmlSerializer.Serialize(stream, serializableObject, ns);
            }
        }

        // Save
        private static void SaveToBinaryFormat(T serializableObject, string path)
        {
            using (FileStream fs = CreateFileStream(path))
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Before serialize event
                if (serializableObject is IC3XmlSerializer)
                {
                    ((IC3XmlSerializer)serializableObject).BeforeSerialization();
                }
                bf.Serialize(fs, serializableObject);
                // The stream opens an existing file without truncating it; cut what a longer old
                // content leaves behind.
                fs.SetLength(fs.Position);
            }
        }
        #endregion
    }
	#endregion
}
