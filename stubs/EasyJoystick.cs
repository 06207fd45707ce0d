// Replacement for the asset-store on-screen joystick (EasyJoystick, MovingJoystick), not the package:
// a named joystick component; moved, it raises On_JoystickMove with its axis, released,
// On_JoystickMoveEnd.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove, On_JoystickMoveEnd;

	public Vector2 JoystickAxis;

	/// <summary>The finger moves the stick to (x, y), each within -1..1; (0, 0) releases it.</summary>
	public void Move(float x, float y)
	{
		JoystickAxis = new Vector2(Mathf.Clamp(x, -1f, 1f), Mathf.Clamp(y, -1f, 1f));
		var move = new MovingJoystick { joystickName = gameObject.name, joystickAxis = JoystickAxis };
		if (x == 0f && y == 0f) On_JoystickMoveEnd?.Invoke(move);
		else On_JoystickMove?.Invoke(move);
	}
}
