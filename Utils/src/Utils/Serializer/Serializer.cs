/*
 * Converts objects to and from XML held in one shared XmlDocument, in which every element is
 * created and whose content each load or save replaces. Types resolve through two registries, by
 * element name and by Type, seeded with fixed names for basic values and grown by assembly scans
 * and on-demand registration. Basic values are written as a text node, classes field by field, and
 * custom types through ICustomSerialization, whose Load and Save call back into LoadElement and
 * SaveElement. Saves may be gzip-compressed, and loads must be told whether the data is.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Serilog;
using Utils.Core;

namespace Utils.Serializer;

public class Serializer : ISerializer
{
    /// <summary>
    /// Types in this namespace are registered first by the assembly scan, so their short names win
    /// over same-named types elsewhere.
    /// </summary>
    private readonly string DefaultNamespace;
    /// <summary>
    /// Both indexes keep the first descriptor registered for a key and ignore later ones.
    /// </summary>
    private readonly Dictionary<string, ClassDescriptor> ClassesByName = new();
    private readonly Dictionary<Type, ClassDescriptor> ClassesByType = new();
    protected readonly XmlDocument Document = new();
    /// <summary>
    /// When set, classes are written with "type" and "generic" attributes, so a field can load back
    /// as a subclass of its declared type.
    /// </summary>
    private bool IsTypeSpecific;
    public Serializer()
    {
        // Basic types get fixed element names; for example, a float is written as an element named
        // "Single". Any GenericCollection<T> resolves to the name "Collection".
        Register(new ClassDescriptor("String", typeof(string), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Integer", typeof(int), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Single", typeof(float), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Double", typeof(double), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Boolean", typeof(bool), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Type", typeof(Type), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Color", typeof(Color), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("DateTime", typeof(DateTime), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("PointF", typeof(PointF), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("SizeF", typeof(SizeF), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("RectangleF", typeof(RectangleF), ClassDescriptor.ClassTypeEnum.BASIC));
        Register(new ClassDescriptor("Collection", typeof(GenericCollection<>)));
        Register(new ClassDescriptor("CustomOption", typeof(CustomOption<>)));
    }
    public Serializer(Type type) : this()
    {
        // The parameterless constructor leaves this null and scans no assembly.
        DefaultNamespace = type.Namespace;
        Register(Assembly.GetAssembly(type));
    }
    /// <summary>
    ///     Clone an object
    /// </summary>
    public T Clone<T>(T item)
    {
        // Makes a deep copy by a round trip through XML, so only what the descriptors write
        // survives.
        return (T)LoadElement(SaveElement(item));
    }
    public void DumpClasses(string title)
    {
        foreach (var Key in ClassesByName.Keys)
        {
            ClassDescriptor ClassDescriptor = ClassesByName[Key];
        }
    }
    public ClassDescriptor GetClassDescriptor(string name)
    {
        return ClassesByName.ContainsKey(name) ? ClassesByName[name] : null;
    }
    public ClassDescriptor GetClassDescriptor(Type type)
    {
        if (type == null)
            return null;
        if (ClassesByType.ContainsKey(type))
            return ClassesByType[type];
        // Constructed generic types share the descriptor of their definition; for example,
        // Expression<float> and Expression<bool> both map to Expression<>. Any other unknown type
        // is described and registered on its first request.
        if (type.IsGenericType)
        {
            if (!ClassesByType.ContainsKey(type.GetGenericTypeDefinition()))
                Register(new ClassDescriptor(type.GetGenericTypeDefinition()));
            return GetClassDescriptor(type.GetGenericTypeDefinition());
        }
        Register(new ClassDescriptor(type));
        return GetClassDescriptor(type);
    }
    public object Load(byte[] data, bool compressed)
    {
        using var ms = new MemoryStream(data);
        return Load(ms, compressed);
    }
    public object Load(Stream stream, bool compressed)
    {
        // Each load replaces the shared Document's content before the root is read.
        if (compressed)
            return LoadCompressed(stream);
        Document.Load(stream);
        return LoadRoot();
    }
    public object LoadCompressed(Stream stream)
    {
        using var gzipStream = new GZipStream(stream, CompressionMode.Decompress);
        Document.Load(gzipStream);
        return LoadRoot();
    }
    public object LoadFromData(byte[] data, bool compressed)
    {
        using var ms = new MemoryStream();
        ms.Write(data, 0, data.Length);
        ms.Seek(0, SeekOrigin.Begin);
        return Load(ms, compressed);
    }
    public void Register(ClassDescriptor classDescriptor)
    {
        // Duplicates are skipped, not replaced, so registration order decides which descriptor a
        // name or a type resolves to.
        if (!ClassesByName.ContainsKey(classDescriptor.Name))
            ClassesByName.Add(classDescriptor.Name, classDescriptor);
        if (!ClassesByType.ContainsKey(classDescriptor.Type))
            ClassesByType.Add(classDescriptor.Type, classDescriptor);
    }
    public void Register(Type type)
    {
        // Any exception here is swallowed and leaves the type unregistered.
        try
        {
            var ExcludeAttribute = Attribute.GetCustomAttribute(type, typeof(ExcludeClassAttribute));
            if (ExcludeAttribute == null)
            {
                // The short name is registered before the full name, so ClassesByType maps the
                // type to the short-name descriptor and elements are written under the short name.
                // Both names resolve on load.
                Register(new ClassDescriptor(type.Name, type));
                Register(new ClassDescriptor(type.FullName, type));
            }
        }
        catch (Exception)
        {
        }
    }
    public void Register(Assembly assembly)
    {
        // An exception, for example from GetTypes, ends the scan and keeps whatever was already
        // registered.
        try
        {
            // The first pass registers DefaultNamespace types, so a short name shared with another
            // namespace resolves to the default namespace's type. The second pass adds the rest
            // and skips anything already registered.
            foreach (var Type in assembly.GetTypes())
            {
                if (Type.Namespace == DefaultNamespace)
                    Register(Type);
            }
            foreach (var Type in assembly.GetTypes())
                Register(Type);
        }
        catch (Exception)
        {
        }
    }
    public Stream Save(object root)
    {
        // SaveElement builds the root inside Document; reloading Document from that XML makes the
        // element the document root.
        var rootElement = SaveElement(root);
        Document.LoadXml(rootElement.OuterXml);
        BeforeSaving();
        var stream = new MemoryStream();
        Document.Save(stream);
        // The stream is rewound so the caller, who owns it, can read from the start.
        stream.Seek(0, SeekOrigin.Begin);
        return stream;
    }
    public XmlElement SaveElement(object item, Type type, string name)
    {
        // Specific case
        if (GetClassDescriptor(type) == null)
            return SaveBasic(item, type, name);
        // Dispatch follows the type passed in, which for fields is the declared field type rather
        // than the runtime type.
        switch (GetClassDescriptor(type).ClassType)
        {
            case ClassDescriptor.ClassTypeEnum.BASIC:
                return SaveBasic(item, type, name);
            case ClassDescriptor.ClassTypeEnum.CLASS:
                return SaveClass(item, name);
            case ClassDescriptor.ClassTypeEnum.CUSTOM:
                return SaveCustom(item, name);
            default:
                return null;
        }
    }
    public XmlElement SaveElement(object item, string name)
    {
        return item != null ? SaveElement(item, item.GetType(), name) : SaveElement(null, typeof(object), name);
    }
    /// <summary>
    ///     This version of the method returns the data for the root as a Byte array.
    /// </summary>
    public byte[] SaveToBytes(object root)
    {
        using var ms = new MemoryStream();
        // The XML is uncompressed. BeforeSaving runs after BuildDocument, so the hook sees the
        // finished tree.
        BuildDocument(root);
        BeforeSaving();
        Document.Save(ms);
        return StreamToData(ms);
    }
    public byte[] Backup(object root)
    {
        // Returns gzip-compressed bytes, matching Restore, which reads its data as gzip.
        return SaveToData(root);
    }
    public void Restore(object root, byte[] data)
    {
        // The fields are loaded into the existing root object instead of a new one, so references
        // to root stay valid.
        LoadXmlDocument(data, true);
        LoadClassFields(Document.DocumentElement, root.GetType(), root);
    }
    private void LoadXmlDocument(byte[] data, bool compressed)
    {
        using var ms = new MemoryStream();
        ms.Write(data, 0, data.Length);
        ms.Seek(0, SeekOrigin.Begin);
        if (!compressed)
            Document.Load(ms);
        else
        {
            using var gzipStream = new GZipStream(ms, CompressionMode.Decompress);
            Document.Load(gzipStream);
        }
    }
    public byte[] SaveToData(object root)
    {
        using var ms = new MemoryStream();
        // leaveOpen is true so ms stays readable after the gzip stream closes. Closing it before
        // reading flushes the remaining compressed data and the gzip trailer into ms.
        using var gzipStream = new GZipStream(ms, CompressionMode.Compress, true);
        BuildDocument(root);
        BeforeSaving();
        Document.Save(gzipStream);
        gzipStream.Close();
        return StreamToData(ms);
    }
    public void SetTypeSpecific()
    {
        IsTypeSpecific = true;
    }
    public byte[] StreamToData(Stream stream)
    {
        stream.Seek(0, SeekOrigin.Begin);
        // Reads the stream from its start into one array sized by Length.
        var data = new byte[stream.Length];
        _ = stream.Read(data, 0, (int)stream.Length);
        return data;
    }
    /// <summary>
    /// Hook for subclasses, called in all three save paths after the document is built and before
    /// it is written.
    /// </summary>
    protected virtual void BeforeSaving()
    {
        // Ajouter des informations dans le document avant de le sauver
    }
    protected virtual object LoadRoot()
    {
        return LoadElement(Document.DocumentElement);
    }
    public XmlElement SaveElement(object item)
    {
        // Backticks are removed because XML names cannot contain them; a descriptor named
        // "Expression`1" gives the element name "Expression1".
        return item != null
            ? SaveElement(item, GetClassDescriptor(item.GetType()).Name.Replace("`", ""))
            : SaveElement(null, typeof(object).Name);
    }
    public object LoadElement(XmlElement element)
    {
        return LoadElement(element, GetElementType(element));
    }
    public object LoadSubElement(XmlElement parent, string name, Type type)
    {
        // A missing child loads as if from an empty element: a basic type converts the empty
        // string, and a class becomes a fresh default instance.
        return GetFirstChildElement(parent, name) != null ? LoadElement(GetFirstChildElement(parent, name), type) : LoadElement(null, type);
    }
    public void SaveSubElement(XmlElement parent, string name, object item, Type type)
    {
        _ = parent.AppendChild(SaveElement(item, name));
    }
    public object LoadElement(XmlElement element, Type type)
    {
        // An unresolved type throws, with the element name and any type attribute in the message.
        // This includes the null that GetElementType returns for an unknown name or for a generic
        // lacking its argument.
        if (GetClassDescriptor(type) == null)
        {
            var TypeName = element != null && element.HasAttribute("type") ? " (type=\"" + element.GetAttribute("type") + "\")" : "";
            throw new SerializationException("Type inconnu pour l'élément `" + element?.Name + "`" + TypeName);
        }
        switch (GetClassDescriptor(type).ClassType)
        {
            case ClassDescriptor.ClassTypeEnum.BASIC:
                return LoadBasic(element, type);
            case ClassDescriptor.ClassTypeEnum.CLASS:
                return LoadClass(element, type);
            case ClassDescriptor.ClassTypeEnum.CUSTOM:
                // Custom types are created through their parameterless constructor and then fill
                // themselves from the element.
                return LoadCustom(Activator.CreateInstance(type), element);
            default:
                return null;
        }
    }
    private void BuildDocument(object root)
    {
        var Type = root.GetType();
        var Name = GetClassDescriptor(Type).Name.Replace("`", "");
        var RootElement = SaveElement(root, Name);
        // Document is reset to an empty root of the same name, and the built element's attributes
        // and children are moved onto it.
        Document.LoadXml("<" + Name + " />");
        // copier les attributs de l'élément racine dans le document
        List<XmlAttribute> CopyAttributes = new();
        foreach (XmlAttribute Node in RootElement.Attributes)
            CopyAttributes.Add(Node);
        foreach (var Attribute in CopyAttributes)
            _ = Document.DocumentElement.Attributes.Append(Attribute);
        // copier les élements racine dans le document
        List<XmlNode> CopyNodes = new();
        // Nodes are first copied into lists because appending one to the document root detaches it
        // from RootElement, which would change the collection during enumeration.
        foreach (XmlNode Node in RootElement.ChildNodes)
            CopyNodes.Add(Node);
        foreach (var Node in CopyNodes)
            _ = Document.DocumentElement.AppendChild(Node);
    }
    private Type GetElementType(XmlElement element)
    {
        // A "type" attribute overrides the element name. A generic definition also needs a
        // "generic" attribute: type="Collection" generic="Single" gives GenericCollection<float>,
        // and without it the result is null.
        var Type = GetElementTypeAttribute(element, "type") ?? GetNameType(element.Name);
        if (Type == null)
            return null;
        if (!Type.IsGenericTypeDefinition)
            return Type;
        var GenericType = GetElementTypeAttribute(element, "generic");
        return GenericType != null ? Type.MakeGenericType(GenericType) : null;
    }
    private Type GetElementTypeAttribute(XmlElement element, string attribute)
    {
        return element.HasAttribute(attribute) ? GetNameType(element.GetAttribute(attribute)) : null;
    }
    private static XmlElement GetFirstChildElement(XmlElement element, string name)
    {
        foreach (XmlNode Node in element.ChildNodes)
        {
            if (Node.Name == name)
                return Node as XmlElement;
        }
        return null;
    }
    private Type GetNameType(string name)
    {
        var ClassDescriptorDescriptor = GetClassDescriptor(name);
        return ClassDescriptorDescriptor != null ? ClassDescriptorDescriptor.Type : null;
    }
    private object LoadBasic(XmlElement xmlElement, Type Type)
    {
        try
        {
            if (Type == null)
                return null;
            // A missing element, or one with no child node, converts the empty string; otherwise
            // the first child's value, the text node written by SaveBasic, is converted. Any
            // conversion error gives null.
            if (xmlElement == null)
                return Converter.FromString(Type, "");
            if (xmlElement.ChildNodes[0] == null)
                return Converter.FromString(Type, "");
            return Converter.FromString(Type, xmlElement.ChildNodes[0].Value);
        }
        catch (Exception)
        {
            return null;
        }
    }
    private object LoadClass(XmlElement element, Type type)
    {
        // Abstract types load as null. Creation needs a parameterless constructor, and any failure
        // while creating or filling the object is logged and gives null.
        if (type.IsAbstract)
            return null;
        object ObjectInstance;
        try
        {
            ObjectInstance = Activator.CreateInstance(type);
            if (element != null)
                LoadClassFields(element, type, ObjectInstance);
        }
        catch (Exception exception)
        {
            Log.Error(exception, type != null ? type.ToString() : null);
            ObjectInstance = null;
        }
        return ObjectInstance;
    }
    private void LoadClassField(XmlElement element, ClassDescriptor classDescriptor, object item, FieldInfo fieldInfo, FieldDescriptor fieldDescriptor)
    {
        // With no descriptor, the child (or null when it is missing) is loaded by the declared
        // field type.
        if (classDescriptor == null)
        {
            // Specific case
            fieldInfo.SetValue(item, LoadElement(GetFirstChildElement(element, fieldDescriptor.FieldName), fieldInfo.FieldType));
            return;
        }
        // Custom fields are filled in place: the object the field already holds, such as one set
        // by a field initializer, reads the child itself. A null field value or a missing child
        // leaves the field as it was.
        if (classDescriptor.ClassType == ClassDescriptor.ClassTypeEnum.CUSTOM)
        {
            LoadClassFieldCustom(element, item, fieldDescriptor, fieldInfo);
            return;
        }
        var FirstChildElement = GetFirstChildElement(element, fieldDescriptor.FieldName);
        // A field with no child element keeps the value its constructor gave it.
        if (FirstChildElement == null)
            return;
        // With a "type" attribute, the element's own type is built and assigned only if it fits
        // the field's declared type; otherwise the field is left unchanged.
        if (FirstChildElement.HasAttribute("type"))
        {
            var ClassDescriptorElement = LoadElement(FirstChildElement);
            if (ClassDescriptorElement == null)
                return;
            if (fieldInfo.FieldType.IsInstanceOfType(ClassDescriptorElement))
                fieldInfo.SetValue(item, ClassDescriptorElement);
        }
        else
            fieldInfo.SetValue(item, LoadElement(FirstChildElement, fieldInfo.FieldType));
    }
    private void LoadClassFieldCustom(XmlElement element, object item, FieldDescriptor fieldDescriptor, FieldInfo fieldInfo)
    {
        fieldInfo.SetValue(item, LoadCustom(fieldInfo.GetValue(item), GetFirstChildElement(element, fieldDescriptor.FieldName)));
    }
    private void LoadClassFields(XmlElement element, Type type, object item)
    {
        foreach (var FieldDescriptorDescriptor in GetClassDescriptor(type).Fields)
        {
            // Type.GetField by name finds public fields only.
            var FieldInfo = type.GetField(FieldDescriptorDescriptor.FieldName);
            var ClassDescriptorDescriptor = GetClassDescriptor(FieldInfo.FieldType);
            LoadClassField(element, ClassDescriptorDescriptor, item, FieldInfo, FieldDescriptorDescriptor);
        }
    }
    private object LoadCustom(object item, XmlElement element)
    {
        if (element == null)
            return item;
        if (item is not ICustomSerialization CustomSerialization)
            return item;
        CustomSerialization.Load(this, element);
        return item;
    }
    private XmlElement SaveBasic(object item, Type type, string name)
    {
        var XmlElement = Document.CreateElement(name);
        _ = XmlElement.AppendChild(Document.CreateTextNode(Converter.ToString(type, item)));
        return XmlElement;
    }
    private XmlElement SaveClass(object item, string name)
    {
        var XmlElement = Document.CreateElement(name);
        // A null item is written as an empty element, which loads back as a default-constructed
        // instance rather than null.
        if (item == null)
            return XmlElement;
        ClassDescriptor ClassDescriptor = GetClassDescriptor(item.GetType());
        if (IsTypeSpecific)
        {
            XmlElement.SetAttribute("type", ClassDescriptor.Name);
            if (item.GetType().IsGenericType)
            {
                var ClassDescriptorDescriptor = GetClassDescriptor(item.GetType().GetGenericArguments()[0]);
                if (ClassDescriptorDescriptor != null)
                    XmlElement.SetAttribute("generic", ClassDescriptorDescriptor.Name);
            }
        }
        // The fields written are those listed by the runtime type's descriptor, and each is
        // dispatched by its declared type (Member.Type).
        foreach (var Member in ClassDescriptor.Fields)
        {
            var MemberInfo = item.GetType().GetField(Member.FieldName);
            var Value = MemberInfo.GetValue(item);
            _ = XmlElement.AppendChild(SaveElement(Value, Member.Type, Member.FieldName));
        }
        return XmlElement;
    }
    private XmlElement SaveCustom(object item, string name)
    {
        var XmlElement = Document.CreateElement(name);
        if (item == null)
            return XmlElement;
        // Generic custom items always carry "type" and "generic" attributes, whether or not
        // SetTypeSpecific was called, so the constructed type can be rebuilt on load; a float
        // argument is written as generic="Single".
        if (item.GetType().IsGenericType)
        {
            ClassDescriptor ClassDescriptor = GetClassDescriptor(item.GetType().GetGenericTypeDefinition());
            if (ClassDescriptor != null)
                XmlElement.SetAttribute("type", ClassDescriptor.Name);
            ClassDescriptor = GetClassDescriptor(item.GetType().GetGenericArguments()[0]);
            if (ClassDescriptor != null)
                XmlElement.SetAttribute("generic", ClassDescriptor.Name);
        }
        ((ICustomSerialization)item).Save(this, XmlElement);
        return XmlElement;
    }
}
