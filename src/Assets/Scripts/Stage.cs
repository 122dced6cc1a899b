/*
 * SimpleSQL row type keyed by id; each property maps to a column of the same name.
 */
using SimpleSQL;

public class Stage
{
    [PrimaryKey]
    public int id {get;set;}
    public int level {get;set;}
    public string creep_name {get;set;}
    public int size {get;set;}
    public float time_per_unit {get;set;}
    public float time_next_wave {get;set;}
}
