/*
 * Copies the static panel_text into its Text each time its object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeUp : MonoBehaviour {

	public static string panel_text;
	public Text text;

	void OnEnable () {
		text.text = panel_text;
	}
}
