/*
 * Each frame, moves the camera to the Player-tagged object's x and z while keeping its own height,
 * but only while the player's z is strictly between 0 and 19.5.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    private GameObject player;
    public Vector3 offset;
    
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        offset = transform.position - player.transform.position;
    }
    
    void Update()
    {
        if (player.transform.position.z > 0 && player.transform.position.z < 19.5)
        {
            transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);
        }
    }
}
