/*
 * Switches the scene between day and night lighting, with or without fog, and broadcasts each
 * switch through a static event. ChangeEnvironment is the single entry point: it toggles the main
 * light, skydome and RenderSettings.fog, records the state in the static CurrentEnvironment and
 * then notifies subscribers. SetEnvoinmentAccordingToLevel maps the saved level number to a state,
 * while Start always applies sunny with fog.
 */
using System;
using UnityEngine;

public class Environment : MonoBehaviour {

    public enum EnvironmentStates { sunny, night, sunnyFoggy, nightFoggy};

    /// <summary>
    /// Static, so it holds the last state applied by any Environment instance and keeps it across
    /// scene loads.
    /// </summary>
    static public EnvironmentStates CurrentEnvironment = EnvironmentStates.sunnyFoggy;

    public static event Action<EnvironmentStates> EnvoirnmentStateChangeEvent;

    public GameObject mainLight;
    public GameObject skydome;
    // Use this for initialization
	void Start () {
        ChangeEnvironment(EnvironmentStates.sunnyFoggy);
	}

    public void SetEnvoinmentAccordingToLevel(){
		// An unset level reads 0 and hits default.
		switch(PlayerPrefs.GetInt(GameConstants.keyForLevel)){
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
			
		// Levels 5, 6, 9 and 10 are night with fog; the other levels up to 10 are sunny with fog.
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
			
		// Levels 11 to 20 leave the current environment unchanged.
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

    public void ChangeEnvironment(EnvironmentStates env_state){
        switch (env_state)
        {
            case EnvironmentStates.night:
                Night();
                break;
            // Night and day both turn fog off, so FogyyEnvironment must run after them for the
            // foggy states to keep their fog.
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
            default: break;

        }

        // Set before the event fires, so a handler that reads CurrentEnvironment sees the new
        // state too.
        CurrentEnvironment = env_state;
        //raise the event to tell every body that the envoirnment has changed
        if(EnvoirnmentStateChangeEvent != null){
            EnvoirnmentStateChangeEvent(CurrentEnvironment);
        }

    }

    void FogyyEnvironment() {
        RenderSettings.fog = true;
        
    }

    void Night() {
		mainLight.SetActive(false);
		skydome.SetActive(false);
        RenderSettings.fog = false;


    }

    void day() {
        
        mainLight.SetActive(true);
        skydome.SetActive(true);
        RenderSettings.fog = false;


    }
}
