/*
 * Reveals treasure-box rewards one at a time: each call to CreateGetItemPrefab shows the reward at
 * index OpenItemCount under the third child, using the reward's e_num to pick an item, skill,
 * money, gem or accessory prefab, then advances the index. When the index reaches DAdvSceneMng's
 * treasure box count it opens the mission-complete popup if any missions exist and plays
 * DScaleDown; CreateOKBtn creates the OK button and destroys this object.
 */
using UnityEngine;

public class DItemAnimationEvent : MonoBehaviour 
{
    Animation MyAnimation;
    public int AnimationIndex;
    public Transform ItemParent;
    public int OpenItemCount;

	// Use this for initialization
	void Start () 
    {
        MyAnimation = GetComponent<Animation>();

        AnimationIndex = 0;
        OpenItemCount = 0;
        // Rewards are parented to the third child, so the prefab needs at least three children.
        ItemParent = transform.GetChild(2);
  	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void CreateGetItemPrefab()
    {
        // With 3 boxes, calls 1 to 3 show rewards 0 to 2 and the fourth call ends the sequence;
        // with 0 boxes the first call ends it.
        if (OpenItemCount >= DAdvSceneMng.I.TreasureBoxCount)
        {
            //미션 완료 프리팹 생성
            if (DTakeItem.MissionData.Count > 0)
            {
                HPrefabMng.I.CreatePrefab("PopupOffset_III_Panel", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/DCenter_Offset(MissionComplete)", -50.0f);
            }

            ScaleDownAni();

            return;
        }

        // Codes 0 to 3 each create a prefab named after the current index; any other code creates
        // nothing but still uses up the index.
        switch (Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].e_num)
        {
            case 0:
                   // Integer division by 1000 gives the category, e.g. itemnum 9105 gives 9, which
                   // is shown with the skill prefab and the sprite name Skill9105.
                   int nCategory = Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum / 1000;

                   if (nCategory == 9)
                   {
                       DGetItemPrefab pItemSkillPrefab = HPrefabMng.I.CreatePrefab(ItemParent.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetSkillPrefab", -1.0f, OpenItemCount.ToString()).GetComponent<DGetItemPrefab>();

                       string sSkillName;

                       // Any failure in the lookup, such as a missing key, falls back to the name
                       // Temp so the reward still appears.
                       try
                       {
                           sSkillName = Mng.I.StoreData.SkillData[Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum].name;
                       }
                       catch
                       {
                           sSkillName = "Temp";
                       }

                       pItemSkillPrefab.SetItem("Skill" + Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum, sSkillName);
                   }
                   else
                   {
                       DGetItemPrefab pItemPrefab = HPrefabMng.I.CreatePrefab(ItemParent.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetItemPrefab", -1.0f, OpenItemCount.ToString()).GetComponent<DGetItemPrefab>();

                       string sItemName;

                       try
                       {
                           sItemName = Mng.I.StoreData.ItemData[Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum].name;
                       }
                       catch
                       {
                           sItemName = "Temp";
                       }

                       pItemPrefab.SetItem("Item" + Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum, sItemName);
                   }


                break;

            case 1:
                DGetMoneyPrefab pMoneyPrefab = HPrefabMng.I.CreatePrefab(ItemParent.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetMoneyPrefab", -1.0f, OpenItemCount.ToString()).GetComponent<DGetMoneyPrefab>();

                pMoneyPrefab.SetMoney(Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].count);
                break;
            case 2:
                // Gems reuse the money prefab and differ only in calling SetGem.
                DGetMoneyPrefab pGemPrefab = HPrefabMng.I.CreatePrefab(ItemParent.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetMoneyPrefab", -1.0f, OpenItemCount.ToString()).GetComponent<DGetMoneyPrefab>();

                pGemPrefab.SetGem(Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].count);
                break;
            case 3:
                DGetItemPrefab pAccPrefab = HPrefabMng.I.CreatePrefab(ItemParent.gameObject, E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/JItemGetAccPrefab", -1.0f, OpenItemCount.ToString()).GetComponent<DGetItemPrefab>();

                string sAccName;

                try
                {
                    sAccName = Mng.I.StoreData.AccData[Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum].name;
                }
                catch
                {
                    sAccName = "Temp";
                }

                pAccPrefab.SetItem("Acc" + Mng.I.MeUserInfo.UserTable.AdventureDropReward[OpenItemCount].itemnum, sAccName);
                break;
            
            default:

                break;
        }

        // Runs after every case, including unknown codes.
        OpenItemCount++;
    }

    public void ScaleDownAni()
    {

        // Stop halts every playing clip before DScaleDown starts.
        MyAnimation.Stop();
        MyAnimation.Play("DScaleDown");
    }
    public void CreateOKBtn()
    {
        HPrefabMng.I.CreatePrefab("11_OkBtn", E_H_RESOURCELOAD.E_ADVENTURESCENE, "CreateResult/Button", -20.0f);

        // Removes this reward popup once the OK button exists.
        HPrefabMng.I.DestroyPrefab(transform.gameObject);
    }
}
