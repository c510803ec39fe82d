/*
 * Runs the rowing round. A coroutine chain counts down 3, 2, 1, shows the start image, then
 * reveals the score and takes 2 off it each second. The moveOn flag gates Update, where a fast
 * upward mouse stroke holds the boat speed and anything else lets it decay. Touching a trigger
 * tagged FINISH stops the countdown of the score, halts movement, shows and saves what is left,
 * and loads the next scene five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour
{
    public static float BOAT_SPEED_MAX = 5.0f; //(m/sec)
    public Image startImage;
    public Image endImage;
    public Text countDownText;
    public Text scoreText;
    public Text scoreText1;
    public int countNumber = 3;
    public int scoreNumber = 100;
    private int score = 100;
    public bool moveOn;
    public Text lastScoreText;

    public AudioClip PushSound;
    public AudioClip PullSound;

    public AudioSource push_audio;
    public AudioSource pull_audio;

    private float boat_speed;           //보트의 이동속도 (m/초);
    private bool is_pulling;            //현재 당기는 중인가? 
    private Animator anim;

    void Start()
    {
        StartCoroutine("CountDown");

        boat_speed = 0;

        Cursor.visible = false;     // 마우스 숨기기
        // The cursor is hidden and locked here, and the score screen's ShowScore frees it again.
        Screen.lockCursor = true;   // 마우스 화면 밖으로 못나가게

        push_audio = gameObject.AddComponent<AudioSource>();
        pull_audio = gameObject.AddComponent<AudioSource>();

        anim = GetComponent<Animator>();
    }

    void Update()
    {

        if (moveOn)
        {
            // Mouse Y is the per-frame mouse delta, so only a fast upward stroke gets past 10; a
            // value of exactly 10 matches neither branch and leaves is_pulling as it was.
            if (Input.GetAxis("Mouse Y") > 10.0f)   // 현재 마우스 움직임의 양이 10보다 크다면
            {
                is_pulling = true;  // 현재 노를 젓는중이라고 하고

                anim.Play("row"); // 조정자가 재생을 요청한 애니메이션의 재생을 시작합니다.
            }
            
            else if (Input.GetAxis("Mouse Y") < 10.0f)
            {
                is_pulling = false;

                // Between -10 and 10 the stroke only ends pulling, while a fast downward stroke
                // also switches to the stop animation.
                if (Input.GetAxis("Mouse Y") < -10.0f)
                {
                    anim.Play("stop"); 
                }
            }
            
            if (boat_speed >= 0)
            {
                if (is_pulling)
                {
                    // Pulling sets a fixed speed rather than adding, so speed never exceeds 1.2
                    // and the 5.0 cap is never reached.
                    boat_speed = 1.2f;     // move code
                }
                else
                {
                    // Coasting loses 0.6 per second, so from 1.2 the boat stops after about 2
                    // seconds.
                    boat_speed -= 0.6f * Time.deltaTime;       // Decrease code
                }
            }

            // Keeps the coasting decay from taking the speed below zero, so the boat never drifts
            // backward.
            boat_speed = Mathf.Clamp(boat_speed, 0, BOAT_SPEED_MAX);

            // Moves along the boat's local y axis; at a speed of 1.2 and 60 frames a second, that
            // is about 0.02 units per frame.
            transform.Translate(new Vector3(0f, boat_speed * Time.deltaTime, 0));
        }

    }
   
    IEnumerator CountDown() // count가 줄어들면서 text 변경 
    {
        yield return new WaitForSeconds(1f);
        countNumber--;
        countDownText.GetComponent<Text>().text = countNumber.ToString();

        yield return new WaitForSeconds(1f);
        countNumber--;
        countDownText.GetComponent<Text>().text = countNumber.ToString();

        yield return new WaitForSeconds(1f);
        countDownText.GetComponent<Text>().enabled = false;

        // StartImageOn runs up to its first wait before returning, so the start image is already
        // on when moveOn lets the player row.
        StartCoroutine("StartImageOn");

        moveOn = true;

    }

    IEnumerator StartImageOn()
    {
        startImage.GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(1f);
        startImage.GetComponent<Image>().enabled = false;

        scoreText.GetComponent<Text>().enabled = true;
        scoreText1.GetComponent<Text>().enabled = true;

        StartCoroutine("ScoreDown");
    }

    IEnumerator ScoreDown()
    {
        yield return new WaitForSeconds(1f);
        // Starting from 100 and losing 2 each second, the score reaches 0 after 50 ticks, and the
        // loop ends there.
        while(scoreNumber > 0)
        {
            scoreNumber = scoreNumber - 2;
            scoreText.GetComponent<Text>().text = scoreNumber.ToString();
            yield return new WaitForSeconds(1f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "FINISH")
        {
            endImage.GetComponent<Image>().enabled = true;

            // Stopping by name works because ScoreDown was started by name, and it freezes
            // scoreNumber at its value on arrival.
            StopCoroutine("ScoreDown");

            scoreText.GetComponent<Text>().enabled = false;
            scoreText1.GetComponent<Text>().enabled = false;
            moveOn = false;

            lastScoreText.GetComponent<Text>().text = "Your score is " + scoreNumber.ToString();
            lastScoreText.GetComponent<Text>().enabled = true;

            // Waterbreak_ShowScore reads this key to build the total.
            PlayerPrefs.SetInt("rowingScore", scoreNumber);

            StartCoroutine("NextScene");
        }

    }
    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("ThrowingTuto");
        
    }
}
