/*
 * Plain per-level stat records for the game's powers, each a set of private fields behind public
 * get/set properties with no checks. DataManager returns arrays of these. The effect scripts index
 * them by a stored level minus one and read single fields, such as hits and dmg_over_unit for
 * bashing or angle_diff and arrow_number for multishoot.
 */
using UnityEngine;

/// <summary>
/// One level of the bashing power: hits limits how many enemy contacts deal damage, and
/// dmg_over_unit multiplies the weapon's base damage.
/// </summary>
public class Bashing{
	int _hits;
	float _dmg_over_unit;
	float _slow;
	float _duration;
	float _stamina_cost;
	int _cost;

	public int hits {
		get {
			return this._hits;
		}
		set {
			_hits = value;
		}
	}
	public float dmg_over_unit {
		get {
			return this._dmg_over_unit;
		}
		set {
			_dmg_over_unit = value;
		}
	}
	public float slow {
		get {
			return this._slow;
		}
		set {
			_slow = value;
		}
	}
	public float duration {
		get {
			return this._duration;
		}
		set {
			_duration = value;
		}
	}
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public int cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}

}

/// <summary>
/// Same shape as Bashing, with bounces in place of hits.
/// </summary>
public class Bounce{
	int _bounces;
	float _dmg_over_unit;
	float _slow;
	float _duration;
	float _stamina_cost;
	int _cost;

	public int bounces {
		get {
			return this._bounces;
		}
		set {
			_bounces = value;
		}
	}
	public float dmg_over_unit {
		get {
			return this._dmg_over_unit;
		}
		set {
			_dmg_over_unit = value;
		}
	}
	public float slow {
		get {
			return this._slow;
		}
		set {
			_slow = value;
		}
	}
	public float duration {
		get {
			return this._duration;
		}
		set {
			_duration = value;
		}
	}
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public int cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}

}

/// <summary>
/// One level of the fire power. dmg_over_time and dot_duration describe the burn on a struck enemy;
/// ground_fire_dmg and ground_fire_duration describe the fire left where a shot hits the ground.
/// </summary>
public class Fire{
	int _lvl_upgrade;
	float _dmg_over_time;
	float _dot_duration;
	float _ground_fire_dmg;
	float _ground_fire_duration;
	float _stamina_cost;
	int _cost;

	public int lvl_upgrade {
		get {
			return this._lvl_upgrade;
		}
		set {
			_lvl_upgrade = value;
		}
	}
	public float dmg_over_time {
		get {
			return this._dmg_over_time;
		}
		set {
			_dmg_over_time = value;
		}
	}
	public float dot_duration {
		get {
			return this._dot_duration;
		}
		set {
			_dot_duration = value;
		}
	}
	public float ground_fire_dmg {
		get {
			return this._ground_fire_dmg;
		}
		set {
			_ground_fire_dmg = value;
		}
	}
	public float ground_fire_duration {
		get {
			return this._ground_fire_duration;
		}
		set {
			_ground_fire_duration = value;
		}
	}
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public int cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}

}

/// <summary>
/// One level of the lightning power. dmg_per_unit and lightning_aoe drive the lightning area, while
/// lightning_strike_dmg and lightning_strike_aoe drive the strike; each aoe value becomes a
/// collider width.
/// </summary>
public class Lightning{
	int _lvl_ugrade;
	float _dmg_per_unit;
	float _lightning_aoe;
	float _lightning_strike_dmg;
	float _lightning_strike_aoe;
	float _stamina_cost;
	int _cost;
	int _bonus_dmg;

	public int lvl_ugrade {
		get {
			return this._lvl_ugrade;
		}
		set {
			_lvl_ugrade = value;
		}
	}
	public float dmg_per_unit {
		get {
			return this._dmg_per_unit;
		}
		set {
			_dmg_per_unit = value;
		}
	}
	public float lightning_aoe {
		get {
			return this._lightning_aoe;
		}
		set {
			_lightning_aoe = value;
		}
	}
	public float lightning_strike_dmg {
		get {
			return this._lightning_strike_dmg;
		}
		set {
			_lightning_strike_dmg = value;
		}
	}
	public float lightning_strike_aoe {
		get {
			return this._lightning_strike_aoe;
		}
		set {
			_lightning_strike_aoe = value;
		}
	}
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public int cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}
	public int bonus_dmg {
		get {
			return this._bonus_dmg;
		}
		set {
			_bonus_dmg = value;
		}
	}

}

/// <summary>
/// One level of multishoot; unlike the other records, cost here is a float.
/// </summary>
public class MultiShoot{
	int _upgrade_lvl;
	float _angle_diff;
	float _dame_per_bonus_arrow;
	float _stamina_cost;
	float _cost;
	int _arrow_number;

	public int upgrade_lvl {
		get {
			return this._upgrade_lvl;
		}
		set {
			_upgrade_lvl = value;
		}
	}
	/// <summary>
	/// Degrees between neighbouring arrows in the fan.
	/// </summary>
	public float angle_diff {
		get {
			return this._angle_diff;
		}
		set {
			_angle_diff = value;
		}
	}
	/// <summary>
	/// Sent only to arrows after the first.
	/// </summary>
	public float dame_per_bonus_arrow {
		get {
			return this._dame_per_bonus_arrow;
		}
		set {
			_dame_per_bonus_arrow = value;
		}
	}
	/// <summary>
	/// Multiplier on the weapon's stamina per shot.
	/// </summary>
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public float cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}
	/// <summary>
	/// Total arrows per shot, counting the first.
	/// </summary>
	public int arrow_number {
		get {
			return this._arrow_number;
		}
		set {
			_arrow_number = value;
		}
	}


}

/// <summary>
/// One level of the poison power. dmg_over_time and duration feed the burn message, cloud_aoe sets
/// the cloud collider's width, and slow is sent with the same duration.
/// </summary>
public class Poison{
	int _lvl_upgrade;
	float _dmg_over_time;
	float _duration;
	float _cloud_aoe;
	float _slow;
	float _stamina_cost;
	int _cost;

	public int lvl_upgrade {
		get {
			return this._lvl_upgrade;
		}
		set {
			_lvl_upgrade = value;
		}
	}
	public float dmg_over_time {
		get {
			return this._dmg_over_time;
		}
		set {
			_dmg_over_time = value;
		}
	}
	public float duration {
		get {
			return this._duration;
		}
		set {
			_duration = value;
		}
	}
	public float cloud_aoe {
		get {
			return this._cloud_aoe;
		}
		set {
			_cloud_aoe = value;
		}
	}
	public float slow {
		get {
			return this._slow;
		}
		set {
			_slow = value;
		}
	}
	public float stamina_cost {
		get {
			return this._stamina_cost;
		}
		set {
			_stamina_cost = value;
		}
	}
	public int cost {
		get {
			return this._cost;
		}
		set {
			_cost = value;
		}
	}

}
