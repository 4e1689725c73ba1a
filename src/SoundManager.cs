/*
 * Plays the short UI sounds. _instance is made on first use when no SoundManager exists yet: an
 * object named SoundManager, kept across scenes. play loads the clip of that name from Resources
 * and plays it once through the object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;
	public AudioSource audioSource;

	public static SoundManager _instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SoundManager");
				instance = go.AddComponent<SoundManager>();
			}
			return instance;
		}
	}

	void Awake () {
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public void play(string soundName) {
		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		AudioClip clip = Resources.Load<AudioClip>(soundName);
		if (clip != null)
		{
			audioSource.PlayOneShot(clip);
		}
	}
}
