// The host example: does the phone's part for the app and no more. It launches the app, shows its MainPage, then
// for each argument taps the page's button of that x:Name (Run, Run2, Reset) or sends the app to the background
// and back (deactivate, activate), printing the page after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace DBPhoneTest.Host
{
	public static class Phone
	{
		public static PhoneApplicationPage Launch()
		{
			var app = new App();
			PhoneApplicationService.Current.RaiseLaunching();
			app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
			return (PhoneApplicationPage)app.RootFrame.Content;
		}

		public static void Step(PhoneApplicationPage page, string step)
		{
			if (step == "deactivate")
				PhoneApplicationService.Current.RaiseDeactivated();
			else if (step == "activate")
				PhoneApplicationService.Current.RaiseActivated();
			else
				((Button)page.FindName(step) ?? throw new ArgumentException($"The page has no button {step}")).OnClick();
		}

		/// <summary>
		/// The page as text: each TextBlock's Text, a horizontal StackPanel on one line.
		/// </summary>
		static IEnumerable<string> Lines(object element) => element switch
		{
			TextBlock text => new[] { text.Text },
			StackPanel { Orientation: Orientation.Horizontal } row => new[] { string.Join(" ", row.Children.SelectMany(Lines)) },
			Panel panel => panel.Children.SelectMany(Lines),
			ContentControl control => Lines(control.Content),
			_ => Enumerable.Empty<string>()
		};

		static void Print(string step, PhoneApplicationPage page)
		{
			Console.WriteLine($"--- after {step}");
			foreach (var line in Lines(page).Where((line) => line.Length > 0))
				Console.WriteLine(line);
		}

		/// <summary>
		/// An exception that the app leaves unhandled closes it, as on the phone: its message is printed and the
		/// exit code is 1.
		/// </summary>
		static int Main(string[] args)
		{
			try
			{
				var page = Launch();
				Print("launch", page);
				foreach (var step in args)
				{
					Step(page, step);
					Print(step, page);
				}
				PhoneApplicationService.Current.RaiseClosing();
				return 0;
			}
			catch (Exception exception)
			{
				Console.Error.WriteLine(exception.Message);
				return 1;
			}
		}
	}
}
