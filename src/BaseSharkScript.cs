/*
 * Empty MonoBehaviour with no members; shark component classes derive from it.
 */
using UnityEngine;

public class BaseSharkScript : MonoBehaviour {

}
