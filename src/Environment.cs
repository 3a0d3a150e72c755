/*
 * Switches the scene between day and night lighting, with or without fog, and publishes the chosen
 * state through a static event and a static field. ChangeEnvironment applies the light, sky dome
 * and fog settings, then records the state and notifies subscribers. SetEnvoinmentAccordingToLevel
 * picks a state from the saved level number and passes it to ChangeEnvironment. Start begins with
 * sunny fog.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public enum EnvironmentStates
    {
        sunny,
        night,
        sunnyFoggy,
        nightFoggy
    };
    public static event System.Action<EnvironmentStates> EnvoirnmentStateChangeEvent;
    /// <summary>
    /// Static, so the last applied state is shared by every instance; the initializer value holds
    /// only until Start runs.
    /// </summary>
    public static EnvironmentStates CurrentEnvironment = EnvironmentStates.sunnyFoggy;
    public GameObject mainLight;
    public GameObject skydome;
    // Use this for initialization
    void Start()
    {
        ChangeEnvironment(EnvironmentStates.sunnyFoggy);
    }
    public void SetEnvoinmentAccordingToLevel()
    {
        // Levels 1 to 4, 7 and 8 get sunny fog, and 5, 6, 9 and 10 get night fog. Levels 11 to 20
        // change nothing and keep the current state. Any other value, including 0 for an unset
        // key, falls to sunny fog.
        switch (PlayerPrefs.GetInt(GameConstants.keyForLevel))
        {
            case 1:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 2:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 3:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 4:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 5:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 6:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 7:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 8:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 9:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 10:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                break;
            case 18:
                break;
            case 19:
                break;
            case 20:
                break;
            default:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
        }
    }
    /// <summary>
    /// Changes the environment using a enum.
    /// </summary>
    /// <param name="env_state">Env_state.</param>
    public void ChangeEnvironment(EnvironmentStates env_state)
    {
        // The foggy cases call Night or day first because both turn fog off, and only the later
        // FogyyEnvironment call leaves fog on, so swapping the order would lose the fog.
        switch (env_state)
        {
            case EnvironmentStates.night:
                Night();
                break;
            case EnvironmentStates.nightFoggy:
                Night();
                FogyyEnvironment();
                break;
            case EnvironmentStates.sunny:
                day();
                break;
            case EnvironmentStates.sunnyFoggy:
                day();
                FogyyEnvironment();
                break;
            default:
                break;
        }
        // The state is stored and the event raised even for a value outside the enum, which
        // matches no case and changes no scene settings.
        CurrentEnvironment = env_state;
        if (EnvoirnmentStateChangeEvent != null)
        {
            EnvoirnmentStateChangeEvent(CurrentEnvironment);
        }
    }
    void FogyyEnvironment()
    {
        RenderSettings.fog = true;
    }
    void Night()
    {
        mainLight.SetActive(false);
        skydome.SetActive(false);
        RenderSettings.fog = false;
    }
    void day()
    {
        mainLight.SetActive(true);
        skydome.SetActive(true);
        RenderSettings.fog = false;
    }
}
