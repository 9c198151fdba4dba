// What the phone SDK's build generates from App.xaml.
using System;
using System.Windows;

namespace DBPhoneTest
{
	public partial class App
	{
		bool _contentLoaded;

		public void InitializeComponent()
		{
			if (_contentLoaded)
				return;
			_contentLoaded = true;
			Application.LoadComponent(this, new Uri("/DBPhoneTest;component/App.xaml", UriKind.Relative));
		}
	}
}
