// Stand-in for the phone: the XAML loader behind Application.LoadComponent. It reads a XAML file
// that the app embeds under its file name, creates each element, registers x:Name in the
// component's name scope, hooks event attributes to the component's methods, sets the properties
// the stand-in types have (others are skipped), keeps attached attributes, and fills property
// elements and content children.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XName NameAttribute = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
        static readonly XName ClassAttribute = XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml");

        static XElement Read(Assembly assembly, Uri uri)
        {
            string path = uri.OriginalString;
            // Only the file name after the last slash picks the embedded resource, so the assembly
            // part of a URI such as /Panorama;component/App.xaml is ignored, unlike Silverlight,
            // which resolves the path inside the named assembly.
            using (Stream stream = assembly.GetManifestResourceStream(path.Substring(path.LastIndexOf('/') + 1)))
                return XElement.Load(stream);
        }

        internal static Type ClassOf(Assembly assembly, Uri uri)
        {
            return assembly.GetType((string)Read(assembly, uri).Attribute(ClassAttribute), true);
        }

        internal static void Load(object component, Uri uri)
        {
            Fill(component, Read(component.GetType().Assembly, uri), component, new Dictionary<string, object>());
        }

        static object Create(XElement element, object component, Dictionary<string, object> scope)
        {
            string ns = element.Name.NamespaceName;
            Type type = ns == Presentation
                ? typeof(XamlLoader).Assembly.GetExportedTypes().Single(t => t.Name == element.Name.LocalName)
                : component.GetType().Assembly.GetType(ns.Substring("clr-namespace:".Length) + "." + element.Name.LocalName, true);
            object created = Activator.CreateInstance(type);
            Fill(created, element, component, scope);
            return created;
        }

        static void Fill(object target, XElement element, object component, Dictionary<string, object> scope)
        {
            Type type = target.GetType();
            DependencyObject dependencyObject = target as DependencyObject;
            if (dependencyObject != null && dependencyObject.NameScope == null)
                dependencyObject.NameScope = scope;

            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                EventInfo evt = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                TypeConverter converter = property == null ? null : TypeDescriptor.GetConverter(property.PropertyType);
                if (attribute.Name == NameAttribute)
                    scope[attribute.Value] = target;
                if (name.Contains('.'))
                    dependencyObject.Attached[name] = attribute.Value;
                else if (evt != null)
                    evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, component, attribute.Value));
                else if (converter != null && property.CanWrite && converter.CanConvertFrom(typeof(string)))
                    property.SetValue(target, converter.ConvertFromInvariantString(attribute.Value));
            }

            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    foreach (XElement value in child.Elements())
                        Put(target, type.GetProperty(parts[1]), Create(value, component, scope));
                }
                else
                    Put(target, type.GetProperty("Children") ?? type.GetProperty("Content"), Create(child, component, scope));
            }
        }

        // Sets the property, or adds to it when it holds a collection; one the stand-in lacks is skipped.
        static void Put(object target, PropertyInfo property, object value)
        {
            if (property == null)
                return;
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }
    }
}
