using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A letter tile in play (wh its letter, isCon whether it is in the word being drawn); on the stage
/// maps, a stage button (isCon whether the stage is open).
/// </summary>
public class hffh : MonoBehaviour
{
    public bool isCon;
    public string wh;
    public draw dr;

    // Pressing a tile starts a new word with a fresh line.
    void OnMouseDown()
    {
        dr.had = true;
        dr.h1 = false;
        dr.ln.material.color = new Color32(255, 255, 255, 255);
        dr.savePos.Clear();
        dr.ln.SetVertexCount(0);
        dr.j1.Clear();
        add();
    }

    // Moving onto a tile while drawing adds it once.
    void OnMouseEnter()
    {
        if (dr.had && !isCon)
            add();
    }

    void add()
    {
        isCon = true;
        dr.j1.Add(this);
        dr.gameObject.SendMessage("addLinePoint", (Vector2)transform.localPosition);
        dr.step = dr.savePos.Count;
        dr.ln.SetVertexCount(dr.step + 1);
        dr.showWord();
        dr.StartCoroutine(dr.resizeWordBack(true));
        GetComponent<Animator>().Play("g2onbig");
    }

    /// <summary>
    /// Puts the letters on the tiles under the object tagged Point; tiles beyond them are hidden.
    /// </summary>
    public static void lay(string letters)
    {
        Transform tiles = GameObject.FindGameObjectWithTag("Point").transform;
        Sprite[] sheet = Resources.LoadAll<Sprite>("letters");
        for (int a = 0; a < tiles.childCount; a++)
        {
            tiles.GetChild(a).gameObject.SetActive(a < letters.Length);
            if (a < letters.Length)
            {
                tiles.GetChild(a).GetComponent<hffh>().wh = letters[a] + string.Empty;
                tiles.GetChild(a).GetComponent<Image>().sprite = sheet[new LetterSprites().IndexOf(letters[a] + string.Empty)];
            }
        }
    }
}
