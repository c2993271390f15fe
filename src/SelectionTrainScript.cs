/*
 * Holds one train's camera spot, engine target and angle, and records its world position at Awake
 * so ResetToOriginalPos can return it there after a move or setParent.
 */
using UnityEngine;

public class SelectionTrainScript : MonoBehaviour
{
	public Transform TrainFrontViewCameraPos;
	public Transform TrainEngineTarget;
	public float mf_AngleForTrain;
	public Vector3 _startPos;

	void Awake()
	{
		_startPos = transform.position;
	}

	public void ResetToOriginalPos()
	{
		transform.position = _startPos;
	}

	public void setParent(Transform parent)
	{
		transform.parent = parent;
	}
}
