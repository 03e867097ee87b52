/*
 * Makes an enemy face the player and fire on a repeating timer once the game manager's static
 * checkenemy flag is set, until enemydead becomes true. Start looks up the player, the spawn point
 * and the bullet template by object name and caches components. FixedUpdate counts bulletshoot
 * down and uses ranges of its value to drive, in order, the fire animation and sound, the bullet
 * spawn and the reset to idle.
 */
using UnityEngine;

/// <summary>
/// Handles enemy turning towards and shooting at the player
/// </summary>
public class EnemyBehaviour : MonoBehaviour
{
    GameObject PlayerHeli;
    GameObject Instbullet;
    GameObject bullet;
    Animation enemyanim;
    public bool enemydead;
    public GameObject muzzleflash;
    public AudioSource enemaud;
    int checkanim;
    bool checkenemysound;
    AudioSource EgunSound;
    /// <summary>
    /// Countdown in seconds: the first firing phase starts 2 seconds after the enemy becomes
    /// active, and later ones come every 6 seconds because the reset value is 6.
    /// </summary>
    float bulletshoot = 4f;
    private Transform _transform;
    private RaycastHit hit;
    

	// Use this for initialization
	void Start ()
    {
        checkanim = 0;
        PlayerHeli = GameObject.Find("Player");
        Instbullet = GameObject.Find("Inst");
        bullet = GameObject.Find("Bul");
        enemyanim = GetComponent<Animation>();
        if (muzzleflash)
        {
            muzzleflash.SetActive(false);
        }
        enemaud = GetComponent<AudioSource>();
        checkenemysound = false;
        EgunSound = GetComponent<AudioSource>();
        _transform = transform;
	}

    void FixedUpdate()
    {
        if (enemydead == false)
        {
            if (GameManagerScript.checkenemy == true)
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this drops by real
                // seconds.
                bulletshoot -= Time.deltaTime;

                if (PlayerHeli != null)
                {
                    _transform.LookAt(PlayerHeli.transform.position);
                }
                else
                {
                    PlayerHeli = GameObject.Find("Player");
                    _transform.LookAt(PlayerHeli.transform.position);
                }
                // The firing phase covers the countdown from 2 down to 1; the flag makes the sound
                // start only once per phase, although this block runs every step.
                if (bulletshoot <= 2f && bulletshoot >= 1f)
                {
                    enemyanim.Play("Fire_squat");
                    checkanim = 1;
                    if (muzzleflash)
                    {
                        muzzleflash.SetActive(true);
                    }
                    if (checkenemysound == false)
                    {
                        EgunSound.GetComponent<AudioSource>().Play();
                        enemaud.Play();
                        checkenemysound = true;
                    }
                }
                // This window is only about 0.08 seconds wide, so with a 0.02 second fixed step a
                // few bullets can spawn in one volley.
                if (bulletshoot <= 1.5 && bulletshoot >= 1.42)
                {
                    // Instantiate bullet and send it towards the player.
                    GameObject go = Instantiate(bullet) as GameObject;
                    MonoBehaviour.print(go);
                    // MoveTowards moves at most 100 units from the spawn point, so a player within
                    // that range gets the bullet placed right on them.
                    go.transform.position = Vector3.MoveTowards(Instbullet.transform.position, PlayerHeli.transform.position, 100f);
                    Destroy(go.gameObject, 2f);
                }
                if (bulletshoot <= 0f)
                {
                    if (muzzleflash)
                    {
                        muzzleflash.SetActive(false);
                    }
                    enemyanim.Play("IDLE");
                    // The count restarts at 6 rather than 4, so the next firing phase begins 4
                    // seconds later.
                    bulletshoot = 6f;
                    EgunSound.GetComponent<AudioSource>().Stop();
                    enemaud.Stop();
                    checkenemysound = false;
                }
            }
        }
    }

}
