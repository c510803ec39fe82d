/*
 * Loads the Throwing scene five seconds after this object starts, with no other behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveThrowing : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("NextScene");
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Throwing");
    }
}
