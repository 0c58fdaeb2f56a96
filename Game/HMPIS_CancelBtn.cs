using UnityEngine;

/// <summary>
/// Closes the popup that holds this button, found three levels up.
/// </summary>
public class HMPIS_CancelBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab(transform.parent.parent.parent.name);
    }

}
