using UnityEngine;

/// <summary>
/// Once, on the first Update, moves this object under "1_ScrollViewBGOffset", so the target exists
/// by then even if it is created after this Start.
/// </summary>
public class DScrollViewHeight : MonoBehaviour 
{
    private bool IsChange;

	// Use this for initialization
	void Start () 
    {
        IsChange = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (IsChange == false)
        {
            transform.parent = GameObject.Find("1_ScrollViewBGOffset").transform;
            IsChange = true;
        }
	}
}
