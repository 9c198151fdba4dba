// Stand-in for SilverlightPhoneDatabase, written from this project's callers: a database is a JSON file in the
// app's storage (the folder IsolatedStorage in the current directory), one list of rows a table.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace SilverlightPhoneDatabase
{
	public class Database
	{
		readonly string m_file;

		Database(string name)
		{
			m_file = Path.Combine("IsolatedStorage", name);
		}

		/// <summary>
		/// By the full name of the row type: a Table, or the rows as read until Table asks for them by their type.
		/// </summary>
		public Dictionary<string, object> Tables { get; } = new Dictionary<string, object>();

		public static bool DoesDatabaseExists(string name) => File.Exists(new Database(name).m_file);

		public static Database CreateDatabase(string name) => new Database(name);

		public static Database OpenDatabase(string name)
		{
			var database = new Database(name);
			foreach (var table in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(database.m_file)))
				database.Tables[table.Key] = table.Value;
			return database;
		}

		public static void DeleteDatabase(string name) => File.Delete(new Database(name).m_file);

		public void CreateTable<T>()
		{
			Tables[typeof(T).FullName] = new Table<T>();
		}

		public Table<T> Table<T>()
		{
			var name = typeof(T).FullName;
			if (Tables[name] is JsonElement rows)
				Tables[name] = rows.Deserialize<Table<T>>();
			return (Table<T>)Tables[name];
		}

		public void Save()
		{
			Directory.CreateDirectory("IsolatedStorage");
			File.WriteAllText(m_file, JsonSerializer.Serialize(Tables));
		}
	}

	public class Table<T> : List<T>
	{
	}
}
