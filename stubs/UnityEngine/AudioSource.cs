// Stand-in for the game engine's AudioSource: keeps what plays, since when and how loud; makes no sound.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays a clip (or one-shots); a clip plays until its length has passed unless it loops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		[System.NonSerialized] float startTime = -1;
		[System.NonSerialized] internal List<KeyValuePair<AudioClip, float>> shots = new List<KeyValuePair<AudioClip, float>>();
		[System.NonSerialized] List<float> shotTimes = new List<float>();

		public bool isPlaying {
			get { return clip != null && startTime >= 0 && (loop || Time.time - startTime < clip.length); }
		}

		public void Play ()
		{
			startTime = Time.time;
		}

		public void Stop ()
		{
			startTime = -1;
		}

		public void PlayOneShot (AudioClip shot, float volumeScale = 1)
		{
			shots.Add(new KeyValuePair<AudioClip, float>(shot, volumeScale));
			shotTimes.Add(Time.time);
		}

		/// <summary>
		/// Drops the one-shots that have ended.
		/// </summary>
		internal List<KeyValuePair<AudioClip, float>> PlayingShots ()
		{
			for (int i = shots.Count - 1; i >= 0; i--) {
				if (shots[i].Key == null || Time.time - shotTimes[i] >= shots[i].Key.length) {
					shots.RemoveAt(i);
					shotTimes.RemoveAt(i);
				}
			}
			return shots;
		}
	}
}
