/*
 * Tracks the current enemy's HP: Start scales the base HP by the event number, MonsterHit
 * subtracts damage, and Update mirrors HP on the EnermyHP slider, tints the sprite black in fever
 * mode, and once HP hits zero switches to playing DMonsterDie.
 */
using UnityEngine;

public class DMonsterMng : MonoBehaviour 
{
    UISlider Slider;

    public DNGUI_Color nSprite;

    public int BasicHP = 50;

    public float nHp;
    float MaxHp;

    bool bIsdead;

    public Animation MyAni;

    void Awake()
    {
        // The slider is looked up by object name, so an object called EnermyHP must exist when the
        // monster appears.
        Slider = GameObject.Find("EnermyHP").GetComponent<UISlider>();
    }

	void Start () 
    {
        // E.g. BasicHP 50 at event 3 gives 150 HP.
        nHp = BasicHP * DAdvSceneMng.I.EventNumber;
        MaxHp = nHp;

        Slider.sliderValue = 1;

        bIsdead = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!bIsdead)
        {
            // The slider shows the remaining fraction, e.g. 120 of 150 gives 0.8.
            Slider.sliderValue = nHp / MaxHp;

            if (nHp <= 0)
            {
                bIsdead = true;
            }

            if (DAdvSceneMng.I.m_bIsFeverMode)
            {
                nSprite.RedColor = 0;
                nSprite.BlueColor = 0;
                nSprite.GreenColor = 0;
            }
            else
            {
                nSprite.RedColor = 1;
                nSprite.BlueColor = 1;
                nSprite.GreenColor = 1;
            }
        }
        else if (bIsdead)
        {
            // Once dead, HP and tint are no longer updated; the death clip is requested on every
            // frame.
            MyAni.Play("DMonsterDie");
        }
	}

    public void MonsterHit(int _nHp)
    {
        MyAni.Play("DMonsterHit");
        
        nHp -= _nHp;
    }
}
