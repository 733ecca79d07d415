/*
 * Shows one train model from the Train array, chosen by the TrainSelect value read from
 * PlayerPrefs every frame; each matching branch hides all entries, then enables the one at that
 * index.
 */
using UnityEngine;

public class TrianDetails : MonoBehaviour
{
    public GameObject[] Train;

    // Start is called before the first frame update
    void Start()
    {
        foreach (var item in Train)
        {
            item.SetActive(false);
        }

        // Index 0 is the train shown before any other selection applies.
        Train[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("TrainSelect") == 0)
        {
            // Value 0 reuses Start to hide all and show entry 0.
            Start();
        }

        if (PlayerPrefs.GetInt("TrainSelect") == 1)
        {
            foreach (var item in Train)
            {
                item.SetActive(false);
            }

            Train[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("TrainSelect") == 2)
        {
            foreach (var item in Train)
            {
                item.SetActive(false);
            }

            Train[2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("TrainSelect") == 3)
        {
            foreach (var item in Train)
            {
                item.SetActive(false);
            }

            Train[3].SetActive(true);
        }
    }
}
