/*
 * Each changeWeatherNow call alternates between rain and clear weather. It switches the rain
 * object and the directional light intensity, and sets the button sprite to the weather the next
 * press will bring. The scene starts clear with light intensity 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeatherManager : MonoBehaviour {

	public Sprite rainImage;
	public Sprite sunImage;
	public Image btnImage;
	public GameObject Rain;
	public GameObject Snow;
	public Light dirctionLight;

	/// <summary>
	/// Holds 0 or 1 and selects the next state in changeWeatherNow.
	/// </summary>
	int COUNTER;


	// Use this for initialization
	void Start () {
		Rain.SetActive (false);
		Snow.SetActive (false);
		dirctionLight.intensity = 1;
	}

	public void changeWeatherNow (){
		switch (COUNTER){
		case 0:
			nowRaining ();
			COUNTER++;
			break;
		case 1:
			nowBrightDay();
			COUNTER = 0;
			break;
		}
		}

	void nowRaining (){
		Rain.SetActive (true);
		Snow.SetActive (false);
		dirctionLight.intensity = 0.6f;
		btnImage.sprite = sunImage;

		}

	void nowSnow (){
		Rain.SetActive (false);
		Snow.SetActive (true);
		dirctionLight.intensity = 0.1f;

		}

	void nowBrightDay (){
		Rain.SetActive (false);
		Snow.SetActive (false);
		dirctionLight.intensity = 1;
		btnImage.sprite = rainImage;
		}

}
