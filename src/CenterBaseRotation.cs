/*
 * Turns its object about the local y axis each frame, 20 degrees a second by default, which is 0.4
 * per 0.02-second frame.
 */
using UnityEngine;

public class CenterBaseRotation : MonoBehaviour
{
	public float _degreesPerSecond = 20;

	void Update()
	{
		Vector3 angles = transform.localEulerAngles;
		transform.localRotation = Quaternion.Euler(angles.x, angles.y + _degreesPerSecond * Time.deltaTime, angles.z);
	}
}
