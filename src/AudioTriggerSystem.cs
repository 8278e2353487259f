using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays queued clips on numbered channels (channel 1 is the music) and one-off effects, at the
/// volumes stored in PlayerPrefs "musicLevel" and "sfxLevel" at each moment.
/// </summary>
public class AudioTriggerSystem : MonoBehaviour {

	class Channel {
		public AudioSource source;
		public List<AudioClip> clips = new List<AudioClip>();
		public int index;
		public bool loop;
	}

	static AudioTriggerSystem live;
	List<AudioClip> queue = new List<AudioClip>();
	Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
	AudioSource effects;

	/// <summary>
	/// The live system, else a new GameObject holding one.
	/// </summary>
	public static AudioTriggerSystem instance(){
		if(live == null){
			live = (AudioTriggerSystem)FindObjectOfType(typeof(AudioTriggerSystem));
		}
		if(live == null){
			live = new GameObject("AudioTriggerSystem").AddComponent<AudioTriggerSystem>();
		}
		return live;
	}

	void Awake(){
		live = this;
	}

	public void QueueClip(string name){
		queue.Add(Resources.Load<AudioClip>("audio/" + name));
	}

	/// <summary>
	/// Replaces what the channel played with the queued clips, played in order (repeating when
	/// loop), and empties the queue.
	/// </summary>
	public void PlayQueue(bool loop, int channel){
		Channel c;
		if(!channels.TryGetValue(channel, out c)){
			c = channels[channel] = new Channel{ source = gameObject.AddComponent<AudioSource>() };
		}
		c.clips = queue;
		c.loop = loop;
		c.index = 0;
		queue = new List<AudioClip>();
		SetVolumes();
		c.source.clip = c.clips[0];
		c.source.Play();
	}

	public void PlayClipImmediate(string name){
		if(effects == null){
			effects = gameObject.AddComponent<AudioSource>();
		}
		SetVolumes();
		effects.PlayOneShot(Resources.Load<AudioClip>("audio/" + name));
	}

	void SetVolumes(){
		float sfx = PlayerPrefs.GetFloat("sfxLevel", 1);
		foreach(KeyValuePair<int, Channel> c in channels){
			c.Value.source.volume = c.Key == 1 ? PlayerPrefs.GetFloat("musicLevel", 1) : sfx;
		}
		if(effects != null){
			effects.volume = sfx;
		}
	}

	void Update(){
		SetVolumes();
		foreach(Channel c in channels.Values){
			if(c.source.isPlaying || c.index >= c.clips.Count){
				continue;
			}
			c.index++;
			if(c.index == c.clips.Count && c.loop){
				c.index = 0;
			}
			if(c.index < c.clips.Count){
				c.source.clip = c.clips[c.index];
				c.source.Play();
			}
		}
	}
}
