using UnityEngine;

public class DItemPriceLabel : MonoBehaviour {

  	// Use this for initialization
    public UILabel pLabel;
    public int ItemNumber;

	void Start () 
    {
        // The parent object's name is the one-based item number, e.g. "3" gives index 2.
        ItemNumber = int.Parse(transform.parent.name) - 1;
	}

    // Update is called once per frame
    void Update () 
    {
        // The price is only shown once all five store skills are loaded; it is checked every
        // frame.
        if (Mng.I.StoreData.AdvSkillData.Count == 5)
        {
            pLabel.text = Mng.I.StoreData.AdvSkillData[ItemNumber].coinprice.ToString();
        }
	}
}
