/*
 * Runs the main menu. Start resets the time scale and hides the loading panel after five seconds,
 * and Escape opens the quit panel. Each button handler plays the click clip at this object's
 * position, then loads scene 2, opens a page, toggles sound or quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class main_menu_scripts : MonoBehaviour {

	public GameObject quite_panel;
	public GameObject loading_panel;
	public Sprite[] sound_img;
	public GameObject sound_btn;
	private bool muted=false;
	public AudioClip btn_click;

	void Start () {
		// Time.timeScale stays at 0 after the timer's game over, so it is reset here.
		Time.timeScale = 1;
		StartCoroutine (loading_screen ());
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			quite_panel.SetActive (true);
		}
	}


	public void play(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.LoadLevel (2);
	}

	public void more(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=WeltaRen+Inc");
	}

	public void rateus(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.OpenURL ("");
	}


	public void sound(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);

		if (muted == false) {
			// Index 1 is the muted icon and index 0 the unmuted one, so sound_img needs at least
			// two sprites.
			sound_btn.GetComponent<Image> ().sprite = sound_img [1];
			AudioListener.volume = 0;
			PlayerPrefs.SetInt ("sound",0);
			muted = true;

		} else {
			AudioListener.volume = 1;
			sound_btn.GetComponent<Image> ().sprite = sound_img [0];
			PlayerPrefs.SetInt ("sound",1);
			muted = false;
		}

	}

	public void icon1(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.OpenURL ("");
	}

	public void icon2(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.OpenURL ("");
	}

	public void yes(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		Application.Quit ();
	}

	public void no(){
		AudioSource.PlayClipAtPoint (btn_click,transform.position);
		// Reloading the current scene closes the quit panel.
		Application.LoadLevel (Application.loadedLevel);
	}
	IEnumerator loading_screen(){
		yield return new WaitForSeconds (5f);
       loading_panel.SetActive (false);
	}
}
