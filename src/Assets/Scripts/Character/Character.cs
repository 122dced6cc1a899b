/// <summary>
/// Four settable values: float strength, stamina and critical, and an int cost.
/// </summary>
public class Character
{
	public float strength { get; set; }
	public float stamina { get; set; }
	public float critical { get; set; }
	public int cost { get; set; }
}
