/// <summary>
/// Three settable values: float dmg and headshot_multi_dmg, and an int cost.
/// </summary>
public class Weapon
{
	public float dmg { get; set; }
	public float headshot_multi_dmg { get; set; }
	public int cost { get; set; }
}
