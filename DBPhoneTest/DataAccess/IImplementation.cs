/*
 * The contract the three backends share: timed store, timed read check, and reset.
 */
using System;
namespace DBPhoneTest.DataAccess
{
	public interface IImplementation
	{
		TimeSpan Store_100_items();
		TimeSpan Read_all_items_200();
		void Reset();
	}
}
