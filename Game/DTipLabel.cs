/*
 * Shows one of five tip strings from HConfigMng's EtcTextList (entries 85 to 89) on this object's
 * UILabel, picked at random once in Awake.
 */
using UnityEngine;

public class DTipLabel : MonoBehaviour {

    UILabel pLabel;

    string[] sTipText;
	void Awake() {
        sTipText		= new string[5];
        sTipText[0]		= HConfigMng.I.EtcTextList[85];
        sTipText[1]		= HConfigMng.I.EtcTextList[86];
        sTipText[2]		= HConfigMng.I.EtcTextList[87];
        sTipText[3]		= HConfigMng.I.EtcTextList[88];
        sTipText[4]		= HConfigMng.I.EtcTextList[89];

        pLabel			= this.gameObject.GetComponent<UILabel>();
        // The int overload of Random.Range excludes its maximum, so the index is 0 to 4, matching
        // the five array slots.
        pLabel.text		= sTipText[Random.Range(0, 5)];
	}

    void Start () {
	}

	void Update () {
	
	}
}
