/*
 * Gives its GameObject an AudioSource of its own in Awake and plays named clips from Resources
 * through it, so PlaySound works only after Awake has run.
 */
using UnityEngine;

namespace EscapeEngine
{
	public class AudioManager : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		private AudioSource audioSource = null;
		//-----------------------------------------------------------------------------
		private void Awake()
		{
			// The source is added rather than looked up, so this manager never shares a source
			// that the object already had.
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		//-----------------------------------------------------------------------------
		// Plays the clip of that name from Resources once; nothing plays when there is none.
		public void PlaySound(string soundName)
		{
			// Load returns null when the path is missing or the asset there is not an AudioClip.
			AudioClip clip = Resources.Load(soundName, typeof(AudioClip)) as AudioClip;
			if (clip != null)
			{
				// PlayOneShot lets sounds overlap on the one source instead of cutting each other
				// off.
				audioSource.PlayOneShot(clip);
			}
		}
		//-----------------------------------------------------------------------------
	}
}
