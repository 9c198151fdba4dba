// What the phone SDK's build generates from MainPage.xaml, with the named fields that the code uses.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DBPhoneTest
{
	public partial class MainPage
	{
		internal TextBlock time1, time2, time3, time4, time5, time6, time7, time8, time9, time10, time11, time12, time13, time14, time15;
		bool _contentLoaded;

		public void InitializeComponent()
		{
			if (_contentLoaded)
				return;
			_contentLoaded = true;
			Application.LoadComponent(this, new Uri("/DBPhoneTest;component/MainPage.xaml", UriKind.Relative));
			this.time1 = (TextBlock)this.FindName("time1");
			this.time2 = (TextBlock)this.FindName("time2");
			this.time3 = (TextBlock)this.FindName("time3");
			this.time4 = (TextBlock)this.FindName("time4");
			this.time5 = (TextBlock)this.FindName("time5");
			this.time6 = (TextBlock)this.FindName("time6");
			this.time7 = (TextBlock)this.FindName("time7");
			this.time8 = (TextBlock)this.FindName("time8");
			this.time9 = (TextBlock)this.FindName("time9");
			this.time10 = (TextBlock)this.FindName("time10");
			this.time11 = (TextBlock)this.FindName("time11");
			this.time12 = (TextBlock)this.FindName("time12");
			this.time13 = (TextBlock)this.FindName("time13");
			this.time14 = (TextBlock)this.FindName("time14");
			this.time15 = (TextBlock)this.FindName("time15");
		}
	}
}
