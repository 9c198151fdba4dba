/*
 * Benchmarks a Ninja database that holds every contact as one List saved under the database's
 * name. Storing loads that list, appends contacts and saves it whole again; reading loads it once
 * and times only that load.
 */
using System;
using System.Collections.Generic;
using KellermanSoftware.NinjaDatabaseLite;

namespace DBPhoneTest.DataAccess.Ninja
{
	public class NinjaImplementation : BaseImplementation, IImplementation
	{
		#region IImplementation Members

		public TimeSpan Store_100_items()
		{
			var database = new NinjaDb();
			List<Contact> contacts = null;
			// The clock starts before the first load, so loading the existing list is part of the
			// store time.
			var fromTime = DateTime.Now;

			contacts = database.Load<List<Contact>>(database.DatabaseName);
			if (contacts == null)
				contacts = new List<Contact>();

			for (int i = 0; i < 100; i++)
			{
				contacts.Add(NewRandomContact(i));
				// Saving inside the loop rewrites the whole growing list 100 times, and each
				// rewrite is timed.
				database.Save<List<Contact>>(contacts, database.DatabaseName);
			}

			return DateTime.Now.Subtract(fromTime);
		}

		public TimeSpan Read_all_items_200()
		{
			var database = new NinjaDb();
			var fromTime = DateTime.Now;
			var items = database.Load<List<Contact>>(database.DatabaseName);
			var results = DateTime.Now.Subtract(fromTime);

			// Passes only after two store runs without a reset: 100 + 100 = 200.
			if (items.Count.Equals(200))
				return results;
			else
				throw new System.Reflection.AmbiguousMatchException($"Did not find 200 contacts, found {items.Count} contacts");
		}

		public void Reset()
		{
			var database = new NinjaDb();
			database.Delete(database.DatabaseName);
		}

		#endregion
	}
}
