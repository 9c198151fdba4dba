// Stand-in for Sterling's logger: while attached it writes the engine's messages at or above its level to the
// debug output.
using System.Collections.Generic;
using System.Diagnostics;

namespace Wintellect.Sterling
{
	public enum SterlingLogLevel
	{
		Verbose,
		Information
	}

	public class SterlingDefaultLogger
	{
		static readonly List<SterlingDefaultLogger> s_attached = new List<SterlingDefaultLogger>();
		readonly SterlingLogLevel m_level;

		public SterlingDefaultLogger(SterlingLogLevel level)
		{
			m_level = level;
			lock (s_attached)
				s_attached.Add(this);
		}

		public void Detach()
		{
			lock (s_attached)
				s_attached.Remove(this);
		}

		internal static void Log(SterlingLogLevel level, string message)
		{
			lock (s_attached)
				foreach (var logger in s_attached)
					if (level >= logger.m_level)
						Debug.WriteLine($"Sterling {level}: {message}");
		}
	}
}
