using UnityEngine;
using UnityEngine.SceneManagement;

public class forads : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void battle()
    {
      // GetInt returns 0 when "Load_Things" was never saved, so this loads build index 1. A stored
      // 4 loads scene 5, and an index past the last scene fails to load.
      SceneManager.LoadScene(PlayerPrefs.GetInt("Load_Things") + 1);
    }
}
