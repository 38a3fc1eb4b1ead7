/*
 * Unlocks level buttons up to the saved progress index and hands the clicked level to the next
 * scene through a static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject[] levels;
	public static int level_index; 
	int check_index;
	
	void Start () {
		GameOver.is_success = false;
		level_index = PlayerPrefs.GetInt ("levels");
		check_index = level_index;
	}

	// Update is called once per frame
	void Update () {

		// Wraps out-of-range values into 0..4, so a saved 7 becomes 0.
		if (check_index > 4) {
						check_index = 0;
				} else if (check_index < 0) {
						check_index = 4;
				}

		for (int i=0; i<levels.Length; i++) {
			
			if(i <= check_index ){
				levels[i].GetComponent<Button>().interactable = true;
				levels[i].transform.GetChild(0).GetComponent<Image> ().enabled = false;
			}else{
				levels[i].GetComponent<Button>().interactable = false;
				levels[i].transform.GetChild(0).GetComponent<Image> ().enabled = true;
			}
		}
	}

	public void BackBtn(){
		Application.LoadLevel (Application.loadedLevel-1);
	}

	public void ButtonClick(int ind){
		check_index = ind;
		level_index = check_index;
		Application.LoadLevel("busSelection");
	}
}
