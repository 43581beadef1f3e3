/*
 * Captures one image through the CanvasScreenShot component on the object named GameObject and
 * saves the returned PNG bytes to persistent storage.
 */
using UnityEngine;
using UnityEngine.UI;

public class testsc : MonoBehaviour
{
    public Image canvasToSreenShot;
    // Use this for initialization
    void Start() { 
        CanvasScreenShot.OnPictureTaken += this.receivePNGScreenShot;
        CanvasScreenShot GOScreenShotScript = GameObject.Find("GameObject").GetComponent<CanvasScreenShot>();
        GOScreenShotScript.takeScreenShot(canvasToSreenShot, SCREENSHOT_TYPE.IMAGE_ONLY, false);
    }

    public void OnDestroy()
    {
        // The event is static, so without unsubscribing it would keep calling this destroyed
        // object.
        CanvasScreenShot.OnPictureTaken -= this.receivePNGScreenShot;
    }

    void receivePNGScreenShot(byte[] pngArray)
    {
        Debug.Log("Picture taken");
        // Each capture overwrites the same file.
        string filepath = Application.persistentDataPath + "/CanvasScreenShot.png";
        System.IO.File.WriteAllBytes(filepath, pngArray);
        Debug.Log(filepath);

    }
}
