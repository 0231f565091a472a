using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnCollision : MonoBehaviour
{
    public AudioClip scubasong; // Assign the sound clip in the Inspector
    public AudioClip intro;
    private AudioSource audioSource;

    void Start()
    {
        // Get the AudioSource component attached to this GameObject
        audioSource = GetComponent<AudioSource>();
        if(intro != null){
            // PlayOneShot lets the song play over the intro rather than stopping it.
            audioSource.PlayOneShot(intro); // Play the intro sound clip
        }
    }

    /// <summary>
    /// Play() restarts the song on each entry instead of layering another copy.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Check if the collider has the specified tag
        if (other.gameObject.CompareTag("capsulebody"))
        {
            // Play the sound clip on the AudioSource
            audioSource.clip = scubasong;
            audioSource.Play();
            Debug.Log("DO THE SONG");
        }
    }

}
