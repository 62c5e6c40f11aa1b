/*
 * At start, applies the stored body color to the car material. It then activates only the entry
 * matching SELECTED_VINAL, and an out-of-range index leaves all entries inactive.
 */
using UnityEngine;

public class VinalManager : MonoBehaviour {

	public static int SELECTED_VINAL = 0;
	public static Color SELECTED_COLOR = Color.gray;
	public Material CarBodyMateril;
	public GameObject[] vinals;

	void Awake () {
		}

	void Start (){
		CarBodyMateril.color = SELECTED_COLOR;
		applyVinals (SELECTED_VINAL);
		}

	void applyVinals (int number){
		for (int i = 0; i < vinals.Length; i ++){
			if (i == number){
				vinals[i].SetActive (true);
				}
			else{
				vinals[i].SetActive (false);
				}
			}
		}
	
	}
