/*
 * Runs a side-scrolling platform game around the player object. Start shuffles four ground pieces
 * named 1 to 4 into a rotated order. Each Update, while the game is running and unpaused, applies
 * jump and gravity, tests landing on the four platforms grid0 to grid3, and moves the bird
 * sideways from keys or touches. The running, speeds, times and highScore fields are shared state
 * that the scroller, obstacle and score scripts read every frame. A fall below y -5 ends the run.
 * The restart button sets a flag that the next Update turns into a scene reload, with an ad on
 * every eleventh restart.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Bird : MonoBehaviour
{
    /// <summary>
    /// Set once an ad has been shown during a restart, so Show is called at most once before the
    /// scene reloads.
    /// </summary>
    bool adshown;
    public bool restarting;

    /// <summary>
    /// Frames since the last gravity step; force drops by one on every fifth frame.
    /// </summary>
    int gravityFrames;
    /// <summary>
    /// True while airborne, and vertical movement by force is applied only then. It starts true so
    /// the bird falls until the landing test succeeds.
    /// </summary>
    bool jumping = true;
    bool left = false;
    bool right = false;
    /// <summary>
    /// Vertical speed in units per second. A jump sets it to 10, and gravity lowers it back to the
    /// resting fall speed of -5, where it stays.
    /// </summary>
    int force = -5;
    /// <summary>
    /// Frames survived while running. The score scripts show it divided by 100, and it feeds the
    /// stored high score.
    /// </summary>
    public int times;
    /// <summary>
    /// Feet height and horizontal extent of the bird, recomputed each frame for the landing test.
    /// </summary>
    float chary;
    float lowerx;
    float upperx;
    public bool running;
    /// <summary>
    /// Obstacle scroll speed, read by ObstacleMover, rising a little every frame of play.
    /// </summary>
    public float speeds = 2;
    public int highScore;
    /// <summary>
    /// Frames spent waiting for an ad during a restart. After 100, the reload goes ahead anyway if
    /// no ad is showing.
    /// </summary>
    int timeout;
    void Start ()
    {
        System.Random rnd = new System.Random();
        // Left edge for the first ground piece; the others follow at offsets 39.5, 79.5 and 119.5.
        int num = -11;
        // Yields 1 to 4 and picks which piece leads. The order is rotated, so pieces 1 to 4 stay
        // in cyclic sequence.
        int ran = rnd.Next(1, 5);

        if (ran == 1)
        {
            GameObject.Find("1").transform.position = new Vector3(num, 0, 0);
            GameObject.Find("2").transform.position = new Vector3(num + 39.5f, 0, 0);
            GameObject.Find("3").transform.position = new Vector3(num + 79.5f, 0, 0);
            GameObject.Find("4").transform.position = new Vector3(num + 119.5f, 0, 0);
        }
        else if (ran == 2)
        {
            GameObject.Find("2").transform.position = new Vector3(num, 0, 0);
            GameObject.Find("3").transform.position = new Vector3(num + 39.5f, 0, 0);
            GameObject.Find("4").transform.position = new Vector3(num + 79.5f, 0, 0);
            GameObject.Find("1").transform.position = new Vector3(num + 119.5f, 0, 0);
        }
        else if (ran == 3)
        {
            GameObject.Find("3").transform.position = new Vector3(num, 0, 0);
            GameObject.Find("4").transform.position = new Vector3(num + 39.5f, 0, 0);
            GameObject.Find("1").transform.position = new Vector3(num + 79.5f, 0, 0);
            GameObject.Find("2").transform.position = new Vector3(num + 119.5f, 0, 0);
        }
        else if (ran == 4)
        {
            GameObject.Find("4").transform.position = new Vector3(num, 0, 0);
            GameObject.Find("1").transform.position = new Vector3(num + 39.5f, 0, 0);
            GameObject.Find("2").transform.position = new Vector3(num + 79.5f, 0, 0);
            GameObject.Find("3").transform.position = new Vector3(num + 119.5f, 0, 0);
        }
        else
        {
            GameObject.Find("1").transform.position = new Vector3(num, 0, 0);
            GameObject.Find("2").transform.position = new Vector3(num + 39.5f, 0, 0);
            GameObject.Find("3").transform.position = new Vector3(num + 79.5f, 0, 0);
            GameObject.Find("4").transform.position = new Vector3(num + 119.5f, 0, 0);

        }

        running = true;
        
    }
	
	void Update ()
    {
        // Movement, input and scoring run only while the game is live and not paused, since pause
        // sets timeScale to 0.
        if (running == true && Time.timeScale == 1)
        {
            // Grows by 0.0005 per frame, so after 2000 frames of play obstacles move at 3 instead
            // of 2.
            speeds = speeds + 0.0005f;
            if (jumping == true)
            {
                transform.Translate(Vector3.up * Time.deltaTime * force);
            }
            if (Input.GetKeyDown("space") && jumping == false)
            {
                jumping = true;
                // The 0.5 nudge lifts the feet out of the landing band before the landing test
                // below. Without it, that test would reset jumping to false in the same frame.
                transform.Translate(Vector3.up * 0.5f);
                force = 10;

            }
            // Gravity step: starting from 10, force falls by one every five frames, so 15 steps or
            // 75 frames bring it back to -5.
            if(force != -5)
            {
                if (gravityFrames == 4)
                {
                    force--;
                    gravityFrames = 0;

                }
                else
                {
                    gravityFrames++;
                }
                
            }

            Vector3 location1 = GameObject.Find("grid0").transform.position;
            Vector3 scale = GameObject.Find("grid0").transform.localScale;
            Vector3 location2 = GameObject.Find("grid1").transform.position;
            Vector3 scale2 = GameObject.Find("grid1").transform.localScale;
            Vector3 location3 = GameObject.Find("grid2").transform.position;
            Vector3 scale3 = GameObject.Find("grid2").transform.localScale;
            Vector3 location4 = GameObject.Find("grid3").transform.position;
            Vector3 scale4 = GameObject.Find("grid3").transform.localScale;
            chary = transform.position.y - 1f;
            lowerx = transform.position.x - 0.5f;
            upperx = transform.position.x + 0.5f;
           
            // Landing band: the feet must be 0.1 to 0.25 above a platform's centre y, and the
            // bird's 1-unit width must overlap the platform's x scale. Example: a platform at x 0,
            // y -2 with scale x 3 needs feet between -1.9 and -1.75 and bird x between -2 and 2.
            if (chary <= (location1.y) + 0.25 && chary >= (location1.y) + 0.1f && upperx >= location1.x - (scale.x / 2) && lowerx <= location1.x + (scale.x / 2))
            {

                jumping = false;

            }
            else if (chary <= (location2.y) + 0.25f && chary >= location2.y + 0.1f && upperx >= location2.x - (scale2.x / 2) && lowerx <= location2.x + scale2.x / 2)
            {
                jumping = false;

            }
            else if (chary <= (location3.y) + 0.25f && chary >= location3.y + 0.1f && upperx >= location3.x - (scale3.x / 2) && lowerx <= location3.x + scale3.x / 2)
            {
                jumping = false;

            }
            else if (chary <= (location4.y) + 0.25f && chary >= location4.y + 0.1f && upperx >= location4.x - (scale4.x / 2) && lowerx <= location4.x + scale4.x / 2)
            {
                jumping = false;

            }
            else
            {
                // Not over any platform, so the bird falls at the current force.
                jumping = true;
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                left = true;
            }
            // The A flag holds until the key is released, giving continuous movement while the key
            // is held.
            if (left == true)
            {
                transform.Translate(Vector3.left * Time.deltaTime * 5f);
            }
            if (Input.GetKeyUp(KeyCode.A))
            {
                left = false;
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                right = true;
            }
            if (right == true)
            {
                transform.Translate(Vector3.right * Time.deltaTime * 5f);
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                right = false;
            }

            // Counted per frame and not scaled by deltaTime, so the score grows with frame rate.
            times++;


            // Touch zones: the left quarter of the screen moves left, the right quarter moves
            // right, and the middle half jumps if the bird is standing.
            foreach (Touch touch in Input.touches)
            {
                if (touch.position.x <= Screen.width / 4)
                {
                    transform.Translate(Vector3.left * Time.deltaTime * 5f);
                }
                if (touch.position.x >= (Screen.width * 3) / 4)
                {
                    transform.Translate(Vector3.right * Time.deltaTime * 5f);
                }
                if (touch.position.x <= (Screen.width * 3) / 4)
                {
                    if (touch.position.x >= Screen.width / 4)
                    {
                        if (jumping == false)
                        {
                            jumping = true;
                            transform.Translate(Vector3.up * 0.5f);
                            force = 10;
                        }
                    }
                }
               

            }
        }
        
        // Runs every frame, even after the run ends, so the stored best keeps up with times.
        if(times >= PlayerPrefs.GetInt("hs"))
        {
            PlayerPrefs.SetInt("hs", times);
        }

        highScore = PlayerPrefs.GetInt("hs");

        // Falling below -5 ends the run. Setting running false stops the play block above as well
        // as the scroll and obstacle scripts.
        if (transform.position.y <= -5f)
        {
            running = false;
            GetComponent<Animator>().Stop();
            GameObject.Find("Gameover").transform.position = Vector3.zero;
        }

        // Hides pause and play by setting their scale to zero, and shows restart.
        if(running == false)
        {
            GameObject.Find("pause").transform.localScale = Vector3.zero;
            GameObject.Find("play").transform.localScale = Vector3.zero;
            GameObject.Find("restart").transform.localScale = Vector3.one;
        }


        if (restarting == true)
        {
            
            // ads counts restarts; after ten plain reloads, the next restart waits for an ad
            // before reloading.
            if (PlayerPrefs.GetInt("ads", 0) == 10)
            {
                timeout++;
                if (Advertisement.IsReady() && adshown == false)
                {
                    Advertisement.Show();
                    adshown = true;
                }
                // Loads start and resets the counter in the same frame the ad is shown.
                if (adshown)
                {
                    PlayerPrefs.SetInt("ads", 0);
                    SceneManager.LoadScene("start");
                }

                // Fallback: after 100 frames with no ad showing, reload without one.
                if (timeout >= 100 && Advertisement.isShowing == false)
                {
                    PlayerPrefs.SetInt("ads", 0);
                    SceneManager.LoadScene("start");

                }

            }
            else
            {
                // Below 10, count this restart and reload at once.
                PlayerPrefs.SetInt("ads", PlayerPrefs.GetInt("ads") + 1);
                SceneManager.LoadScene("start");
            }
           
        } 


    }

    /// <summary>
    /// Freezing timeScale halts the play block in Update, while the high score, game-over and
    /// restart checks still run.
    /// </summary>
    public void pause()
    {

        GameObject.Find("play").transform.localScale = Vector3.one;
        GameObject.Find("pause").transform.localScale = Vector3.zero;
        GameObject.Find("Gameover").transform.position = Vector3.zero;
        Time.timeScale = 0.0f;
    }

    public void play()
    {
        GameObject.Find("pause").transform.localScale = Vector3.one;
        GameObject.Find("play").transform.localScale = Vector3.zero;
        // Moves Gameover back to z -20, undoing the pause's placement at the origin.
        GameObject.Find("Gameover").transform.position = new Vector3(0, 0, -20);
        Time.timeScale = 1.0f;

    }
    /// <summary>
    /// Only sets a flag; the reload and ad handling happen in the next Update.
    /// </summary>
    public void restart()
    {
        restarting = true;
    }

   
}
