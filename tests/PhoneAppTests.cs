using System.IO;
using System.Reflection;
using System.Windows.Controls;
using DBPhoneTest.DataAccess;
using DBPhoneTest.DataAccess.Ninja;
using DBPhoneTest.DataAccess.SilverlightDatabase;
using DBPhoneTest.DataAccess.Sterling;
using DBPhoneTest.Host;
using Microsoft.Phone.Controls;
using Xunit;

namespace DBPhoneTest.Tests
{
	/// <summary>
	/// The app runs as the host joins it. The app's storage is the folder IsolatedStorage in the current directory, so
	/// each test runs in a fresh temporary one; the app's backends are static, so the tests share one class and run
	/// one at a time.
	/// </summary>
	public class PhoneAppTests
	{
		public PhoneAppTests()
		{
			Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		}

		static string Time(PhoneApplicationPage page, int row) => ((TextBlock)page.FindName($"time{row}")).Text;

		[Fact]
		public void RunThenRun2FillsEveryTimeRow()
		{
			var page = Phone.Launch();
			Phone.Step(page, "Run");
			Phone.Step(page, "Run2");
			for (int row = 1; row <= 15; row++)
				Assert.Matches(@"^\d+(\.\d+)? ms$", Time(page, row));
		}

		[Fact]
		public void SecondRunWithoutResetFailsTheCountCheck()
		{
			var page = Phone.Launch();
			Phone.Step(page, "Run");
			var failure = Assert.Throws<AmbiguousMatchException>(() => Phone.Step(page, "Run"));
			Assert.Equal("Did not find 200 contacts, found 400 contacts", failure.Message);
		}

		[Fact]
		public void SterlingKeepsItsRowsAcrossDeactivation()
		{
			var page = Phone.Launch();
			Phone.Step(page, "Run");
			Phone.Step(page, "deactivate");
			Phone.Step(page, "activate");
			Phone.Step(page, "Run2");
			Assert.EndsWith(" ms", Time(page, 10));
		}

		[Fact]
		public void ReadingOtherThan200RowsThrows()
		{
			var sterling = new SterlingImplementation();
			sterling.Activate();
			foreach (IImplementation backend in new IImplementation[] { new SilverlightImplementation(), sterling, new NinjaImplementation() })
			{
				backend.Reset();
				backend.Store_100_items();
				var failure = Assert.Throws<AmbiguousMatchException>(() => backend.Read_all_items_200());
				Assert.Equal("Did not find 200 contacts, found 100 contacts", failure.Message);
			}
		}
	}
}
