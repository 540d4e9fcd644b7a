using UnityEngine;
using UnityEngine.UI;

public class UIBehaviourScript : MonoBehaviour
{

    /**
     * Handles the logic for UI element visibility
     */
    public GameObject playerControlsPanel;
    public GameObject resultsPanel;
    public GameObject gameManager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /**
     * Hides user controls panel
     */
    public void hideUserControls()
    {
        this.playerControlsPanel.SetActive(false);
    }

    /**
     * Shows user controls panel
     */
    public void showUserControls()
    {
        this.playerControlsPanel.SetActive(true);
    }

    /**
     * Hides results panel
     */
    public void hideResults()
    {
        this.resultsPanel.SetActive(false);
    }

    /**
     * Shows results panel
     */
    public void showResults()
    {
        this.resultsPanel.SetActive(true);

        // TxtTries is found by name while the results panel is active, which is why the panel is
        // activated first.
        Text triesText = GameObject.Find("TxtTries").GetComponent<Text>();
        // This shows the current try count from the game manager.
        triesText.text = this.gameManager.GetComponent<GameManagerBehaviourScript>().tries.ToString();

    }

    /**
     * Shows results panel with "WIN" text
     */
    public void showWin()
    {
        // Controls are hidden so the player can't change or release the ball while the result is
        // on screen.
        hideUserControls();
        // The result label is the first Text component under resultsPanel, looked up with inactive
        // objects included as the panel is still hidden. It is set before showResults, which
        // writes to TxtTries.
        resultsPanel.GetComponentInChildren<Text>(true).text = "WIN";
        showResults();
    }

    /**
     * Shows results panel with "LOSE" text
     */
    public void showLose()
    {
        hideUserControls();
        resultsPanel.GetComponentInChildren<Text>(true).text = "LOSE";
        showResults();
    }

}
