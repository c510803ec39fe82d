/*
 * Fades a black sprite out and back in, then loads the Main scene. FadeIn lowers the alpha from 1
 * to 0 at one unit per second, waits three seconds and starts FadeOut, which raises the alpha back
 * to 1 and loads Main half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeInOut : MonoBehaviour
{
    public GameObject black;
    public SpriteRenderer spr;
    public Color color;

    void Start()
    {
        spr = black.GetComponent<SpriteRenderer>();
        // Color is a struct, so this is a copy; the coroutines change only its alpha and write it
        // back each frame.
        color = spr.color;
        StartCoroutine("FadeIn");
    }
    void Update()
    {

    }

    public IEnumerator FadeIn()     // FadeIn 사용
    {
        float fadeCount = 1.0f;
        while(fadeCount > 0.0f)
        {
            fadeCount -= 1.0f * Time.deltaTime;
            color.a = fadeCount;
            spr.color = color;
            yield return null;
        }
        yield return new WaitForSeconds(3.0f);
        StartCoroutine("FadeOut");
    }
    public IEnumerator FadeOut()        // FadeOut 사용
    {
        float fadeCount = 0.0f;
        while(fadeCount < 1.0f)
        {
            fadeCount += 1.0f * Time.deltaTime;
            color.a = fadeCount;
            spr.color = color;
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Main");
    }
}
