/*
 * Exposes a static race input that eases toward 1 on each press call and toward 0 on each release
 * call.
 */
using UnityEngine;

public class RaceBreakEvents : MonoBehaviour
{
  
    public static float race;
    bool is_race;
    // Use this for initialization
    void Awake()
    {
        race = 0;
    }

    public void RacePressed()
    {
        is_race = true;
        // From 0: 0.1, then 0.19.
        race = Mathf.Lerp(race, 1, 0.1f);
    }

    public void RaceNotPressed()
    {
        is_race = false;
        race = Mathf.Lerp(race, 0, 0.1f);
    }

    void FixedUpdate()
    {
    }
}
