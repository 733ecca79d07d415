/*
 * Shows tutorial hints on level 0 when the Tut preference is 1: the acceleration hint first, then
 * the gear hint after Method1, with Method2 hiding both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialSCR : MonoBehaviour
{
    public GameObject AccelTut;
    public GameObject GearTut;

    /// <summary>
    /// Cleared by either method so Update stops re-showing the acceleration hint.
    /// </summary>
    private bool showHint = true;

    // Start is called before the first frame update
    void Start()
    {
        AccelTut.SetActive(false);
        GearTut.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("SelectLevel")==0 && PlayerPrefs.GetInt("Tut") == 1 && showHint)
        {
            AccelTut.SetActive(true);
            GearTut.SetActive(false);
        }
    }
    public void Method1(){
        AccelTut.SetActive(false);
        GearTut.SetActive(true);
        showHint = false;
    }
    public void Method2()
    {
        AccelTut.SetActive(false);
        GearTut.SetActive(false);
        showHint = false;
    }
}
