using UnityEngine;
using System;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Applied once per physics step and not scaled by time, so speed follows the fixed timestep.
    /// </summary>
    float SQUARE_VELOCITY = 0.1f;
    private GameObject partSystem;

    /// <summary>
    /// 0 = idle, 1 = last moved right, 2 = last moved left. A move is counted only when moving
    /// starts or changes direction.
    /// </summary>
    private int movedDetection;

    void Start() {
        partSystem = GameObject.Find("Particle System");
        // Reset on spawn, so the stats cover one attempt only.
        StatsManager.statsMoves = 0;
        StatsManager.statsDistance = 0;
    }

    void FixedUpdate()
    {

        //if cursor is on screen and the game is not hit a winning or losing stage
        if (Input.GetMouseButton(0) && Time.timeScale == 1)
        {
            //if the player is clicking on the screen
            if (Input.mousePosition.y < Screen.height - (Screen.height / 10))
            {
                //if the player clicks on the right side, move right
                if (Input.mousePosition.x > Screen.width / 2)
                {
                    // Keeps the square inside x = -3..3. With scale 1 it stops stepping once its
                    // centre passes 2.5.
                    if ((GetComponent<Rigidbody2D>().transform.position.x < 3 - GetComponent<Rigidbody2D>().transform.localScale.x / 2))
                    {
                        GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x + SQUARE_VELOCITY, GetComponent<Rigidbody2D>().transform.position.y);

                        //set the rock particle system to where the player is and also set it to rotate the correct way
                        partSystem.transform.position = new Vector3(GetComponent<Rigidbody2D>().position.x, GetComponent<Rigidbody2D>().position.y, 0);
                        partSystem.SetActive(true);
                        partSystem.transform.rotation = Quaternion.Euler(new Vector3(90,270,0));

                        //move detection
                        if (movedDetection == 0 || movedDetection == 2)
                        {
                            StatsManager.statsMoves++;
                            movedDetection = 1;
                        }
                        // Counts steps of 0.1, not world units.
                        StatsManager.statsDistance++;

                    }
                }

                //same as above, but, other side
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    if ((GetComponent<Rigidbody2D>().transform.position.x  > -3 + GetComponent<Rigidbody2D>().transform.localScale.x / 2))
                    {
                        GetComponent<Rigidbody2D>().transform.position = new Vector2(GetComponent<Rigidbody2D>().transform.position.x - SQUARE_VELOCITY, GetComponent<Rigidbody2D>().transform.position.y);
                        partSystem.transform.position = new Vector3(GetComponent<Rigidbody2D>().position.x, GetComponent<Rigidbody2D>().position.y, 0);
                        partSystem.SetActive(true);
                        partSystem.transform.rotation = Quaternion.Euler(new Vector3(90, 90, 0));
                        if (movedDetection == 0 || movedDetection == 1)
                        {
                            StatsManager.statsMoves++;
                            movedDetection = 2;
                        }
                        StatsManager.statsDistance++;
                    }
                }
            }
            else
            {
                //for turning off the stones after not moving
                partSystem.SetActive(false);
                // Touches in the top tenth of the screen don't move the player and end the current
                // move.
                movedDetection = 0;
            }

        }
        else
        {
            // Releasing or pausing resets the direction, so the next press counts as a new move.
            partSystem.SetActive(false);
            movedDetection = 0;
        }

    }
	
	void OnCollisionEnter2D(Collision2D coll)
	{
        //if the red player collides with water, then game over -> goes to random end scene or end scene (scripts)
		if (coll.gameObject.tag == "Red")
		{
            Time.timeScale = 0; //makes sure objects don't do anything weird while transitioning into a scene

            Destroy(coll.collider.gameObject); //remove the player

            if (!SetRandom.random)
            {
                Application.LoadLevel("end scene");
            } else
            {
                // Random mode scores survival time rounded to 2 decimals. GetFloat returns 0 when
                // no best time exists, so any positive time sets the first record.
                double scoreTime = Math.Round(Time.timeSinceLevelLoad, 2);
                StatsManager.statsScoreTime = scoreTime;
                if (scoreTime > PlayerPrefs.GetFloat("bestTime"))
                {
                    PlayerPrefs.SetFloat("bestTime", (float)scoreTime);
                }
                Application.LoadLevel("random end scene");
            }
		}

        //if the player touches the lily pad object, goal reached -> next level scene (script)
		else if (coll.gameObject.tag == "Green")
		{
            // A timeScale of 0 also stops FixedUpdate, so no input is handled during the scene
            // change.
            Time.timeScale = 0;
            //set the collider object to move outside of the visible screen
            coll.collider.gameObject.transform.position = new Vector3(-10,-10,-10);
            //winning the newest level unlocks the next one
            if (LevelManager.selectedLevel == LevelManager.newestLevel)
            {
                // Only winning the newest level advances progress; replaying an older one changes
                // nothing.
                LevelManager.newestLevel++;
                // Integer division puts levels 1-9 in stage 1 and 10-18 in stage 2. For example,
                // 10 gives (9 / 9) + 1 = 2.
                LevelManager.newestStage = (LevelManager.newestLevel - 1) / 9 + 1;
                LevelManager.saveData();
            }
            Application.LoadLevel("next level scene"); //play level done scene
		}
	}
}
