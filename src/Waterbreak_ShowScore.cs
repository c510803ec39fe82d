/*
 * Shows the final results. Start reads the stretch, rowing and throwing scores that earlier scenes
 * saved in PlayerPrefs, adds them up and fills the texts while they are still hidden. ShowScore
 * then reveals one line per second and, a second after the total appears, makes the back button
 * usable and frees the cursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Waterbreak_ShowScore : MonoBehaviour
{
    public Text stretchText;
    public Text rowingText;
    public Text throwingText;
    public Text totalText;
    public Button backBtn;
    public int stretchScore;
    public int rowingScore;
    public int throwingScore;
    public int totalScore;

    void Start()
    {
        stretchText.GetComponent<Text>().enabled = false;
        rowingText.GetComponent<Text>().enabled = false;
        throwingText.GetComponent<Text>().enabled = false;
        totalText.GetComponent<Text>().enabled = false;
        // Disabling both the Button and its Image keeps the back button unclickable and invisible
        // until the reveal ends.
        backBtn.GetComponent<Button>().enabled = false;
        backBtn.GetComponent<Image>().enabled = false;

        stretchScore = PlayerPrefs.GetInt("stretchScore");
        rowingScore = PlayerPrefs.GetInt("rowingScore");
        throwingScore = PlayerPrefs.GetInt("throwingScore");
        // A key that was never saved reads as 0, so a skipped game adds nothing; for example, 50 +
        // 80 + 24 gives a total of 142.
        totalScore = stretchScore + rowingScore + throwingScore;

        stretchText.GetComponent<Text>().text = "Stretch Score : " + stretchScore.ToString();
        rowingText.GetComponent<Text>().text = "Rowing Score : " + rowingScore.ToString();
        throwingText.GetComponent<Text>().text = "Throwing Score : " + throwingScore.ToString();
        totalText.GetComponent<Text>().text = "Total Score : " + totalScore.ToString();

        StartCoroutine("ShowScore");
    }

    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(1f);
        stretchText.GetComponent<Text>().enabled = true;
        yield return new WaitForSeconds(1f);
        rowingText.GetComponent<Text>().enabled = true;
        yield return new WaitForSeconds(1f);
        throwingText.GetComponent<Text>().enabled = true;
        yield return new WaitForSeconds(1f);
        totalText.GetComponent<Text>().enabled = true;
        yield return new WaitForSeconds(1f);
        backBtn.GetComponent<Button>().enabled = true;
        backBtn.GetComponent<Image>().enabled = true;

        // Undoes the locking and hiding set in the rowing and throwing scenes, so the back button
        // can be clicked.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    public void GotoBack()
    {
        SceneManager.LoadScene("Main");
    }
}
