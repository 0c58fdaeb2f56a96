/*
 * Holds skill settings for each character, serializable so they show in the Inspector, and maps
 * character numbers to skill identifiers. SkillManager is found lazily as a scene singleton. Its
 * Start makes GetSkill refer to the same array as cSkill.
 */
using UnityEngine;
using System;
using JsonFx.Json;

public enum SkillEnum
{
    NULL = 0,
    NARAE,      
    SELEN,      
    DOLF,
    JENNY,
    ARUCARD,
    RANDOM,
    MAX_SKILL
}

[System.Serializable]
public class Skill
{
    /// <summary>
    /// Defaults to MAX_SKILL, which matches no character skill.
    /// </summary>
    public SkillEnum SkillName = SkillEnum.MAX_SKILL;
    public bool MissileItem = false;
    public bool MissileItemBoom = false;
    public bool TurnChange = false;
    public int FillTurn = 0;
    public float FillTime = 0.0f;
}

public class SkillManager : MonoBehaviour
{
    
    private static SkillManager m_Instance = null;
    public static SkillManager I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(SkillManager)) as SkillManager;

                if (null == m_Instance)
                {
                    return null;
                }
            }

            return m_Instance;
        }
    }
    
    public Skill[] cSkill = new Skill[6];
    public Skill[] GetSkill = new Skill[6];

  
    void Start()
    {
        // Arrays are reference types, so this shares the array rather than copying it, and a
        // change made through either field shows through both.
        GetSkill = cSkill;
    }
    
    void Update()
    {
      
    }

    public SkillEnum GetSkillEnum(int charNum)
    {
        
        // Any character number without a case returns NULL. RANDOM and MAX_SKILL are never
        // produced here.
        SkillEnum tmpSkillEnum = SkillEnum.NULL;
         
         switch (charNum)
         {
         case (int)ECharNum.NARAE:
                  tmpSkillEnum = SkillEnum.NARAE;
                 break;
         case (int)ECharNum.DOLF:
                 tmpSkillEnum = SkillEnum.DOLF;
                 break;
         case (int)ECharNum.SELEN:
                 tmpSkillEnum = SkillEnum.SELEN;
                 break;
         case (int)ECharNum.JENNY:
                 tmpSkillEnum = SkillEnum.JENNY;
                 break;
         case (int)ECharNum.ARUCARD:
                 tmpSkillEnum = SkillEnum.ARUCARD;
                 break;
         }

        return tmpSkillEnum;
    }
}
