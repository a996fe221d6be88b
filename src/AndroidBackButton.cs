/*
 * Each Escape press closes the first active window in CanvasManager.instance.UIWindows, so
 * repeated presses close them one at a time; the exit popup appears only when every window is
 * already inactive.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour
{
	public UnityEngine.GameObject exitPopup;

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			for (int i = 0; i < CanvasManager.instance.UIWindows.Length; i++)
			{
				if (CanvasManager.instance.UIWindows[i].activeInHierarchy)
				{
					{
						CanvasManager.instance.UIWindows[i].SetActive(false);
						break;
					}
				}
				else
				{
					// This branch runs on the last index only if no earlier window was active,
					// because an active window breaks the loop; an empty array shows nothing.
					if (i == CanvasManager.instance.UIWindows.Length - 1)
					{
						exitPopup.SetActive(true);
					}
				}
			}
		}
	}
	public void ExitApp()
	{
		Application.Quit();
	}

}
