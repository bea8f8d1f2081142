using UnityEngine;

/// <summary>The stick that drives the player's tank.</summary>
[System.Serializable]
public class LeftJoystick : Joystick
{
}
