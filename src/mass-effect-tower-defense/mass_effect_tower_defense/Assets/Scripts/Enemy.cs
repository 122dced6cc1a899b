/*
 * One SimpleSQL table row of enemy stats, with id as its primary key.
 */
using UnityEngine;
using SimpleSQL;

public class Enemy
{
	
	[PrimaryKey]
	public int id { get; set; }
	public string name { get; set;}
	public int hp { get; set;}
	public float velocity { get; set;}
	public int damage { get; set;}
	public float attackRange { get; set;}
	public int gain_score { get; set;}
	
	
}
