/*
 * Drives the opening of the typing round. The attached Text counts down 3, 2, 1 one second apart
 * and is then hidden, and the start image shows for one second. After that, TextOn on the object
 * named GameManager shows the typing interface and starts its timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stretch_Countdown : MonoBehaviour
{
    public GameObject character;
    public Image StartImage;
    public Text CountDownText;
    public int count = 3;

    void Start()
    {
        // Replaces whatever was assigned in the Inspector with this object's own Text component.
        CountDownText = GetComponent<Text>();
        CountDownText.enabled = true;
        StartCoroutine("CountDown");
    }

    IEnumerator CountDown() // count가 줄어들면서 text 변경 
    {
        yield return new WaitForSeconds(1f);
        count--;
        CountDownText.text = count.ToString();

        yield return new WaitForSeconds(1f);
        count--;
        CountDownText.text = count.ToString();

        yield return new WaitForSeconds(1f);
        CountDownText.enabled = false;

        StartCoroutine("StartImageOn");

    }

    IEnumerator StartImageOn()
    {
        StartImage.GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(1f);
        StartImage.GetComponent<Image>().enabled = false;

        GameObject.Find("GameManager").GetComponent<Stretch_GameManager>().TextOn();
    }

}
