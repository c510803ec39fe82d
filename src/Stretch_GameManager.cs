using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Typing game: match the shown sentence exactly within 30 seconds for 10 points each, alternating
/// sides.
/// </summary>
public class Stretch_GameManager : MonoBehaviour
{
    public Sprite leftSpr;            // 스트레칭 왼쪽, 오른쪽 이미지
    public Sprite rightSpr;
    public Image character;          // 캐릭터 이미지

    public string compareA;          // 문장 비교 스트링
    public string compareB;
    public string[] sentance;        // 문장
    public bool submitOn;            // 문장 비교 bool
    public Image oImage;             // O 이미지
    public Image xImage;             // X 이미지

    public int time = 30;            // 게임 시간
    public int scoreCount;           // 점수
    public int enterCount;           // 입력된(엔터) 문장의 개수
    public int randomCount;      // 보이는 문장의 개수
    public int sentanceCount;        // 문장의 개수

    public Image endImage;          // 끝나면 나오는 image
    public Text timerText;           // 타이머 Text
    public Text scoreText;           // 점수 Text
    public Text sentanceText;        // 문장 Text
    public GameObject inputField;    // 입력창  InputField
    public Text fieldText;           // 입력칸 내부의 Text
    public Text lastScore;           // 몇점인지 보여줌

    void Start()
    {
        sentance = new string[10];

        sentance[0] = "when did you exercise last time?";
        sentance[1] = "exercise should not be too much";
        sentance[2] = "good exercise to do during work";
        sentance[3] = "take a few slow and deep breaths";
        sentance[4] = "incorporate exercise into daily life";
        sentance[5] = "exercise is good for the body";
        sentance[6] = "take lots of deep breaths";
        sentance[7] = "take some of deep breaths";
        sentance[8] = "make long breaths to calm down";
        sentance[9] = "release the stress by stretching";

        lastScore.GetComponent<Text>().enabled = false;

        timerText.GetComponent<Text>().enabled = false;
        scoreText.GetComponent<Text>().enabled = false;
        sentanceText.GetComponent<Text>().enabled = false;
        inputField.SetActive(false);
        // enterCount is 0 here, so the first sentence is shown.
        sentanceText.GetComponent<Text>().text = sentance[enterCount];

    }

    void Update()
    {

        // Return is read even before TextOn and after the timer ends, since no state gates it.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Reads the displayed text, not the InputField value; the match is exact, case and
            // spacing included.
            compareA = fieldText.GetComponent<Text>().text;     // 입력칸의 text를 얻기
            // The modulo wraps past the tenth sentence back to the first.
            compareB = sentance[enterCount % sentance.Length];        // 문장 text
            Debug.Log("Submit");
            inputField.GetComponent<InputField>().text = string.Empty;  // 입력칸 비우기; 텍스트 비우기
            // An empty entry against an empty sentence still scores; empty input otherwise shows
            // neither mark.
            if (compareA == compareB)
            {
                scoreCount += 10;   // 스코어 + 10;
                scoreText.GetComponent<Text>().text = "Score : " + scoreCount.ToString();   // 스코어 Text
                // Kept in step with each hit so the end screen needs no update.
                lastScore.GetComponent<Text>().text = "Your score is " + scoreCount.ToString();
                StartCoroutine("OImageOn"); //0.5초간 Image O 보여줌

                enterCount++;           // 타이핑수( 문장 입력 횟수 )를 +1

                sentanceText.GetComponent<Text>().text = sentance[enterCount % sentance.Length];      // 다음 문장 가져오기
                // Odd counts move the sentence and field to the right side and flip them 180
                // degrees; even counts undo it, so the rotations must stay paired.
                if (enterCount % 2 == 1)    // 문장을 1줄 입력했을 경우 (홀수일 때)
                {
                    inputField.GetComponent<RectTransform>().localPosition = new Vector3(610, 0, 0);    //가장 오른쪽으로 이동
                    inputField.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 180));
                    sentanceText.GetComponent<RectTransform>().localPosition = new Vector3(730, 0, 0);    //가장 오른쪽으로 이동
                    sentanceText.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 180));
                    character.GetComponent<Image>().sprite = rightSpr;  //오른쪽
                }
                else            // 문장 2줄을 입력했을 경우 (짝수 일 때)
                {
                    inputField.GetComponent<RectTransform>().localPosition = new Vector3(-610, 0, 0);   // 가장 왼쪽으로 이동
                    inputField.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -180));
                    sentanceText.GetComponent<RectTransform>().localPosition = new Vector3(-730, 0, 0);   // 가장 왼쪽으로 이동
                    sentanceText.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -180));
                    character.GetComponent<Image>().sprite = leftSpr;   //왼쪽
                }
            }
            else if (compareA != compareB && compareA != string.Empty)  // 문장 비교가 맞지 않을 때
            {
                StartCoroutine("XImageOn"); // 0.5초간 Image X 보여줌
            }
        }
    }

    /// <summary>
    /// Called by the countdown; reveals the play UI and starts the 30-second timer.
    /// </summary>
    public void TextOn()
    {
        sentanceText.GetComponent<Text>().enabled = true;
        inputField.SetActive(true);
        timerText.GetComponent<Text>().enabled = true;
        scoreText.GetComponent<Text>().enabled = true;

        StartCoroutine("Timer");        // 타이머 실행하기

        character.GetComponent<Image>().sprite = leftSpr;
    }

    IEnumerator OImageOn()      // 0.5초 후 삭제
    {
        oImage.GetComponent<Image>().enabled = true;

        yield return new WaitForSeconds(0.5f);

        oImage.GetComponent<Image>().enabled = false;

    }

    IEnumerator XImageOn()      // 0.5초 후 삭제
    {
        xImage.GetComponent<Image>().enabled = true;

        yield return new WaitForSeconds(0.5f);

        xImage.GetComponent<Image>().enabled = false;
    }

    IEnumerator Timer()
    {
        // Shows 29 at once, so the displayed time runs from 29 to 0 over about 30 seconds.
        while (time > 0)            // 타이머가 0이 아닐 경우
        {
            time--;                 // 타이머 감소
            timerText.GetComponent<Text>().text = "Time : " + time.ToString();      // Text 변경
            yield return new WaitForSeconds(1f);    // 1초 지연
        }

        timerText.GetComponent<Text>().enabled = false;
        scoreText.GetComponent<Text>().enabled = false;
        sentanceText.GetComponent<Text>().enabled = false;
        inputField.SetActive(false);

        endImage.GetComponent<Image>().enabled = true;

        lastScore.GetComponent<Text>().enabled = true;

        // Saved once, when time runs out.
        PlayerPrefs.SetInt("stretchScore", scoreCount);

        StartCoroutine("NextScene");
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("RowingTuto");

    }
}
