/*
 * Turns missile collisions into damage on the enemy: contact with a Missile-tagged collider
 * destroys the missile, spawns a hit effect near one of four random corners, and passes HitDamage
 * to the linked DMonsterMng, which plays the hit animation and lowers HP.
 */
using UnityEngine;

public class DEnermyHit : MonoBehaviour 
{
    public GameObject HitEffect;

    public DMonsterMng MonsterMng;

    public int HitDamage = 10;

    /// <summary>
    /// Scratch vectors reused for every effect; each branch overwrites x, y and z of vPos but only
    /// z of vRot, so vRot's x and y stay zero.
    /// </summary>
    Vector3 vPos = Vector3.zero;
    Vector3 vRot = Vector3.zero;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnCollisionEnter(Collision Col)
    {
        if (Col.collider.tag == "Missile")
        {
            Destroy(Col.collider.gameObject);

            CreateHitEffect();

            MonsterMng.MonsterHit(HitDamage);
        }
    }

    void CreateHitEffect()
    {
        GameObject pTem = Instantiate(HitEffect, Vector3.zero, Quaternion.identity) as GameObject;
        // The effect is attached to the enemy's grandparent and scaled by 80, so the corner
        // offsets below are in that object's local units.
        pTem.transform.parent = transform.parent.parent;
        pTem.transform.localScale = Vector3.one * 80;

        // The int overload excludes the upper bound, so nDir is 0 to 3 and exactly one branch
        // runs; the int angle ranges likewise give, e.g., 30 to 59 degrees, while the float
        // position ranges include both ends.
        int nDir = Random.Range(0, 4);

        //좌상단
        if (nDir == 0)
        {
            vPos.x = Random.Range(-185f, -175f);
            vPos.y = Random.Range(185f, 195f);
            vPos.z = -1;
            pTem.transform.localPosition = vPos;

            vRot.z = Random.Range(30, 60);
            pTem.transform.localEulerAngles = vRot;
        }
        //우상단
        else if (nDir == 1)
        {
            vPos.x = Random.Range(195f, 205f);
            vPos.y = Random.Range(185f, 195f);
            vPos.z = -1;
            pTem.transform.localPosition = vPos;

            vRot.z = Random.Range(-60, -30);
            pTem.transform.localEulerAngles = vRot;
        }
        //우하단
        else if (nDir == 2)
        {
            vPos.x = Random.Range(195f, 205f);
            vPos.y = Random.Range(-195f, -185f);
            vPos.z = -1;
            pTem.transform.localPosition = vPos;

            vRot.z = Random.Range(210, 240);
            pTem.transform.localEulerAngles = vRot;
        }
        //좌하단
        else if (nDir == 3)
        {
            vPos.x = Random.Range(-185f, -175f);
            vPos.y = Random.Range(-195f, -185f);
            vPos.z = -1;
            pTem.transform.localPosition = vPos;

            vRot.z = Random.Range(120, 150);
            pTem.transform.localEulerAngles = vRot;
        }
    }
}
