/*
 * Both Unity callbacks here are empty, so the component adds no behaviour.
 */
using UnityEngine;

public class FloorControl : MonoBehaviour
{
    void Start()
    {

    }
    
    void Update()
    {
        
    }

}
