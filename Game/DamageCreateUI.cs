/*
 * Spawns floating damage numbers and a critical-hit marker as children of this object. Each spawn
 * is created at this object's position and reparented to it. It then gets a local position and
 * unit scale, so the popup follows this object. The damage text is then handed its value, either
 * by message or by a direct DamageUI call.
 */
using UnityEngine;

public class DamageCreateUI : MonoBehaviour {
	public GameObject DamageUIText; // 데미지 프리팹
	public GameObject CriticalUISprite; // 크리티컬
    private Vector3 CriticalPos; // 크리티컬 생성될곳 위치

	void Start () {		
        // Criticals appear one unit above this object's origin; until Start runs, this is still
        // the zero vector.
        CriticalPos = new Vector3(0.0f, 1.0f, 0.0f);
	}

	void Update () {
	
	}
		
	// 데미지 글씨를 생성해주는 함수	
	public void ShowDamage(int dmg)
	{
		GameObject textTemp = Instantiate(DamageUIText, transform.position, Quaternion.identity) as GameObject;
		textTemp.transform.parent = this.transform;
		textTemp.transform.localPosition = Vector3.zero;
		textTemp.transform.localScale = Vector3.one;
        // SendMessage reaches any component on the spawned object with a ShowDamage(int) method,
        // such as DamageUI, which then picks the colour from the sign.
        textTemp.SendMessage("ShowDamage", dmg);		
	}

    // 데미지 글씨를 생성해주는 오버로드함수
    public void ShowDamage(int dmg, Color color)
    {
        GameObject textTemp = Instantiate(DamageUIText, transform.position, Quaternion.identity) as GameObject;
        textTemp.transform.parent = this.transform;
        textTemp.transform.localPosition = Vector3.zero;
        textTemp.transform.localScale = Vector3.one;
        textTemp.GetComponent<DamageUI>().ShowDamage(dmg, color);
    }
		
	// 크리티컬 사인을 보여주는 함수
	public void ShowCritical()
	{
		GameObject criticalTemp =  Instantiate(CriticalUISprite, transform.position, Quaternion.identity) as GameObject;
		criticalTemp.transform.parent = this.transform;
		criticalTemp.transform.localPosition = CriticalPos;
		criticalTemp.transform.localScale = Vector3.one;
	}
}
