/*
 * Disables the diamond on any trigger contact; only a Player-tagged collider plays the collect
 * sound and adds to the diamond count.
 */
using UnityEngine;

public class DiamondLoot : MonoBehaviour
{
    ScoreManager smanager;
    SoundManager soundManager;
    // Start is called before the first frame update
    void Start()
    {
        smanager = FindObjectOfType<ScoreManager>();
        soundManager = FindObjectOfType<SoundManager>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            // Stopping first makes a quick second pickup restart the sound from the beginning.
            if (soundManager.CollectDiamondSound.isPlaying)
            {
                soundManager.CollectDiamondSound.Stop();
            }


            soundManager.CollectDiamondSound.Play();


            smanager.UpdateDiamond();
            gameObject.SetActive(false);

        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
