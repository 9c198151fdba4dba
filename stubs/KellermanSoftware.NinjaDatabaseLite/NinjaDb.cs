// Stand-in for Ninja Database Lite, written from this project's callers: each name is a JSON file in the app's
// storage (the folder IsolatedStorage in the current directory).
using System.IO;
using System.Text.Json;

namespace KellermanSoftware.NinjaDatabaseLite
{
	public class NinjaDb
	{
		public string DatabaseName { get; } = "NinjaDatabase";

		/// <summary>
		/// Null, or the type's default, when nothing is stored under that name.
		/// </summary>
		public T Load<T>(string name)
		{
			var file = Path.Combine("IsolatedStorage", name);
			return File.Exists(file) ? JsonSerializer.Deserialize<T>(File.ReadAllText(file)) : default;
		}

		public void Save<T>(T value, string name)
		{
			Directory.CreateDirectory("IsolatedStorage");
			File.WriteAllText(Path.Combine("IsolatedStorage", name), JsonSerializer.Serialize(value));
		}

		public void Delete(string name)
		{
			var file = Path.Combine("IsolatedStorage", name);
			if (File.Exists(file))
				File.Delete(file);
		}
	}
}
