// Stand-in for Sterling's engine, written from this project's callers: the databases it registers keep their
// tables in files through a FileSystemDriver.
using System;
using System.Collections.Generic;
using System.IO;
using Wintellect.Sterling.Database;
using Wintellect.Sterling.Server.FileSystem;

namespace Wintellect.Sterling
{
	public class SterlingEngine : IDisposable
	{
		public SterlingDatabaseService SterlingDatabase { get; } = new SterlingDatabaseService();

		public void Activate()
		{
			SterlingDefaultLogger.Log(SterlingLogLevel.Information, "Engine activated");
		}

		/// <summary>
		/// Forgets the registered databases; what they flushed stays in their files.
		/// </summary>
		public void Dispose()
		{
			SterlingDatabase.m_databases.Clear();
			SterlingDefaultLogger.Log(SterlingLogLevel.Information, "Engine disposed");
		}
	}

	public class SterlingDatabaseService
	{
		internal readonly Dictionary<string, BaseDatabaseInstance> m_databases = new Dictionary<string, BaseDatabaseInstance>();

		/// <summary>
		/// Without a driver the database keeps its files in a folder of its own in the app's storage.
		/// </summary>
		public ISterlingDatabaseInstance RegisterDatabase<T>() where T : BaseDatabaseInstance, new()
		{
			return RegisterDatabase<T>(new FileSystemDriver(Path.Combine("IsolatedStorage", "Sterling")));
		}

		public ISterlingDatabaseInstance RegisterDatabase<T>(FileSystemDriver driver) where T : BaseDatabaseInstance, new()
		{
			var database = new T();
			database.Activate(driver);
			m_databases[database.Name] = database;
			SterlingDefaultLogger.Log(SterlingLogLevel.Information, $"Database {database.Name} registered");
			return database;
		}

		/// <summary>
		/// Throws KeyNotFoundException when this engine has registered no database of that name.
		/// </summary>
		public ISterlingDatabaseInstance GetDatabase(string name)
		{
			return m_databases[name];
		}
	}

	public interface ISterlingDatabaseInstance
	{
		void Save<T>(T instance) where T : class, new();
		T Load<T>(object key) where T : class, new();
		List<Keys.TableKey<T, TKey>> Query<T, TKey>() where T : class, new();
		void Flush();
		void Purge();
		ITableDefinition CreateTableDefinition<T, TKey>(Func<T, TKey> keyFunction) where T : class, new();
		void RegisterTableDefinition(ITableDefinition definition);
	}
}
