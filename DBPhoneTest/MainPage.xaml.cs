/*
 * Three buttons time three data stores held on App, always in the order Silverlight, Sterling,
 * Ninja. Run stores two batches of 100 contacts in each store and then reads them all back, Run2
 * only reads, and Reset clears all three. Each timing is shown in milliseconds in its own text
 * block, time1 to time15.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace DBPhoneTest
{
	public partial class MainPage : PhoneApplicationPage
	{
		// Constructor
		public MainPage()
		{
			InitializeComponent();
		}

		private void Run_Click(object sender, RoutedEventArgs e)
		{
			// The calls run one after another inside the click handler, so if one read throws, the
			// stores after it are skipped for this click.
			RunSilverlightDatabase1();
			RunSterlingDatabase1();
			RunNinjaDatabase1();
		}

		private void Run2_Click(object sender, RoutedEventArgs e)
		{
			// Reads throw unless Run has stored 200 contacts in each database since the last Reset.
			RunSilverlightDatabase2();
			RunSterlingDatabase2();
			RunNinjaDatabase2();
		}

		private void Reset_Click(object sender, RoutedEventArgs e)
		{
			App.SilverlightDatabase.Reset();
			App.SterlingDatabase.Reset();
			App.NinjaDatabase.Reset();
		}

		/// <summary>
		/// Two batches of 100 give the 200 rows the reads expect.
		/// </summary>
		private void RunSterlingDatabase1()
		{
			var fromTime = App.SterlingDatabase.Store_100_items();
			// TotalMilliseconds is a double, so the text can show a fraction, for example "12.5
			// ms".
			this.time4.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SterlingDatabase.Store_100_items();
			this.time5.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SterlingDatabase.Read_all_items_200();
			this.time6.Text = $"{fromTime.TotalMilliseconds} ms";
		}

		/// <summary>
		/// Stores twice then reads, so the read finds 200 rows only if the database started empty.
		/// </summary>
		private void RunSilverlightDatabase1()
		{
			var fromTime = App.SilverlightDatabase.Store_100_items();
			this.time1.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SilverlightDatabase.Store_100_items();
			this.time2.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SilverlightDatabase.Read_all_items_200();
			this.time3.Text = $"{fromTime.TotalMilliseconds} ms";
		}

		/// <summary>
		/// Ninja loads the saved list and appends to it, so a second Run without Reset leaves 400
		/// contacts and the read throws before time13 is set.
		/// </summary>
		private void RunNinjaDatabase1()
		{
			var fromTime = App.NinjaDatabase.Store_100_items();
			this.time11.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.NinjaDatabase.Store_100_items();
			this.time12.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.NinjaDatabase.Read_all_items_200();
			this.time13.Text = $"{fromTime.TotalMilliseconds} ms";
		}

		private void RunSterlingDatabase2()
		{
			// Both reads query the same stored rows, so time9 and time10 compare a first query
			// with a repeated one.
			var fromTime = App.SterlingDatabase.Read_all_items_200();
			this.time9.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SterlingDatabase.Read_all_items_200();
			this.time10.Text = $"{fromTime.TotalMilliseconds} ms";
		}

		private void RunNinjaDatabase2()
		{
			var fromTime = App.NinjaDatabase.Read_all_items_200();
			this.time14.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.NinjaDatabase.Read_all_items_200();
			this.time15.Text = $"{fromTime.TotalMilliseconds} ms";
		}

		private void RunSilverlightDatabase2()
		{
			var fromTime = App.SilverlightDatabase.Read_all_items_200();
			this.time7.Text = $"{fromTime.TotalMilliseconds} ms";

			fromTime = App.SilverlightDatabase.Read_all_items_200();
			this.time8.Text = $"{fromTime.TotalMilliseconds} ms";
		}
	}
}
