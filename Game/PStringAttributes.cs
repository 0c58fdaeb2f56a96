/// <summary>
/// A character's four stats as display text, e.g. "10" or "10 (+5)" with the bonus of skin,
/// accessory and potion (Mng.Calc_Base_Skin_Acc_liquidmedicine_Attrib).
/// </summary>
public class PStringAttributes
{
	public string attack;
	public string defence;
	public string range;
	public string stamina;
}
