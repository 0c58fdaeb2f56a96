/*
 * Shows the default game time as minutes and seconds when the object wakes.
 */
using UnityEngine;

public class DPlayTimeNumLabel : MonoBehaviour {

    public UILabel pLabel;
    private int nPlayTime = 1234567;

    void Awake()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        nPlayTime = (int)DGameTimer.I.DefaultGameTime;

        sb.Append((nPlayTime / 60));
        sb.Append(" : ");
        // Pads the seconds to two digits, so 125 seconds reads "2 : 05".
        if (nPlayTime % 60 < 10)
            sb.Append("0");
        sb.Append(nPlayTime % 60);

        pLabel.text = sb.ToString();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
