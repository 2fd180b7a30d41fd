/*
 * Mutes all game audio through AudioListener.volume whenever this component is enabled.
 */
using UnityEngine;

public class music_controller : MonoBehaviour {
	void OnEnable () {
		AudioListener.volume = 0;

	}
}
