/*
 * Shows the scene's event number minus one in the assigned label when the object wakes.
 */
using UnityEngine;

public class DKillCountNumLabel : MonoBehaviour {

    public UILabel pLabel;
    private int nScore = 500;

    void Awake()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // An EventNumber of 5 shows "4".
        nScore = DAdvSceneMng.I.EventNumber - 1;

        pLabel.text = nScore.ToString();
    }
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
   
    }
}
