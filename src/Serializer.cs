/*
 * Saves a value to a file as JSON and loads it back; loading a file that is not there gives the
 * type's default.
 */
using System.IO;
using Newtonsoft.Json;

public static class Serializer
{
	public static T Load<T>(string path)
	{
		if (!File.Exists(path))
		{
			return default(T);
		}
		return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
	}

	public static void Save<T>(string path, T value)
	{
		File.WriteAllText(path, JsonConvert.SerializeObject(value));
	}
}
