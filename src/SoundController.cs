using UnityEngine;

/// <summary>
/// The game's sounds. Music loops on its own source and the engine on another, which
/// ref_BikerSound mutes; the rest play once. Nothing plays while Constants turns it off.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioClip music, buttonClick, engineIdle, acceleration, deceleration, brake, nitro, response, hit, crash, cash, levelClear;

	private AudioSource musicSource, engineSource, effectsSource;

	void Awake()
	{
		// Three separate sources, so a looping clip never cuts off another. PlayOneShot on the
		// third lets effects overlap.
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.loop = true;
		engineSource = gameObject.AddComponent<AudioSource>();
		engineSource.loop = true;
		effectsSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayInGameMusic()
	{
		// Checked only when music starts, so turning music off later does not stop it here.
		if (!Constants.isMusicOn())
			return;
		musicSource.clip = music;
		musicSource.Play();
	}

	public void ref_BikerSound(bool on)
	{
		// Muting leaves the clip playing, so unmuting resumes it without a restart.
		engineSource.mute = !on;
	}

	public void bikeEngine() { playEngine(engineIdle); }
	public void bikeAceleration() { playEngine(acceleration); }
	public void bikeAcelerationReduce() { playEngine(deceleration); }

	public void PlayButtonClick() { playEffect(buttonClick); }
	public void bikeinstantBrake() { playEffect(brake); }
	public void bikeNitroSound() { playEffect(nitro); }
	public void bikeerResponse() { playEffect(response); }
	public void bikeHit() { playEffect(hit); }
	public void bikeHitCrash() { playEffect(crash); }
	public void cashCollection() { playEffect(cash); }
	public void PlayGameClear() { playEffect(levelClear); }

	void playEngine(AudioClip clip)
	{
		if (!Constants.isSoundOn())
			return;
		// Play restarts the engine sound even when the same clip is already playing.
		engineSource.clip = clip;
		engineSource.Play();
	}

	void playEffect(AudioClip clip)
	{
		if (Constants.isSoundOn())
			effectsSource.PlayOneShot(clip);
	}
}
