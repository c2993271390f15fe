/*
 * Plays the click clip once through the AudioSource on the same object; Awake sets the static
 * Instance.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Instance;

	public AudioClip _buttonClick;

	void Awake()
	{
		Instance = this;
	}

	public void OnButtonClick()
	{
		GetComponent<AudioSource>().PlayOneShot(_buttonClick);
	}
}
