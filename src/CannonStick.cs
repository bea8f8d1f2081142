using UnityEngine;

/// <summary>The stick that fires the tank's cannon.</summary>
[System.Serializable]
public class CannonStick : Joystick
{
}
