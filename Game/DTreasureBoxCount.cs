using UnityEngine;

public class DTreasureBoxCount : MonoBehaviour
{

    public UILabel pLabel;

    // Use this for initialization
    void Start()
    {
        pLabel.text = "0";
    }

    // Update is called once per frame
    void Update()
    {
        // The count is re-read every frame, so no separate update call is needed.
        pLabel.text = DAdvSceneMng.I.TreasureBoxCount.ToString();
    }
}
