// Stand-in for Microsoft.Phone: the frame, the page and the application service, with what App and MainPage use.
// The host, doing the phone's part, raises the service's events.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
	public class PhoneApplicationPage : ContentControl
	{
	}

	public class PhoneApplicationFrame : ContentControl
	{
		public event EventHandler<NavigationEventArgs> Navigated;
		public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

		/// <summary>
		/// Creates the page of the application's XAML at that path, its x:Class, and shows it as Content.
		/// </summary>
		public bool Navigate(Uri source)
		{
			try
			{
				var assembly = Application.Current.GetType().Assembly;
				var page = XamlLoader.Read(assembly, source.OriginalString.TrimStart('/')).Attribute(XamlLoader.s_x + "Class").Value;
				Content = Activator.CreateInstance(assembly.GetType(page, true));
			}
			catch (Exception)
			{
				NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
				throw;
			}
			Navigated?.Invoke(this, new NavigationEventArgs());
			return true;
		}
	}
}

namespace System.Windows.Navigation
{
	public class NavigationEventArgs : EventArgs
	{
	}

	public class NavigationFailedEventArgs : EventArgs
	{
	}
}

namespace Microsoft.Phone.Shell
{
	public class PhoneApplicationService
	{
		public PhoneApplicationService()
		{
			Current = this;
		}

		public static PhoneApplicationService Current { get; private set; }

		public event EventHandler<LaunchingEventArgs> Launching;
		public event EventHandler<ActivatedEventArgs> Activated;
		public event EventHandler<DeactivatedEventArgs> Deactivated;
		public event EventHandler<ClosingEventArgs> Closing;

		public void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

		public void RaiseActivated() => Activated?.Invoke(this, new ActivatedEventArgs());

		public void RaiseDeactivated() => Deactivated?.Invoke(this, new DeactivatedEventArgs());

		public void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
	}

	public class LaunchingEventArgs : EventArgs
	{
	}

	public class ActivatedEventArgs : EventArgs
	{
	}

	public class DeactivatedEventArgs : EventArgs
	{
	}

	public class ClosingEventArgs : EventArgs
	{
	}
}
