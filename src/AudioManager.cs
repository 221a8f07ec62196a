/*
 * Plays the game's music and sound effects through four AudioSources on one object, looking clips
 * up by name in ResourcesManager. The PlayerPrefs key Music holds 1 for full volume or 0 for
 * muted: Awake writes 1 when it is missing, Start applies it to the sources and the GUI, and
 * LoadButton toggles it. Effects use PlayOneShot, so they can overlap.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;

	AudioClip[] audioClips;
	AudioSource music;
	AudioSource effects;
	AudioSource player;
	AudioSource train;

	private void Awake() {
		instance = this;

		// The sources are taken by component order, so the object needs at least four, in this
		// order, or the indexing throws.
		AudioSource[] allAudio = GetComponents<AudioSource>();
		music = allAudio[0];
		effects = allAudio[1];
		player = allAudio[2];
		train = allAudio[3];

		if (!PlayerPrefs.HasKey ("Music")) {
			PlayerPrefs.SetInt ("Music", 1);
		}
	}

	void Start () {
		music.clip = ResourcesManager.instance.GetClip("main");
		music.Play ();
		music.loop = true;

		LoadTheAudio ();
	}

	public void LoadTheAudio() {
		// Start calls this after Awake has made sure the key exists, so the read never falls back
		// to GetInt's default of 0.
		int volume = PlayerPrefs.GetInt ("Music");
		GUIManager.instance.UpdateVolume (volume);
		ChangeVolume (volume);
	}

	public void LoadButton() {
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GUIManager.instance.UpdateVolume (1);
			PlayerPrefs.SetInt ("Music", 1);
			ChangeVolume (1);
		} else {
			GUIManager.instance.UpdateVolume (0);
			PlayerPrefs.SetInt ("Music", 0);
			ChangeVolume (0);
		}
	}

	void ChangeVolume(int vol) {
		// change all to the vol, 0 = muted | 1 = play at max volume
		AudioSource[] allAudio = GetComponents<AudioSource>();

		// Every AudioSource on the object gets the int as its volume, so 1 means full and 0
		// silences all of them.
		foreach (AudioSource audio in allAudio) {
			audio.volume = vol;
		}
	}

	public void ChangeMusic(bool isEnd) {
		if (!isEnd) {
			music.clip =  ResourcesManager.instance.GetClip ("background");
			music.Play();
		} else {
			music.clip = ResourcesManager.instance.GetClip ("main");
			music.Play ();
		}
	}

	public void StopMusic() {
		music.Stop ();
	}

	public void Jump(bool isUp) {
		if (isUp) {
			player.PlayOneShot (ResourcesManager.instance.GetClip ("up"));
		} else {
			player.PlayOneShot (ResourcesManager.instance.GetClip ("down"));
		}
	}

	public void Random() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("random"));
	}

	public void Select() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("select"));
	}

	public void CoinPickUp() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("ching"));
	}

	public void CoinsChanged() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("coins"));
	}

	public void Warning() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("warning"));
	}

	public void Crash() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("crash"));
	}

	public void Button() {
		effects.PlayOneShot (ResourcesManager.instance.GetClip ("button"));
	}

	public void Bike() {
		player.PlayOneShot (ResourcesManager.instance.GetClip ("bike"));
	}

	public void Train() {
		train.PlayOneShot (ResourcesManager.instance.GetClip ("train"));
	}

}
