// Stand-in for the game engine's Resources: prefabs the host registers, else files under dataPath/Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Loads assets by path: registered prefabs, .png files as Sprites, .wav files as AudioClips.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string Folder {
			get { return Path.Combine(Application.dataPath, "Resources"); }
		}

		public static Object Load (string path)
		{
			Object found;
			if (loaded.TryGetValue(path, out found)) {
				return found;
			}
			string file = Path.Combine(Folder, path);
			if (File.Exists(file + ".png")) {
				found = LoadSprite(file + ".png");
			} else if (File.Exists(file + ".wav")) {
				byte[] wav = File.ReadAllBytes(file + ".wav");
				found = new AudioClip { name = Path.GetFileName(path), length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) };
			}
			loaded[path] = found;
			return found;
		}

		static Sprite LoadSprite (string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			return new Sprite { name = name, texture = new Texture2D { name = name } };
		}

		public static Object Load (string path, Type type)
		{
			Object found = Load(path);
			return type.IsInstanceOfType(found) ? found : null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// Every asset of that type in the folder, by file name.
		/// </summary>
		public static T[] LoadAll<T> (string path) where T : Object
		{
			List<T> all = new List<T>();
			string folder = Path.Combine(Folder, path);
			if (Directory.Exists(folder)) {
				List<string> files = new List<string>(Directory.GetFiles(folder));
				files.Sort(StringComparer.Ordinal);
				foreach (string file in files) {
					T asset = Load<T>(path + "/" + Path.GetFileNameWithoutExtension(file));
					if (asset != null) {
						all.Add(asset);
					}
				}
			}
			return all.ToArray();
		}
	}
}
