/*
 * Handles the choice of language. Click highlights the matching button's texture and stores the
 * code in LevelLoader.LanguageString and PlayerPrefs. It also shows the text objects,
 * reinitialises the text and sets the static isLocked flag. Start hides the text and replays any
 * saved choice.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public static bool isLocked = false;
    public GameObject[] buttons;
    public string[] ids; //в этом же порядке должны следовать материалы
    public Texture SelectedTexture;
    public Texture NormalTexture;
    public int currentID;

    public GameObject text;
    public GameObject textinfo;

    private void Start()
    {
        text.active = false;
        textinfo.active = false;
        string l = PlayerPrefs.GetString("language");
        if (l != string.Empty)
            Click(l);
    }

    /// <summary>
    /// Returns the index of s in ids, or the last index when s is absent. With ids a, b, c, "x"
    /// gives 2. An empty ids array gives 0.
    /// </summary>
    int getID(string s)
    {
        int j = 0;
        for (int i = 0; i < ids.Length; i++)
		{
            j = i;
            if (ids[i] == s)
                break;
		}
        return j;
    }

    public void Click(string str)
    {
        isLocked = true;
        text.active = true;
        textinfo.active = true;
        int id = getID(str);
        buttons[currentID].GetComponent<Renderer>().material.mainTexture = NormalTexture;
        buttons[id].GetComponent<Renderer>().material.mainTexture = SelectedTexture;
        currentID = id;
        LevelLoader.LanguageString = str;
        text.GetComponent<InitForeignTexture>().Start();
        PlayerPrefs.SetString("language", str);
    }
}
