// Stand-in for the phone's Silverlight Application: what the app's code and App.xaml use, and no drawing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Interop;

namespace System.Windows
{
	public class Application
	{
		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }

		public SilverlightHost Host { get; } = new SilverlightHost();

		public FrameworkElement RootVisual { get; set; }

		public IList ApplicationLifetimeObjects { get; } = new List<object>();

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		/// <summary>
		/// Raises UnhandledException; true when a handler marked the exception handled.
		/// </summary>
		internal bool Handle()
		{
			var args = new ApplicationUnhandledExceptionEventArgs();
			UnhandledException?.Invoke(this, args);
			return args.Handled;
		}

		/// <summary>
		/// Loads the XAML embedded in an assembly, named by "/Assembly;component/Path.xaml", into the component.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
			XamlLoader.Load(component, component, XamlLoader.Read(Assembly.Load(parts[0]), parts[1]));
		}
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public bool Handled { get; set; }
	}

	public class RoutedEventArgs : EventArgs
	{
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	/// <summary>
	/// Base of the elements; its names are those that the XAML loaded into it gave with x:Name.
	/// </summary>
	public class FrameworkElement
	{
		internal readonly Dictionary<string, object> m_names = new Dictionary<string, object>();

		public object FindName(string name)
		{
			return m_names.GetValueOrDefault(name);
		}
	}
}

namespace System.Windows.Interop
{
	public class SilverlightHost
	{
		public Settings Settings { get; } = new Settings();
	}

	public class Settings
	{
		public bool EnableFrameRateCounter { get; set; }
	}
}
