/*
 * Drives the main menu: button handlers pick which panel index is shown or change three two-way
 * settings, and Update applies them every frame. Update activates only the panel matching index,
 * wraps each setting index into 0..1, writes it to PlayerPrefs and refreshes the matching labels
 * and control objects. Start shows a Unity Ads ad if one is ready and restores the saved settings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuEvents : MonoBehaviour
{
 
    public GameObject[] menus;
    /// <summary>
    /// index picks the visible panel; the other three are saved settings, each held to 0 or 1 by
    /// Update.
    /// </summary>
    int index, steer_index, transmission_index, units_index;
    public Text upperPanel_units;
    public GameObject[] controls;
    public Text transmission_text;
    public Text units_text;

    // Use this for initialization
    void Start()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        index = 0;
        // Each setting reads a key that Update also writes, so choices persist across sessions; a
        // key never saved gives 0.
        steer_index = PlayerPrefs.GetInt("steering_controls");
        transmission_index = PlayerPrefs.GetInt("transmission_text");
        units_index = PlayerPrefs.GetInt("units_text");
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < menus.Length; i++)
        {
            if (i == index)
            {
                menus[i].SetActive(true);
            }
            else
            {
                menus[i].SetActive(false);
            }
        }


        /*************** Settings ****************/
        if (steer_index > 1)
        {
            // Wraps around: pressing right from 1 gives 2, which becomes 0, and left from 0 gives
            // -1, which becomes 1.
            steer_index = 0;
        }
        else if (steer_index < 0)
        {
            steer_index = 1;
        }

        if (steer_index == 0)
        {
            PlayerPrefs.SetInt("steering_controls", 0);
        }
        else if (steer_index == 1)
        {
            PlayerPrefs.SetInt("steering_controls", 1);
        }
        // Only the control object whose position equals the steering index is active.
        for (int i = 0; i < controls.Length; i++)
        {
            if (i == steer_index)
            {
                controls[i].SetActive(true);
            }
            else
            {
                controls[i].SetActive(false);
            }
        }

        if (transmission_index > 1)
        {
            transmission_index = 0;
        }
        else if (transmission_index < 0)
        {
            transmission_index = 1;
        }
        if (transmission_index == 0)
        {
            transmission_text.text = "Auto";
            PlayerPrefs.SetInt("transmission_text", 0);
        }
        else if (transmission_index == 1)
        {
            transmission_text.text = "Manual";
            PlayerPrefs.SetInt("transmission_text", 1);
        }

        if (units_index > 1)
        {
            units_index = 0;
        }
        else if (units_index < 0)
        {
            units_index = 1;
        }
        if (units_index == 0)
        {
            units_text.text = "KMH";
            PlayerPrefs.SetInt("units_text", 0);
        }
        else if (units_index == 1)
        {
            PlayerPrefs.SetInt("units_text", 1);
            units_text.text = "MPH";
        }

        // Runs after the units label is set so the upper panel copies this frame's text.
        upperPanel();
        // Escape returns to the main panel (index 0) while held.
        if (Input.GetKey(KeyCode.Escape))
        {
            index = 0;
        }

    }

    /// <summary>
    /// Unknown names and the two sound names do nothing.
    /// </summary>
    public void events(string name){
		if (name == "levelSelection"){
			Application.LoadLevel("LevelSelection");
		}
		else if (name == "setting"){
			index = 1;
		}
		else if (name == "howtoplay"){
			index = 2;
		}
		else if (name == "moregames"){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=QuavoNix%20World&hl=en");
		}
		else if (name == "exit"){
			index = 3;
		}
		else if (name == "soundOff"){
		}
		else if (name == "soundOn"){
		}
		else if (name == "main_back"){
			index = 0;
		}
		else if (name == "main_back2"){
			// Returns to the main panel and quits the application.
			index = 0;
			Application.Quit();
		}
		else if (name == "yes"){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=QuavoNix%20World&hl=en");
		}
	}

	public void upperPanel(){
		upperPanel_units.text = units_text.text;
	}

	/// <summary>
	/// Only nudges an index by one; Update wraps and saves it on the next frame.
	/// </summary>
	public void settings(string name){
		if (name == "steer_right"){
			steer_index ++;
		}
		else if (name == "steer_left"){
			steer_index --;
		}
		else if (name == "trans_right"){
			transmission_index ++;
		}
		else if (name == "trans_left"){
			transmission_index --;
		}
		else if (name == "units_left"){
			units_index --;
		}
		else if (name == "units_right"){
			units_index ++;
		}
	}
}
