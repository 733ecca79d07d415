/*
 * Swaps to the tunnel camera while a Player-tagged collider is inside this trigger, restoring the
 * main camera on exit.
 */
using UnityEngine;

public class TunnelCam : MonoBehaviour
{
    public GameObject MainCam;
    public GameObject Tunnelcam;
    // Start is called before the first frame update
    void Start()
    {
        Tunnelcam.SetActive(false);
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            MainCam.SetActive(false);
            Tunnelcam.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Runs for any exiting collider, not only the player.
        MainCam.SetActive(true);
        Tunnelcam.SetActive(false);
    }
}
