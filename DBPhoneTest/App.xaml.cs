using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using DBPhoneTest.DataAccess.Ninja;
using DBPhoneTest.DataAccess.SilverlightDatabase;
using DBPhoneTest.DataAccess.Sterling;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace DBPhoneTest
{
	public partial class App : Application
	{
		/// <summary>
		/// One instance per backend, held statically so pages reach them through the App properties
		/// below.
		/// </summary>
		static SterlingImplementation m_sterling;
		static SilverlightImplementation m_silverlight;
		static NinjaImplementation m_ninja;
		/// <summary>
		/// Null until InitializePhoneApplication runs.
		/// </summary>
		public PhoneApplicationFrame RootFrame { get; private set; }

		bool phoneApplicationInitialized = false;

		public App()
		{
			// Built before the frame is set up, so they exist before any page can read them.
			m_sterling = new SterlingImplementation();
			m_silverlight = new SilverlightImplementation();
			m_ninja = new NinjaImplementation();

			// Global handler for uncaught exceptions. 
			UnhandledException += Application_UnhandledException;

			// Show graphics profiling information while debugging.
			if (Debugger.IsAttached)
			{
				// Display the current frame rate counters.
				Application.Current.Host.Settings.EnableFrameRateCounter = true;
			}

			InitializeComponent();

			InitializePhoneApplication();
		}

		/// <summary>
		/// Only Sterling has an activate and deactivate cycle; Silverlight and Ninja open their
		/// stores on each call.
		/// </summary>
		public static NinjaImplementation NinjaDatabase => m_ninja;

		public static SterlingImplementation SterlingDatabase => m_sterling;

		public static SilverlightImplementation SilverlightDatabase => m_silverlight;

		// Code to execute when the application is launching (eg, from Start)
		// This code will not execute when the application is reactivated
		private void Application_Launching(object sender, LaunchingEventArgs e)
		{
			// Sterling's engine and database must be active before MainPage uses it.
			m_sterling.Activate();
		}

		// Code to execute when the application is activated (brought to foreground)
		// This code will not execute when the application is first launched
		private void Application_Activated(object sender, ActivatedEventArgs e)
		{
			// Deactivate nulled the engine and database, so they are rebuilt here.
			m_sterling.Activate();
		}

		// Code to execute when the application is deactivated (sent to background)
		// This code will not execute when the application is closing
		private void Application_Deactivated(object sender, DeactivatedEventArgs e)
		{
			// Flushes pending Sterling writes before the app leaves the foreground.
			m_sterling.Deactivate();
		}

		// Code to execute when the application is closing (eg, user hit Back)
		// This code will not execute when the application is deactivated
		private void Application_Closing(object sender, ClosingEventArgs e)
		{
			// Same teardown as deactivation, so the store is flushed on exit too.
			m_sterling.Deactivate();
		}

		// Code to execute if a navigation fails
		void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
		{
			if (Debugger.IsAttached)
			{
				// A navigation has failed; break into the debugger
				Debugger.Break();
			}
		}

		// Code to execute on Unhandled Exceptions
		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			if (Debugger.IsAttached)
			{
				// An unhandled exception has occurred; break into the debugger
				Debugger.Break();
			}
		}

		#region Phone application initialization

		// Avoid double-initialization
		void InitializePhoneApplication()
		{
			if (phoneApplicationInitialized)
				return;

			// Create the frame but don't set it as RootVisual yet; this allows the splash
			// screen to remain active until the application is ready to render.
			RootFrame = new PhoneApplicationFrame();
			RootFrame.Navigated += CompleteInitializePhoneApplication;

			// Handle navigation failures
			RootFrame.NavigationFailed += RootFrame_NavigationFailed;

			// Ensure we don't initialize again
			phoneApplicationInitialized = true;
		}

		// Do not add any additional code to this method
		void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
		{
			// Set the root visual to allow the application to render
			if (RootVisual != RootFrame)
				RootVisual = RootFrame;

			// Remove this handler since it is no longer needed
			RootFrame.Navigated -= CompleteInitializePhoneApplication;
		}
		#endregion
	}
}
