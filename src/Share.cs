/*
 * A script component with no members of its own.
 */
using UnityEngine;

[System.Serializable]
public class Share : MonoBehaviour
{
}
