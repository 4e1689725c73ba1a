/*
 * Plays the short UI sounds. _instance is made on first use when no SoundManager exists yet: an
 * object named SoundManager with its AudioSource, kept across scenes. play plays the clip of that
 * name from Resources once through the object's AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;

	public static SoundManager _instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SoundManager");
				go.AddComponent<AudioSource>();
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
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>(soundName));
	}
}
