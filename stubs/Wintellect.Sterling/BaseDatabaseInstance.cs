// Stand-in for Sterling's database instance: each table keeps a JSON copy of every saved object by its key, and
// Flush writes the tables through the database's FileSystemDriver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Wintellect.Sterling.Keys;
using Wintellect.Sterling.Server.FileSystem;

namespace Wintellect.Sterling.Database
{
	public interface ITableDefinition
	{
		Type TableType { get; }
		object FetchKey(object instance);
	}

	class TableDefinition<T, TKey> : ITableDefinition
	{
		readonly Func<T, TKey> m_keyFunction;

		public TableDefinition(Func<T, TKey> keyFunction)
		{
			m_keyFunction = keyFunction;
		}

		public Type TableType => typeof(T);

		public object FetchKey(object instance) => m_keyFunction((T)instance);
	}

	public abstract class BaseDatabaseInstance : ISterlingDatabaseInstance
	{
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true };
		readonly Dictionary<Type, (ITableDefinition Definition, Dictionary<object, string> Rows)> m_tables =
			new Dictionary<Type, (ITableDefinition, Dictionary<object, string>)>();
		FileSystemDriver m_driver;

		public virtual string Name => GetType().Name;

		protected abstract List<ITableDefinition> RegisterTables();

		internal void Activate(FileSystemDriver driver)
		{
			m_driver = driver;
			foreach (var definition in RegisterTables())
				RegisterTableDefinition(definition);
		}

		public ITableDefinition CreateTableDefinition<T, TKey>(Func<T, TKey> keyFunction) where T : class, new()
		{
			return new TableDefinition<T, TKey>(keyFunction);
		}

		/// <summary>
		/// The table starts with the rows its file holds.
		/// </summary>
		public void RegisterTableDefinition(ITableDefinition definition)
		{
			var rows = new Dictionary<object, string>();
			foreach (var row in m_driver.Load(Name, definition.TableType))
				rows[definition.FetchKey(JsonSerializer.Deserialize(row, definition.TableType, s_json))] = row;
			m_tables[definition.TableType] = (definition, rows);
		}

		/// <summary>
		/// Keeps a copy of the instance as it is now; saves from many threads at once are safe.
		/// </summary>
		public void Save<T>(T instance) where T : class, new()
		{
			var table = m_tables[typeof(T)];
			var row = JsonSerializer.Serialize(instance, s_json);
			lock (table.Rows)
				table.Rows[table.Definition.FetchKey(instance)] = row;
		}

		/// <summary>
		/// A fresh copy of the saved instance, or null when none has that key.
		/// </summary>
		public T Load<T>(object key) where T : class, new()
		{
			var rows = m_tables[typeof(T)].Rows;
			lock (rows)
				return rows.TryGetValue(key, out var row) ? JsonSerializer.Deserialize<T>(row, s_json) : null;
		}

		public List<TableKey<T, TKey>> Query<T, TKey>() where T : class, new()
		{
			var rows = m_tables[typeof(T)].Rows;
			lock (rows)
				return rows.Keys.Select((key) => new TableKey<T, TKey>((TKey)key)).ToList();
		}

		public void Flush()
		{
			foreach (var table in m_tables.Values)
				lock (table.Rows)
					m_driver.Save(Name, table.Definition.TableType, table.Rows.Values);
			SterlingDefaultLogger.Log(SterlingLogLevel.Verbose, $"Database {Name} flushed");
		}

		/// <summary>
		/// Empties every table and deletes the database's files.
		/// </summary>
		public void Purge()
		{
			foreach (var table in m_tables.Values)
				lock (table.Rows)
					table.Rows.Clear();
			m_driver.Purge(Name);
			SterlingDefaultLogger.Log(SterlingLogLevel.Information, $"Database {Name} purged");
		}
	}
}

namespace Wintellect.Sterling.Keys
{
	public class TableKey<T, TKey>
	{
		internal TableKey(TKey key)
		{
			Key = key;
		}

		public TKey Key { get; }
	}
}
