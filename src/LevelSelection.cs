using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    [HideInInspector]
    public static LevelSelection instance { get; private set; }  // control static access to the class

    [Header("Terrains")]
    public GameObject[] terrains;

    [Header("Levels")]
    public GameObject[] levels;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;

        this.SelectLevel();
    }

    // Level selection.
    public void SelectLevel()
    {
        // A saved level index past the end falls back to level 0 before any terrain or level is
        // shown.
        if (SaveSystem.GetSelectedLevel() >= this.levels.Length)
        {
            SaveSystem.SetSelectedLevel(0);
        }

        // Hide terrains.
        for (int i = 0; i < this.terrains.Length; i++)
        {
            this.terrains[i].SetActive(false);
        }

        // Levels are split across terrains by integer division. For example, 12 levels on 3
        // terrains gives 4 each: levels 0–3 use terrain 0, 4–7 use terrain 1, 8–11 use terrain 2.
        // The last terrain also takes the levels left over.
        int levelsPerTerrain = this.levels.Length / this.terrains.Length;

        for (int i = 0; i < terrains.Length; i++)
        {
            if (SaveSystem.GetSelectedLevel() >= i * levelsPerTerrain && (SaveSystem.GetSelectedLevel() < ((i+1) * levelsPerTerrain) || i == terrains.Length - 1))
            {
                terrains[i].SetActive(true);
            }
        }

        // Show levels.
        for (int i = 0; i < levels.Length; i++)
        {
            if (SaveSystem.GetSelectedLevel() == i)
            {
                this.levels[i].SetActive(true);
            }
            else
            {
                this.levels[i].SetActive(false);
            }
        }
    }
}
