/*
 * Reads the GameManager object's Stretch_GameManager time every frame but does nothing when it
 * reaches 0; StartAnimation only waits four seconds, and StartAnim is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stretch_CharacterMove : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

        if (GameObject.Find("GameManager").GetComponent<Stretch_GameManager>().time == 0)
        {
        }
    }
    IEnumerator StartAnimation()
    {
        yield return new WaitForSeconds(4f);
    }

    public void StartAnim()
    {

    }
    
}
