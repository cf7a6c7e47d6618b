using UnityEngine;

/// <summary>
/// Plays the menu's sounds through one source, muted while iSoundStatus is 1.
/// </summary>
public class SoundsManager : MonoBehaviour
{
   public static SoundsManager _instance;
   public AudioSource audioSource;
   public AudioClip[] clips;

   void Awake()
   {
      _instance = this;
   }

   public void PlaySound(int index)
   {
      audioSource.PlayOneShot(clips[index]);
   }

   public void SetAudioSourceStatus()
   {
      audioSource.mute = MyStaticVariables.iSoundStatus == 1;
   }
}
