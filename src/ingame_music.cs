using UnityEngine;


/// <summary>
/// Unity adds an AudioSource with this component, so one is always present.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour
{
	public AudioClip clip1, clip2;

	void Start () {
	
	}
}
