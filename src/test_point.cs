/*
 * Grabs the rendered screen at the end of a frame and writes it as a PNG under the persistent data
 * path.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class test_point : MonoBehaviour
{
    
    public void Audio()
    {
        StartCoroutine(sshot());
      
    }
    IEnumerator sshot()
    {
        // An RGB24 texture the size of the screen, with no mipmaps.
        var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        yield return new WaitForEndOfFrame();
        // Reading pixels after WaitForEndOfFrame captures the fully rendered frame.
        tex.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        tex.Apply();
        SaveTextureToFile(tex, "thisone.png");
        // Frees the texture once its bytes are written.
        Destroy(tex);
    }

    void SaveTextureToFile(Texture2D texture, string fileName)
    {
        var bytes = texture.EncodeToPNG();
        // Always writes to the same file, which FileMode.Create overwrites each time.
        var file = new System.IO.FileStream(Application.persistentDataPath + "/p8fu93jd8393h.png",System.IO.FileMode.Create);
        var binary = new System.IO.BinaryWriter(file);
        binary.Write(bytes);
        file.Close();
    }
}
