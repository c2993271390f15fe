using UnityEngine;

public class ButtonAnims : MonoBehaviour
{
	public GameObject[] _buttons;

	// Brings the buttons in.
	public void CallAllAnims()
	{
		foreach (GameObject button in _buttons)
			button.SetActive(true);
	}

	// Takes the buttons out.
	public void ReverseAll()
	{
		foreach (GameObject button in _buttons)
			button.SetActive(false);
	}
}
