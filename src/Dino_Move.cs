/*
 * Runs the player. Each live frame it pushes the body along z, jumps on Space or a stationary
 * touch while grounded, and raises the score. Collisions set the grounded and dead flags that
 * Update reads. Once dead, Update counts the game, may show an ad, saves a higher score and shows
 * the death menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Dino_Move : MonoBehaviour
{

    public Rigidbody rb;
    public Animator dinoanim;
    public Text scoreText;

    private float speed = 1f;
    private float score;

    /// <summary>
    /// Next score threshold. It rises by 100 each time it is reached, giving one sound and one
    /// speedup per hundred points.
    /// </summary>
    private int curHundredscore = 100;

    public AudioSource hundredSound;
    public AudioSource jumpSound;

    public GameObject DeathMenu;
    public Text scoreTexttwo;
    public Text highscoreText;
    public Text gamehighscoreText;
    public GameObject Dino;

    void Start()
    {
        dinoanim.SetTrigger("Run");
        DeathMenu.SetActive(false);
        gamesplayedActive = true;
    }

    private bool isGrounded;
    private bool isDead;

    private int gamesplayed;
    /// <summary>
    /// Cleared after the first dead frame, so Gameplay is incremented once per run even though the
    /// dead branch repeats every frame.
    /// </summary>
    private bool gamesplayedActive;

    void Update()
    {
        highscoreText.text = PlayerPrefs.GetInt("Highscore").ToString();
        gamehighscoreText.text = PlayerPrefs.GetInt("Highscore").ToString();

        if (isDead == false)
        {

            // Forward rate is 7 units per second times speed, for example 7.7 after the first
            // hundred points.
            rb.MovePosition(transform.position + new Vector3(0, 0, 7) * Time.deltaTime * speed);

            if (isGrounded == true)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    jumpSound.Play();
                    rb.velocity = new Vector3(0, 15, 0);
                    isGrounded = false;
                }

                // The grounded check is outside this loop, so several stationary touches in one
                // frame each replay the sound.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                    {

                        jumpSound.Play();
                        rb.velocity = new Vector3(0, 15, 0);
                        isGrounded = false;

                    }
                }
            }

            // Added per frame, not per second: at 60 fps this is about 12 points a second.
            score += 0.2f;
            scoreText.text = ((int)score).ToString();

            if (score >= curHundredscore)
            {
                curHundredscore += 100;
                hundredSound.Play();
                speed += 0.1f;
            }
            
        }


        if (isDead == true)
        {
            if(gamesplayedActive == true)
            {
                gamesplayed = PlayerPrefs.GetInt("Gameplay") + 1;
                PlayerPrefs.SetInt("Gameplay", gamesplayed);
                gamesplayedActive = false;
            }

            // Checked every dead frame. ShowAd zeroes the counter only when an ad is ready, so it
            // retries until one shows.
            if(PlayerPrefs.GetInt("Gameplay") >= 5)
            {
                ShowAd();
            }
            
            dinoanim.ResetTrigger("Run");
            dinoanim.SetTrigger("Dead");
            dinoanim.speed = 25;

            if(((int)score) > PlayerPrefs.GetInt("Highscore"))
            {
                PlayerPrefs.SetInt("Highscore", ((int)score));
            }

            scoreTexttwo.text = ((int)score).ToString();
            DeathMenu.SetActive(true);
            Dino.SetActive(false);
        }

    }



    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "ground")
        {
            isGrounded = true;
            Debug.Log("Grounded");
        }

        if (col.gameObject.tag == "cactus")
        {
            isDead = true;
            Debug.Log("Dead");
        }
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            PlayerPrefs.SetInt("Gameplay", 0);
            Advertisement.Show();
        }
    }
}
