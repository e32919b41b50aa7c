using System;
using System.IO;

/// <summary>The project's root folder, found upwards from the test assembly.</summary>
public static class Root {
	public static readonly string Path = Find();

	static string Find() {
		var dir = AppDomain.CurrentDomain.BaseDirectory;
		while (dir != null && !File.Exists(System.IO.Path.Combine(dir, "build.sh")))
			dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
		return dir;
	}
}
