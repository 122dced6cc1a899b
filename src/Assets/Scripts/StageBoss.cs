/*
 * SimpleSQL row type for boss waves; unlike Stage, it declares no primary key.
 */
using SimpleSQL;

public class StageBoss
{
    public int wave { get; set; }
    public string creep_name { get; set; }
    public int size { get; set; }
    public float time_per_unit { get; set; }
    public float time_per_wave { get; set; }
}
