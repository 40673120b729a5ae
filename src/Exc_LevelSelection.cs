/*
 * Unlocks level buttons from a saved count and switches between two level pages. OpenLevel and
 * ButtonBack show the loading object before they load a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
public class Exc_LevelSelection : MonoBehaviour
{
    public GameObject Levelpage1;
    public GameObject Levelpage2;
    public int totalLevels;
    private int unlockedLevels;
    public GameObject loading;
    public Sprite newImage;
    public Button[] levels;
    void Start()
    {
        // Level is reset to 1 each time this screen starts.
        PlayerPrefs.SetInt("Level", 1);
        // A saved count above totalLevels is clamped to totalLevels, and a missing key reads as 0.
        if (PlayerPrefs.GetInt("unlockedLevels") <= totalLevels)
        {
            unlockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        }
        else
        {
            unlockedLevels = totalLevels;
        }
        Debug.Log(unlockedLevels);
        for (int i = 0; i < levels.Length; i++)
        {

            // Uses <= so buttons 0 through unlockedLevels are enabled: a count of 2 enables three
            // buttons, and a count of 0 still enables the first.
            if (i <= unlockedLevels)
            {
                levels[i].GetComponent<Image>().sprite = newImage;
                levels[i].GetComponent<Button>().enabled = true;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// index is a build index passed by the button.
    /// </summary>
    public void OpenLevel(int index)
    {
        loading.SetActive(true);
        Application.LoadLevel(index);
    }

    public void ButtonBack()
    {
        loading.SetActive(true);
        // Loads the scene one build index before the current one.
        Application.LoadLevel(Application.loadedLevel - 1);
    }


    public void RightButton() {
        Levelpage2.SetActive(true);
        Levelpage1.SetActive(false);
        
    }
    public void LeftButton()
    {
        Levelpage1.SetActive(true);
        Levelpage2.SetActive(false);
    }

}
