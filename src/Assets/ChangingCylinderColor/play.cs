using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class play : MonoBehaviour {

	public static bool green = false;
	public static bool red = false;
	public static bool blue = false;
	public static bool pink = false;
	public static bool yellow = false;



	public GameObject level_complete;

	public GameObject paused_window;
	public GameObject GameOver;

	public GameObject green_cylinder;
	public GameObject red_cylinder;
	public GameObject blue_cylinder;
	public GameObject pink_cylinder;
	public GameObject yellow_cylinder;

	public AudioClip btn_click;



	void Start () {
		
		Time.timeScale = 1;

	}
	void Update () {
		if (yellow)
		{
			yellow_cylinder.SetActive(true);
			yellow = false;
		}

		if (red)
		{
			red_cylinder.SetActive (true);
			red = false;
		}

		if (pink)
		{
			pink_cylinder.SetActive (true);
			pink = false;
		}


		if (green)
			{
				green_cylinder.SetActive (true);
				green = false;
			}

	}
	public void OnTriggerEnter(Collider col){


		
		if (col.gameObject.tag == "green"){
			AudioSource.PlayClipAtPoint (btn_click,transform.position);
			level_complete.SetActive(true);
			Time.timeScale = 0;

			int count = PlayerPrefs.GetInt ("count");

			if (Application.loadedLevel > count) {

				count += 1;
			}
			PlayerPrefs.SetInt ("count", count);

		}
		if (col.gameObject.tag == "game_over") {
			TimeUp.panel_text = "You fell into water";
			GameOver.SetActive(true);
			Time.timeScale = 0;
			StartCoroutine (waitADDs ());
		}
			
		if (col.gameObject.tag == "red") {
			
			AudioSource.PlayClipAtPoint (btn_click,transform.position);
			StartCoroutine (Waiting_red ());
		}
		if (col.gameObject.tag == "blue") {
			
			AudioSource.PlayClipAtPoint (btn_click,transform.position);
			StartCoroutine (Waiting_blue ());
		}
		if (col.gameObject.tag == "pink") {
			
			AudioSource.PlayClipAtPoint (btn_click,transform.position);
			StartCoroutine (Waiting_pink ());
		}
		if (col.gameObject.tag == "yellow") {
			
			AudioSource.PlayClipAtPoint (btn_click,transform.position);
			StartCoroutine (Waiting_yellow ());
		}
	}

	public void paused(){
		paused_window.SetActive (true);
		Time.timeScale = 0;
	}
	public void resume(){
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
		paused_window.SetActive (false);
		Time.timeScale = 1;
	}

	public void menu(){
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
		Application.LoadLevel (0);
		Time.timeScale = 1;

	}
	public void restart(){
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;

	}
	public void next(){
		if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}
		Application.LoadLevel (Application.loadedLevel+1);
		Time.timeScale = 1;

	}

	IEnumerator Waiting_blue(){
		yield return new WaitForSeconds(.5f);
		blue_cylinder.SetActive (false);

		yellow = true;
	}
		IEnumerator Waiting_yellow(){
		yield return new WaitForSeconds(.5f);
		yellow_cylinder.SetActive (false);

		red = true;
		}

		IEnumerator Waiting_red(){
		yield return new WaitForSeconds(.5f);
		red_cylinder.SetActive (false);

		pink = true;
		}

		IEnumerator Waiting_pink(){
		yield return new WaitForSeconds(.5f);
		pink_cylinder.SetActive (false);

		green = true;
		}


	IEnumerator waitADDs(){
		yield return new WaitForSeconds(2f);

	}
}
