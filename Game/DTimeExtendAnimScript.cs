using UnityEngine;

public class DTimeExtendAnimScript : MonoBehaviour 
{
	UISprite ChildSprite;
	float fDelayTime;
	int nCount;

	void OnEnable()
	{
		// Each enable restarts the blink: the sprite is shown and the count is reset.
		fDelayTime = Time.time;
		ChildSprite.enabled = true;
		nCount = 1;
	}

	void OnDisable()
	{
		ChildSprite.enabled = false;
	}

	void Awake()
	{
		ChildSprite = transform.GetChild(0).GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( Time.time - fDelayTime >= 0.5f )
		{
			// 스프라이트 표시, 비표시 전환 
			ChildSprite.enabled = !ChildSprite.enabled ? true : false;

			// 일정 횟수 깜빡이면 스크립트 off 
			nCount++;
			// Starting from 1 and stopping at 6 gives five toggles, one every 0.5 s, about 2.5 s
			// in all.
			if( nCount >= 6 )
			{
				enabled = false;
			}
			
			fDelayTime = Time.time;
		}
	}

}
