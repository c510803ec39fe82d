/*
 * Runs the weight throw. Each frame, mouse movement builds up a spin speed that sets the
 * Animator's playback speed, and a single left click throws, turning that speed into a distance
 * score. The score is shown and saved under throwingScore; two seconds later the scoring panel
 * appears, and the Waterbreak scene loads five seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WeightThrow_PlayerControl : MonoBehaviour
{
    public static float ROTATION_SPEED_MAX = 3.0f; //(m/sec)
    private float rotation_speed = 0.3f;            //회전 속도
    private Animator anim;

    public GameObject panel;    // Scoring Panel 오브젝트
    public Text scoreText;      // 총점 출력 Text
    public int score;
    private bool has_thrown;        // has the weight been thrown?

    void Start()
    {
        Cursor.visible = false;     // 마우스 숨기기
        Screen.lockCursor = true;

        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // The four thresholds stack: a frame with movement beyond 15 on either axis adds 0.03 +
        // 0.01 + 0.005 = 0.045 before the decay.
        if (Input.GetAxis("Mouse X") > 5.0f || Input.GetAxis("Mouse X") < -5.0f
            || Input.GetAxis("Mouse Y") > 5.0f || Input.GetAxis("Mouse Y") < -5.0f)
        {
            rotation_speed += 0.03f;
        }
        if (Input.GetAxis("Mouse X") > 10.0f || Input.GetAxis("Mouse X") < -10.0f
            || Input.GetAxis("Mouse Y") > 10.0f || Input.GetAxis("Mouse Y") < -10.0f)
        {
            rotation_speed += 0.01f;
        }
        if (Input.GetAxis("Mouse X") > 15.0f || Input.GetAxis("Mouse X") < -15.0f
            || Input.GetAxis("Mouse Y") > 15.0f || Input.GetAxis("Mouse Y") < -15.0f)
        {
            rotation_speed += 0.005f;
        }
        if (Input.GetAxis("Mouse X") > 20.0f || Input.GetAxis("Mouse X") < -20.0f
            || Input.GetAxis("Mouse Y") > 20.0f || Input.GetAxis("Mouse Y") < -20.0f)
        {
            rotation_speed += 0.001f;
        }

        // The decay is applied per frame and not scaled by deltaTime; a frame with movement
        // between 5 and 10 nets +0.02, and an idle frame nets -0.01.
        rotation_speed -= 0.01f;


        rotation_speed = Mathf.Clamp(rotation_speed, 0, ROTATION_SPEED_MAX);

        // Once thrown, the throw animation keeps its own speed.
        if (!has_thrown)
        {
            anim.speed = rotation_speed;
        }

        if (Input.GetMouseButtonDown(0) && !has_thrown)
        {
            has_thrown = true;
            anim.speed = 1.5f;
            anim.Play("ThrowAnim");           // 조정자가 재생을 요청한 애니메이션의 재생을 시작합니다.
            // Truncates to whole metres: a speed of 2.47 scores 24, and the 3.0 cap limits the
            // score to 30.
            score = (int)(rotation_speed * 10);
            scoreText.GetComponent<Text>().text = score.ToString() + "M";
            StartCoroutine("PanelOn");
            PlayerPrefs.SetInt("throwingScore", score);
        }

        Debug.Log(rotation_speed);

    }

    IEnumerator PanelOn()
    {
        yield return new WaitForSeconds(2f);
        panel.SetActive(true);
        StartCoroutine("NextScene");
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Waterbreak");
    }
}
