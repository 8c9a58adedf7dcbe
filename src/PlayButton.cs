/*
 * When OnClick is called, it loads the scene at build index 1.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    public void OnClick()
    {
		Application.LoadLevel(1);
    }
}
