/*
 * Plays one-shot sound effects through one AudioSource, reached by other scripts through a static
 * instance that is created on demand if none has awakened.
 */
using UnityEngine;

public class MySoundManager : MonoBehaviour {

	public AudioSource my_AudioSource;
	public AudioClip fire_Sound;
	public AudioClip button_Sound;
	public AudioClip fire_Sound_AI;
	public AudioClip destroy_Sound;
	public AudioClip perfecty_Sound;
	public AudioClip dying_Sound;
	public AudioClip timeover_Sound;
	public AudioClip hurt_Sound;
	public AudioClip collision_Sound;
	public AudioClip health_Sound;


	public static MySoundManager _Instance;

	//To Access SoundManager in next scripts
	public static MySoundManager Instance
	{
		get
		{
			//check if the SoundManager exits
			if(_Instance == null)
			{
				//yes no exits =>create a new gameObject SoundManager and attach script into
				GameObject newInstance = new GameObject("SoundManager");
				// AddComponent runs Awake at once, so _Instance already holds the new component
				// when it is returned below; the clip fields on this new object stay unassigned.
				newInstance.AddComponent<MySoundManager>().my_AudioSource = newInstance.AddComponent<AudioSource>();
			}
			return _Instance;
		}
	}

	void Awake()
	{
		// Each instance that awakes replaces the stored one, so the latest to wake serves
		// Instance.
		_Instance = this;
	}

	public void PlayFireSound() {
		// PlayOneShot lets overlapping effects share the one source without cutting each other
		// off.
		my_AudioSource.PlayOneShot(fire_Sound);
	}

	public void PlayFireSoundAI() {
		my_AudioSource.PlayOneShot(fire_Sound_AI);
	}

	public void PlayDestroySound() {
		my_AudioSource.PlayOneShot(destroy_Sound);
	}

	public void PlayCollisionSound() {
		my_AudioSource.PlayOneShot(collision_Sound);
	}

	public void PlayHealthSound() {
		my_AudioSource.PlayOneShot(health_Sound);
	}

	public void PlayButtonSound() {
		my_AudioSource.PlayOneShot(button_Sound);
	}

	public void PerfectSound() {
		my_AudioSource.PlayOneShot(perfecty_Sound);
	}

	public void TimeOverSound() {
		my_AudioSource.PlayOneShot(timeover_Sound);
	}
}
