/*
 * Benchmarks a Sterling database whose engine, logger and database sit in static fields. App calls
 * Activate on launch and activation and Deactivate on closing and deactivation, so storing and
 * reading work only while activated.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Phone.Shell;
using Wintellect.Sterling;
using Wintellect.Sterling.Keys;

namespace DBPhoneTest.DataAccess.Sterling
{
	public class SterlingImplementation : BaseImplementation, IImplementation, IDisposable
	{
		static Wintellect.Sterling.ISterlingDatabaseInstance m_database;
		static SterlingEngine m_engine;
		static SterlingDefaultLogger m_logger;
		/// <summary>
		/// Keys keep counting across store runs and resets on this instance, so two runs save keys
		/// 0 to 199 instead of overwriting 0 to 99.
		/// </summary>
		int m_counter = 0;

		public void Activate()
		{
			m_engine = new SterlingEngine();
			m_logger = new SterlingDefaultLogger(SterlingLogLevel.Information);
			m_engine.Activate();

			try
			{
				// If fetching the database by name throws for any reason, the catch registers
				// ItemDatabase instead.
				m_database = m_engine.SterlingDatabase.GetDatabase("ItemDatabase");
			}
			catch (Exception)
			{
				m_database = m_engine.SterlingDatabase.RegisterDatabase<ItemDatabase>();
			}
		}

		public void Deactivate()
		{
			// Flushes before the engine is disposed, so pending saves are written first.
			m_database.Flush();

			m_logger.Detach();
			m_engine.Dispose();
			// With the field null, Reset does nothing until the next Activate.
			m_database = null;
			m_engine = null;
		}

		public ISterlingDatabaseInstance Database => m_database;

		public TimeSpan Store_100_items()
		{
			var fromTime = DateTime.Now;

			for (int i = 0; i < 100; i++)
			{
				m_database.Save(NewRandomContact(m_counter++));
				// Flush runs after every save, so its cost is timed 100 times.
				m_database.Flush();
			}

			return DateTime.Now.Subtract(fromTime);
		}

		public TimeSpan Read_all_items_200()
		{
			var fromTime = DateTime.Now;
			var keys = m_database.Query<Contact, int>().ToList();
			var results = DateTime.Now.Subtract(fromTime);

			// Expects 200 keys, which needs two store runs without a purge.
			if (keys.Count.Equals(200))
				return results;
			else
				throw new System.Reflection.AmbiguousMatchException($"Did not find 200 contacts, found {keys.Count} contacts");
		}

		public void Reset()
		{
			if (m_database != null)
			{
				m_database.Purge();
			}
		}

		public void Dispose()
		{
		}
	}
}
