using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

	public GameObject game_over;
	float my_time = 120f;
	public Text time;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		my_time -= Time.deltaTime;
		time.text  = my_time.ToString ("000");
		// The format rounds, so this fires once under half a second remains.
		if (time.text == "000") {
			TimeUp.panel_text = "Time Over";
			game_over.SetActive (true);
			Time.timeScale = 0;
		}
	}
}
