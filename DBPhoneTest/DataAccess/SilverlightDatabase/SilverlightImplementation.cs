/*
 * Benchmarks a Silverlight phone database named silverlightdatabase. Storing opens or creates it,
 * makes sure a Contact table exists, adds 100 contacts in memory and saves once. Reading opens the
 * database and counts the contacts whose Name is not null.
 */
using System;
using System.Linq;
using SilverlightPhoneDatabase;
namespace DBPhoneTest.DataAccess.SilverlightDatabase
{
	public class SilverlightImplementation : BaseImplementation, IImplementation
	{
		const string m_databaseName = "silverlightdatabase";
		public TimeSpan Store_100_items()
		{
			var database =
				Database.DoesDatabaseExists(m_databaseName) ?
				Database.OpenDatabase(m_databaseName) :
				Database.CreateDatabase(m_databaseName);

			// A new database has no tables, so the Contact table is created only on the first run.
			if (database.Tables.Count.Equals(0))
				database.CreateTable<Contact>();

			// Opening the database and creating the table are not timed.
			var fromTime = DateTime.Now;

			for (int i = 0; i < 100; i++)
				database.Table<Contact>()
				.Add(NewRandomContact(i));

			database.Save();

			return DateTime.Now.Subtract(fromTime);
		}

		public TimeSpan Read_all_items_200()
		{
			var database = Database.OpenDatabase(m_databaseName);
			var fromTime = DateTime.Now;

			var items = database
				.Table<Contact>()
				.Where((contact) => contact.Name != null);

			// Count() runs the Where filter here, and the clock stops only after it; on failure
			// the filter runs again to build the message.
			if (items
				.Count()
				.Equals(200))
				return DateTime.Now.Subtract(fromTime);
			else
				throw new System.Reflection.AmbiguousMatchException($"Did not find 200 contacts, found {items.Count()} contacts");
		}

		public void Reset()
		{
			if (Database.DoesDatabaseExists(m_databaseName))
				Database.DeleteDatabase(m_databaseName);
		}
	}
}
