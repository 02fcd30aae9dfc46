/*
 * Plays its object's AudioSource on request; Awake publishes it as Instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PlayButtonClickSound()
	{
		GetComponent<AudioSource>().Play();
	}
}
