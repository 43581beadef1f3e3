/*
 * A word-tracing game component and its save helpers. draw follows a mouse or touch drag with a
 * LineRenderer, rebuilds the word from the tiles in j1 each time showWord runs, and on release
 * hands that word to whichever checker is assigned before shrinking the word panel. SaveSystem
 * writes and reads progress, diamond and daily-answer data as BinaryFormatter files under
 * Application.persistentDataPath, returning fixed defaults when a file is missing. ttda and tvxqno
 * are the serialized shapes built from the kdomcj and mnjcnl components. LetterSprites maps each
 * of 32 Persian letters to an index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using System.IO;
using System.Text;
using System.Collections;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;


/// <summary>
/// Drag state for one word attempt: had marks a drag in progress, step is the line vertex that
/// follows the pointer, word is the text built so far, and h1 lets fadeLine keep running only after
/// a word has been submitted.
/// </summary>
public class draw : MonoBehaviour
{
    public LineRenderer ln;
    public Vector2 mousePos;
    public List<Vector2> savePos;
    /// <summary>
    /// The submitted word goes to tc when it is set and to ct otherwise, so at least one of the two
    /// must be assigned.
    /// </summary>
    public meto tc;
    public colto ct;
    public bool h1;
    public Text prt;
    private int addedWidth;
    private int width;
    private string word = string.Empty;
    public List<hffh> j1;
    private AudioSource sound;
    public AudioClip[] chss;
    /// <summary>
    /// Starts at -1 so the first showWord call raises it to 0 and plays chss[0].
    /// </summary>
    private int letterSound = -1;
    private RectTransform wordBack;
    private GameObject tiles;
    public int step = 1;
    public Camera main;
    private Ray ray;
    public bool had;

    void Start()
    {
        j1 = new List<hffh>();
        sound = GetComponent<AudioSource>();
        tiles = GameObject.FindGameObjectWithTag("Point");
        // The parent of prt is the panel that resizeWordBack resizes and hides, and that showWord
        // reactivates.
        wordBack = prt.transform.parent as RectTransform;
    }

    void Update()
    {
        if (had && Input.GetMouseButton(0))
        {
            // Reads Camera.main rather than the main field, and the Vector2 conversion drops z.
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The line must already hold more than step vertices or SetPosition fails.
            ln.SetPosition(step, mousePos);  
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A release with an empty word leaves all state as it is, so a plain tap submits
            // nothing.
            if (word.Length > 0)
            {
                // The word is set on the checker before check is called below, so check sees the
                // finished word.
                if (tc == null)
                    ct.word = word;
                else
                    tc.word = word;
                word = string.Empty;
                step = 1;
                letterSound = -1;
                had = false;
                // Only children whose name starts with 'h' are treated as hffh tiles; each tile
                // still marked connected is cleared and replays its animation.
                for (int a = 0; a < tiles.transform.childCount; a++)
                    if (tiles.transform.GetChild(a).gameObject.name[0] == 'h' && tiles.transform.GetChild(a).GetComponent<hffh>().isCon)
                    {
                        tiles.transform.GetChild(a).GetComponent<hffh>().isCon = false;
                        tiles.transform.GetChild(a).GetComponent<Animator>().Play("g2onbiga");
                    }
                // Set before check so that a fade started after submission keeps running until the
                // next press.
                h1 = true;
                if (tc == null)
                    ct.check();
                else
                    tc.check();
                // Shrinking the panel also clears j1 at its end, which readies the tile list for
                // the next word.
                StartCoroutine(resizeWordBack(false));
            }
        }
        else if (!had && Input.GetMouseButtonDown(0))
        {
            // A press that starts a new attempt turns h1 off, which ends any running fadeLine at
            // its next step, and restores an empty, opaque white line.
            h1 = false;
            StopCoroutine(fadeLine(new Color32(255, 255, 255, 255)));
            ln.material.color = new Color32(255, 255, 255, 255);
            savePos.Clear();
            ln.SetVertexCount(0);
        }
    }

	
	/// <summary>
	/// Steps alpha down by 40 every 0.05 s while h1 holds; from 255 it shows 255, 215, 175, 135, 95
	/// and 55, reaches 15, and is then set to 0.
	/// </summary>
	public IEnumerator fadeLine(Color32 c)
	{
        while (h1 && c.a > 20)
        {
            ln.material.color = c;
            yield return new WaitForSeconds(0.05f);
            c.a -= 40;
        }
        if (h1)
        {
            c.a = 0;
            ln.material.color = c;
        }
    }

    /// <summary>
    /// Keeps savePos and the line's vertex count equal, so the new point is always the last vertex.
    /// </summary>
    private void addLinePoint(Vector2 point)
    {
        savePos.Add(point);
        ln.SetVertexCount(savePos.Count);
        ln.SetPosition(savePos.Count - 1, point);
    }

    public void showWord()
    {
        // Each call plays the next clip, so chss needs at least as many clips as letters in one
        // word.
        letterSound++;
        prt.transform.parent.gameObject.SetActive(true);
        // Letter sounds are skipped whenever the key "lpodn" exists in SecurePlayerPrefs.
        if (!SecPlayerPrefs.SecurePlayerPrefs.HasKey("lpodn"))
        {
            sound.clip = chss[letterSound];
            sound.Play();
        }
		// The word is rebuilt from j1 in list order on every call, skipping null entries, and the
		// label ends up showing the converted full word.
		word = string.Empty;
		for (int a = 0; a < j1.Count; a++)
		{
            if (j1[a] != null)
                word += j1[a].wh;
            prt.text = Fa.faConvert(word);
			}
    }

	
	/// <summary>
	/// Growing adds 0+2+4+…+14 = 56 to width in eight steps of 0.01 s. Shrinking lowers width by 1,
	/// 3, 5…; from 100 it runs 99, 96, 91, 84, 75, 64, 51 (text cleared), 36, 19, then stops, hides
	/// the panel and resets the counters and j1.
	/// </summary>
	public IEnumerator resizeWordBack(bool grow)
	{
        if (grow)
        {
            addedWidth += 40;
            for (int i = 0; i < 8; i++)
            {
                width += 2 * i;
                wordBack.sizeDelta = new Vector2(width, wordBack.sizeDelta.y);
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            width = (int)wordBack.sizeDelta.x;
            int i = 1;
            while (width > 25)
            {
                width -= i;
                i += 2;
                wordBack.sizeDelta = new Vector2(wordBack.sizeDelta.x - i, wordBack.sizeDelta.y);
                if (width < 60)
                    prt.text = string.Empty;
                yield return new WaitForSeconds(0.005f);
            }
            prt.transform.parent.gameObject.SetActive(false);
            addedWidth = 0;
            width = 0;
            j1.Clear();
        }
    }
}


/// <summary>
/// Every method opens its file, reads or writes one BinaryFormatter object, and closes it. Progress
/// uses "kdjunxsds.jnx", diamonds use the differently spelled "kdjnuxsds.jnx", and daily answers
/// use one file per name.
/// </summary>
public static class SaveSystem
{
	/// <summary>
	/// Both EncryptSaveFile and Decrypt derive the 3DES key from this string through MD5, so text
	/// encrypted by one can only be decrypted by the other while the string stays the same.
	/// </summary>
	private static string encryptionKey = "PLACEHOLDER_ENCRYPTION_KEY";
    public static void Save(kdomcj player)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Create);
        ttda saved = new ttda(player);
        // Offset is removed before writing and added back in LoadValues, so a stored 100 is
        // written as -594 and read back as 100; the two methods must change together.
        saved.tiss[2] -= 694;
        formatter.Serialize(file, saved);
        file.Close();
    }

    /// <summary>
    /// Writes the ttda without the offset, then encrypts the whole file read back as text and
    /// appends that Base64 string as a second serialized object.
    /// </summary>
    public static void SaveEncrypted(kdomcj player)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Create);
        ttda saved = new ttda(player);
        formatter.Serialize(file, saved);
        file.Close();
        string enc = EncryptSaveFile(string.Empty);
        FileStream copy = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Append);
        formatter.Serialize(copy, enc);
        copy.Close();
    }


    public static int[] LoadValues()
	{
		if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx")) 
		{
			BinaryFormatter formatter = new BinaryFormatter ();
			FileStream file = new FileStream (Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            // A file holding another type gives null here, and the next line then throws
            // NullReferenceException.
            ttda saved = formatter.Deserialize(file) as ttda;
            file.Close();
            saved.tiss[2] += 694;
            return saved.tiss;
		} 
		else 
		{	
			// Defaults follow the tiss order: qazhy, trspz, lcnjks, wnc, xqnvou.
			return new int[]{1, 1, 5, 1, 35};
		}
	}

    public static int[] LoadEncrypted()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx"))
        {
            string text = Decrypt(EncryptSaveFile(string.Empty));
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream file = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            formatter.Serialize(file, text);
            file.Close();

            FileStream input = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            ttda saved = formatter.Deserialize(input) as ttda;
            input.Close();
            return saved.tiss;
        }
        else
        {
            // Same defaults as LoadValues when no file exists.
            return new int[] { 1, 1, 5, 1, 35 };
        }
    }



    public static int[] LoadLevelCounts()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream file = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            ttda saved = formatter.Deserialize(file) as ttda;
            file.Close();
            // Every ttda is built with the same eight numbers, so this matches the default below
            // unless the file was written some other way.
            return saved.lmxng;
        }
        else
        {
            return new int[] { 0, 12, 30, 42, 51, 58, 55, 22 };
        }
    }

    /// <summary>
    /// Encrypts the current contents of the progress file read as UTF-8 text, using 3DES in ECB
    /// mode with PKCS7 padding, and returns the result as Base64.
    /// </summary>
    public static string EncryptSaveFile(string text1)
    {
        string saveText = File.ReadAllText(Application.persistentDataPath + "/kdjunxsds.jnx");
        byte[] aryPlain = Encoding.UTF8.GetBytes(saveText);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] aryKey = md5.ComputeHash(Encoding.UTF8.GetBytes(encryptionKey));
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider
            {
                Key = aryKey,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            })
            {
                ICryptoTransform transform = des.CreateEncryptor();
                byte[] aryResult = transform.TransformFinalBlock(aryPlain, 0, aryPlain.Length);
                return Convert.ToBase64String(aryResult, 0, aryResult.Length);
            }
        }
    }


    public static int[] LoadDiamonds()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjnuxsds.jnx"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream file = new FileStream(Application.persistentDataPath + "/kdjnuxsds.jnx", FileMode.Open);
            tvxqno saved = formatter.Deserialize(file) as tvxqno;
            file.Close();
            // Reverses the 1472 subtracted in SaveDiamonds.
            saved.uanhbx[1] += 1472;
            return saved.uanhbx;
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so slot 0 is 2–9 and slot
            // 2 is 1–11; only slot 1 carries a real value.
            return new int[] { Random.Range(2, 10), 37, Random.Range(1, 12) };
        }
    }

    /// <summary>
    /// Convert.FromBase64String throws FormatException on non-Base64 input, and a wrong key usually
    /// surfaces as a CryptographicException from invalid padding.
    /// </summary>
    public static string Decrypt(string text)
    {
        byte[] data = Convert.FromBase64String(text);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(encryptionKey));
            using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider
            {
                Key = key,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            })
            {
                ICryptoTransform transform = tripleDes.CreateDecryptor();
                byte[] results = transform.TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(results);
            }
        }
    }


    public static string[] LoadDailyAnswers(string name)
    {
        // name becomes part of the file name, so every name keeps its own answers file.
        if (File.Exists(Application.persistentDataPath + "/" + name + ".lsdhyxdzsn"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            FileStream file = new FileStream(Application.persistentDataPath + "/" + name + ".lsdhyxdzsn", FileMode.Open);
            augisb saved = formatter.Deserialize(file) as augisb;
            file.Close();
            return saved.mono;
        }
        else
        {
            // Five "#" entries stand for a name with no saved answers.
            return new string[]{"#", "#", "#", "#", "#"};
        }
    }


    public static void SaveDiamonds(mnjcnl diamonds)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        FileStream file = new FileStream(Application.persistentDataPath + "/kdjnuxsds.jnx", FileMode.Create);
        tvxqno saved = new tvxqno(diamonds);
        // An xqnvou of 27 is written as -1445, and LoadDiamonds turns it back into 27.
        saved.uanhbx[1] -= 1472;
        formatter.Serialize(file, saved);
        file.Close();
    }

    public static void SaveDailyAnswers(DailyAnswers answers, string name)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // FileMode.Create replaces any earlier answers saved for this name.
        FileStream file = new FileStream(Application.persistentDataPath + "/" + name + ".lsdhyxdzsn", FileMode.Create);
        augisb saved = new augisb(answers);
        formatter.Serialize(file, saved);
        file.Close();
    }

}
/// <summary>
/// Serializable is required for BinaryFormatter to write this class.
/// </summary>
[Serializable]
public class ttda
{
    public int[] tiss;
    public int[] lmxng;
    public ttda(kdomcj player) 
	{
        tiss = new int[5];
        tiss[0] = player.qazhy;
        tiss[1] = player.trspz;
        tiss[2] = player.lcnjks;
        tiss[3] = player.wnc;
        tiss[4] = player.xqnvou;
        // The same fixed eight values are stored on every save; nothing from player reaches lmxng.
        lmxng = new int[] { 0, 12, 30, 42, 51, 58, 55, 22 };
    }

}

/// <summary>
/// Only uanhbx[1] comes from data; slots 0 and 2 get new random values on each construction.
/// </summary>
[Serializable]
public class tvxqno
{
    public int[] uanhbx;

    public tvxqno(mnjcnl diamonds)
    {
        uanhbx = new int[3];
        uanhbx[0] = Random.Range(2, 10);
        uanhbx[1] = diamonds.xqnvou;
        uanhbx[2] = Random.Range(3, 12);
    }

}

/// <summary>
/// The field initializers are what a fresh component feeds into ttda; trspz starts at 0.
/// </summary>
public class kdomcj:MonoBehaviour
{
    public int trspz;
    public int lcnjks = 100;
    public int qazhy = 1;
    public int wnc = 1;
    public int xqnvou = 27;
}

public class mnjcnl : MonoBehaviour
{
    public int xqnvou = 27;
}
/// <summary>
/// IndexOf maps 32 letters to 0–31, and any other string also returns 0, so 0 does not tell "خ"
/// apart from an unknown letter.
/// </summary>
public class LetterSprites
{
    public int IndexOf(string letter)
    {
        int index = 0;
        switch (letter)
        {
            case "خ":
                index = 0;
                break;
            case "ف":
                index = 1;
                break;
            case "ث":
                index = 2;
                break;
            case "ض":
                index = 3;
                break;
            case "پ":
                index = 4;
                break;
            case "چ":
                index = 5;
                break;
            case "ج":
                index = 6;
                break;
            case "ح":
                index = 7;
                break;
            case "ه":
                index = 8;
                break;
            case "ع":
                index = 9;
                break;
            case "غ":
                index = 10;
                break;
            case "ق":
                index = 11;
                break;
            case "ص":
                index = 12;
                break;
            case "ک":
                index = 13;
                break;
            case "ا":
                index = 14;
                break;
            case "ش":
                index = 15;
                break;
            case "م":
                index = 16;
                break;
            case "ن":
                index = 17;
                break;
            case "ت":
                index = 18;
                break;
            case "ل":
                index = 19;
                break;
            case "ب":
                index = 20;
                break;
            case "ی":
                index = 21;
                break;
            case "س":
                index = 22;
                break;
            case "و":
                index = 23;
                break;
            case "د":
                index = 24;
                break;
            case "ذ":
                index = 25;
                break;
            case "ط":
                index = 26;
                break;
            case "ظ":
                index = 27;
                break;
            case "ژ":
                index = 28;
                break;
            case "ر":
                index = 29;
                break;
            case "ز":
                index = 30;
                break;
            case "گ":
                index = 31;
                break;
        }
        return index;
    }

	private static Dictionary<string, int> en;
}
