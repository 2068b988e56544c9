/*
 * Boss shark type that inherits BaseSharkScript and adds no members.
 */
using UnityEngine;

public class BossSharkScript : BaseSharkScript {
}
