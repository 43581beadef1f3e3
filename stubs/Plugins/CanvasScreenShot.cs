// Replacement of the third-party CanvasScreenShot script: captures the screen at the end of the frame
// into a Texture2D and hands the PNG bytes to OnPictureTaken.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CanvasScreenShot : MonoBehaviour
{
    public static event Action<byte[]> OnPictureTaken;

    public void takeScreenShot(Image canvasPanel, SCREENSHOT_TYPE type, bool createNewInstance) => StartCoroutine(capture());

    IEnumerator capture()
    {
        yield return new WaitForEndOfFrame();
        var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        tex.Apply();
        OnPictureTaken?.Invoke(tex.EncodeToPNG());
    }
}
