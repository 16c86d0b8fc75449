using UnityEngine;

public class ExitBoardB : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, not on every frame the key is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Exit");
            // Application.Quit does nothing in the editor, so the log line is the only sign that
            // it ran there.
            Application.Quit();
        }

    }

    
}
