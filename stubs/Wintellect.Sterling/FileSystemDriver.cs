// Stand-in for Sterling's file system driver: each database is a folder, each of its tables a file of one JSON
// row a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace Wintellect.Sterling.Server.FileSystem
{
	public class FileSystemDriver
	{
		readonly string m_folder;

		/// <summary>
		/// Keeps the databases under the folder Sterling in the current directory.
		/// </summary>
		public FileSystemDriver() : this("Sterling")
		{
		}

		internal FileSystemDriver(string folder)
		{
			m_folder = folder;
		}

		internal IEnumerable<string> Load(string database, Type table)
		{
			var file = Path.Combine(m_folder, database, table.FullName);
			return File.Exists(file) ? File.ReadAllLines(file) : Array.Empty<string>();
		}

		internal void Save(string database, Type table, IEnumerable<string> rows)
		{
			Directory.CreateDirectory(Path.Combine(m_folder, database));
			File.WriteAllLines(Path.Combine(m_folder, database, table.FullName), rows);
		}

		internal void Purge(string database)
		{
			var folder = Path.Combine(m_folder, database);
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}
	}
}
