// Stand-in for the phone's XAML reader: builds a component's elements from the XAML embedded in its assembly. It
// sets plain properties and hooks events to the component's methods, and skips what only drawing needs: markup
// extensions such as StaticResource, attached properties, and properties the stand-in's elements don't have.
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
	static class XamlLoader
	{
		internal static readonly XNamespace s_x = "http://schemas.microsoft.com/winfx/2006/xaml";

		internal static XElement Read(Assembly assembly, string path)
		{
			using (var stream = assembly.GetManifestResourceStream(path) ?? throw new FileNotFoundException($"No XAML {path} in {assembly.GetName().Name}"))
				return XElement.Load(stream);
		}

		/// <summary>
		/// Sets the element's attributes on the target and builds its children; events and names go to the component.
		/// </summary>
		internal static void Load(object component, object target, XElement element)
		{
			foreach (var attribute in element.Attributes())
			{
				var name = attribute.Name.LocalName;
				if (attribute.IsNamespaceDeclaration || name.Contains('.') || attribute.Value.StartsWith("{"))
					continue;
				if (attribute.Name == s_x + "Name" && component is FrameworkElement scope)
					scope.m_names[attribute.Value] = target;
				if (attribute.Name.Namespace != XNamespace.None)
					continue;
				var property = target.GetType().GetProperty(name);
				var eventInfo = target.GetType().GetEvent(name);
				if (eventInfo != null)
					eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component,
						component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
				else if (property != null)
					property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, attribute.Value) : attribute.Value);
			}
			foreach (var child in element.Elements())
			{
				// A property element (Owner.Property) fills a list property of the target; others are content.
				var dot = child.Name.LocalName.IndexOf('.');
				if (dot < 0 && target is Panel panel)
					panel.Children.Add((FrameworkElement)Create(component, child));
				else if (dot < 0)
					((ContentControl)target).Content = Create(component, child);
				else if (target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1))?.GetValue(target) is IList list)
					foreach (var item in child.Elements())
						list.Add(Create(component, item));
			}
		}

		/// <summary>
		/// The element's type is in System.Windows.Controls, or in the namespace and assembly its clr-namespace names.
		/// </summary>
		static object Create(object component, XElement element)
		{
			var xmlns = element.Name.NamespaceName;
			var clr = xmlns.StartsWith("clr-namespace:") ? xmlns.Substring("clr-namespace:".Length).Split(";assembly=") : new[] { "System.Windows.Controls" };
			var type = $"{clr[0]}.{element.Name.LocalName}" + (clr.Length > 1 ? $", {clr[1]}" : "");
			var created = Activator.CreateInstance(Type.GetType(type, true));
			Load(component, created, element);
			return created;
		}
	}
}
