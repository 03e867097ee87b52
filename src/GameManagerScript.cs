/*
 * Runs a timed intro flight and then switches the scene into gameplay. Start resets the static
 * flags, shows the intro helicopter and camera, hides the player and HUD, and looks up the objects
 * to move for the loaded scene. FixedUpdate counts starttimer down from 7 while flying StartHeli
 * forward. Once the timer reaches zero, it sets checkfollow and checkenemy for other scripts to
 * read, swaps cameras and helicopters, shows the HUD and moves scene objects on every step. skip()
 * zeroes the timer, so the switch happens on the next step.
 */
using UnityEngine;

/// <summary>
/// Handles changes in player's gameplay
/// </summary>
public class GameManagerScript : MonoBehaviour
{
    public GameObject PlayerHeli, StartHeli;
    GameObject Target;
    GameObject[] Target2;
    GameObject Target3;

    public GameObject cam1;
    public GameObject cam2, shootbtn, pausebtn, enemycount, coinscount,health,healthbg,Skip;
    float starttimer;
    float speedchangetimer;
    float trainspeed;
    float playerspeed;
    public static bool checkfollow;
    /// <summary>
    /// Static fields keep their values across a scene load, so Start must set both back to false
    /// each time a level begins.
    /// </summary>
    public static bool checkenemy;

	void Start ()
    {
        Time.timeScale = 1f;
        checkfollow = false;
        checkenemy = false;
        starttimer = 7f;
        speedchangetimer = 10f;
        trainspeed = 8f;
        playerspeed = 8f;
        PlayerHeli.SetActive(false);
        StartHeli.SetActive(true);
        cam1.SetActive(true);
        cam2.SetActive(false);
        shootbtn.gameObject.SetActive(false);
        Skip.SetActive(true);
        pausebtn.gameObject.SetActive(false);
        enemycount.SetActive(false);
        coinscount.SetActive(false);
        health.SetActive(false);
        healthbg.SetActive(false);
        
        if (Application.loadedLevelName == "TrainEnvi")
        {
            Target = GameObject.Find("Train");
            Target3 = GameObject.Find("ENe");
        }

        else if (Application.loadedLevelName == "HighwayEnvi")
        {
            Target2 = GameObject.FindGameObjectsWithTag("Vehicles");
        }
        
	}


	void FixedUpdate ()
    {
        starttimer -= 1 * Time.deltaTime;
        StartHeli.transform.Translate(Vector3.forward * 10 * Time.deltaTime);
        
        if (starttimer <= 0)
        {
            checkfollow = true;
            checkenemy = true;
            cam1.SetActive(false);
            cam2.SetActive(true);
            Skip.SetActive(false);
            PlayerHeli.SetActive(true);
            StartHeli.SetActive(false);
            shootbtn.gameObject.SetActive(true);
            pausebtn.gameObject.SetActive(true);
            enemycount.SetActive(true);
            coinscount.SetActive(true);
            health.SetActive(true);
            healthbg.SetActive(true);
            // Holding the timer at zero keeps this branch running on every later step, which keeps
            // the scene objects moving; the activation calls simply repeat.
            starttimer = 0f;

            if (Application.loadedLevelName == "TrainEnvi")
            {
                Target.transform.Translate(Vector3.right * trainspeed * Time.deltaTime);
                PlayerHeli.transform.Translate(Vector3.forward * playerspeed * Time.deltaTime);
                Target3.transform.Translate(Vector3.right * trainspeed * Time.deltaTime);
            }

            if (Application.loadedLevelName == "HighwayEnvi")
            {
                // The player moves forward at 8 units per second while each tagged vehicle moves
                // backward along its own axis at the same speed.
                PlayerHeli.transform.Translate(Vector3.forward * playerspeed * Time.deltaTime);

                foreach (GameObject vehicle in Target2)
                {
                    vehicle.transform.Translate(Vector3.back * trainspeed * Time.deltaTime);
                }
            }

            if(Application.loadedLevelName == "WaterEnvi")
            {
                // In the water scene the player is moved by the hoMove component instead of a
                // direct translate.
                PlayerHeli.GetComponent<hoMove>().enabled = true;
            }
            
        }
        
    }

    public void skip()
    {
        starttimer = 0f;
    }
}
