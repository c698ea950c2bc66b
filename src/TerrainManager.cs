/*
 * Activates one of the terrains objects in Awake and stores a sky skin index in PlayerPrefs.
 */
using UnityEngine;

public class TerrainManager : MonoBehaviour
{
    public GameObject[] terrains;

    void Awake()
    {
        UpdateTerrain();
    }

    public static int GameSkinId
    {
        get
        {
            return PlayerPrefs.GetInt("SkySkin", 0);
        }
        set
        {
            int newValue = value;
            // Values of 3 or more wrap to 0: 2 is kept, 3 becomes 0, and negative values pass
            // through.
            if (newValue >= 3)
                newValue = 0;
            PlayerPrefs.SetInt("SkySkin", newValue);
        }
    }

    private void UpdateTerrain()
    {
        // The index comes from SkinAdapter.GameSkinId. An index outside the array leaves every
        // terrain inactive.
        int skyID = SkinAdapter.GameSkinId;
        for (int i = 0; i < terrains.Length; i++)
        {
            if (i == skyID)
                terrains[i].SetActive(true);
            else
                terrains[i].SetActive(false);
        }
    }
}
