/// <summary>
/// Plain holder for one integer score with a public Score property.
/// </summary>
public class HScore
{
    public int Score { get; set; }
}
