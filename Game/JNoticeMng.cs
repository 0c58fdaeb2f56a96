/*
 * Runs the bottom notice ticker. On start it spawns one label holding every current notice, and
 * each label asks it for the next when its tail crosses the start marker, so labels follow one
 * another without a break.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class JNoticeMng : MonoBehaviour {
    static JNoticeMng m_Instance = null;
    /// <summary>
    /// The instance is found by scene search on first use and cached, and a null result is searched
    /// again on the next access.
    /// </summary>
    public static JNoticeMng I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(JNoticeMng)) as JNoticeMng;
            }
            return m_Instance;
        }
    }
    /// <summary>
    /// Used as the name of each spawned label, so every label has a different name.
    /// </summary>
    private int Createcnt;
    public float StartSpace = 30.0f;
    /// <summary>
    /// The number of spaces added after each notice to separate notices in the ticker text.
    /// </summary>
    public int NoticeeSpace = 12;
    public float FlowSpd = 3.0f;
    // Use this for initialization
    void Start () {
        Createcnt = 0;
        CreateNotice();
	}

    // Update is called once per frame
    void Update()
    {

    }

    public void EndNotice()
    {
        CreateNotice();
    }

    
    public void CreateNotice()
    {
        List<string> NoticeBox = new List<string>();

        StringBuilder sb = new StringBuilder();

        // The notices are joined, each followed by NoticeeSpace spaces. "A" and "B" with 12 give
        // "A", 12 spaces, "B", 12 spaces. With no notices, an empty label is still created.
        if (Mng.I.stNotice.Count > 0)
        {
            for (int i = 0; i < Mng.I.stNotice.Count; i++)
            {
                sb.Append(Mng.I.stNotice[i]);

                for (int j = 0; j < NoticeeSpace; j++)
                {
                    sb.Append(" ");
                }
            }
        }

        string S = sb.ToString();

        // The new label is created under the JNoticeStart object and named by the current count,
        // which then increases.
        GameObject ms = HPrefabMng.I.CreatePrefab("JNoticeStart", E_H_RESOURCELOAD.E_CURRENTSCENE, "JMBotNoticeLabel", -1f, Createcnt.ToString());

        ms.GetComponent<JNoticeLabel>().NoticeLabel.text = S;
        Createcnt++;
    }

    public void DeleteNotice(GameObject obj)
    {
        HPrefabMng.I.DestroyPrefab(obj);
    }
}
