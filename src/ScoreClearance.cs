/*
 * When its trigger meets an object tagged Clearance during the PLAY state, plays the score sound
 * and particles and moves the player away through Relocate, which also locks input.
 */
using UnityEngine;

public class ScoreClearance : MonoBehaviour {
    [SerializeField]
    ScoreManager sManager;
    [SerializeField]
    PlayerController player;
    [SerializeField]
    ParticleSystem particle;
    [SerializeField]
    SoundManager soundManager;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Clearance")
        {
            if(GameManager.CurrentGameState == GameManager.GameState.PLAY)
            {
                soundManager.ScoreSound.Play();
                player.Relocate();
                particle.Play();
            }     
        }
    }
}
