/*
 * Puts the camera at a given spot turned toward a target, and activates the fade panel on
 * FadeToLoading.
 */
using UnityEngine;

public class TrainSelectionCamera : MonoBehaviour
{
	public GameObject _fadePanel;

	public void ChangeTrainCamera(Transform camPos, Transform target)
	{
		transform.position = camPos.position;
		transform.LookAt(target);
	}

	public void FadeToLoading()
	{
		_fadePanel.SetActive(true);
	}
}
