using UnityEngine;

[System.Serializable]
public class EnemyBulletCollision : MonoBehaviour
{
	/// <summary>Set when the player's tank is destroyed; the result screens read it.</summary>
	[System.NonSerialized]
	public static bool isPlayerDestroyed;
}
