// Stand-in for the phone's Silverlight controls: the elements MainPage.xaml uses, with what the app and the host
// read of them.
using System.Collections.Generic;

namespace System.Windows.Controls
{
	public class Panel : FrameworkElement
	{
		public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
	}

	public class Grid : Panel
	{
	}

	public enum Orientation
	{
		Vertical,
		Horizontal
	}

	public class StackPanel : Panel
	{
		public Orientation Orientation { get; set; }
	}

	public class ContentControl : FrameworkElement
	{
		public object Content { get; set; }
	}

	public class ScrollViewer : ContentControl
	{
	}

	public class TextBlock : FrameworkElement
	{
		public string Text { get; set; }
	}

	public class Button : ContentControl
	{
		public event RoutedEventHandler Click;

		/// <summary>
		/// A tap: an exception from Click goes to the application's UnhandledException, and on when that leaves it
		/// unhandled.
		/// </summary>
		public void OnClick()
		{
			try
			{
				Click?.Invoke(this, new RoutedEventArgs());
			}
			catch (Exception)
			{
				if (!Application.Current.Handle())
					throw;
			}
		}
	}
}
