/*
 * Watches the player's Health and ends the game as failed once health reaches zero or below. The
 * subscription follows this component's enabled state.
 */
using UnityEngine;


public class HealthManager : MonoBehaviour
{
    public GamePlayManager _GamePlayManager;
    public Health _PlayerHealth;
    private void OnEnable()
    {
        _PlayerHealth.HealthDecreasedEvent += CheckPlayerHealth;
    }
    private void OnDisable()
    {
        _PlayerHealth.HealthDecreasedEvent -= CheckPlayerHealth;
    }
    public void CheckPlayerHealth()
    {
        Debug.Log("Player Health Decreased: " + _PlayerHealth.getHealth());
        if (_PlayerHealth.getHealth() <= 0)
        {
            _GamePlayManager.GameOver(GameOverState.Fail);
        }
    }
    public void ResetHealth()
    {
        // Resetting raises the health event, which re-runs CheckPlayerHealth with full health
        // before play is resumed.
        _PlayerHealth.ResetHealth();
        _GamePlayManager.GameIsPased = false;
    }
}
