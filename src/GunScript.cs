/*
 * Holds one static flag, isDroneActive, outside serialization.
 */
using UnityEngine;

[System.Serializable]
public class GunScript : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isDroneActive;
}
