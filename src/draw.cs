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


public class draw : MonoBehaviour
{
    public LineRenderer ln;
    public Vector2 mousePos;
    public List<Vector2> savePos;
    public meto tc;
    public colto ct;
    public bool h1;
    public Text prt;
    private int twidth;
    private int trea;
    private string drt = string.Empty;
    public List<hffh> j1;
    private AudioSource pl;
    public AudioClip[] chss;
    private int ichss = -1;
    private RectTransform tback;
    private GameObject pnt;
    public int step = 1;
    public Camera main;
    private Ray ray;
    public bool had;

    void Start()
    {
        j1 = new List<hffh>();
        pl = GetComponent<AudioSource>();
        pnt = GameObject.FindGameObjectWithTag("Point");
        tback = prt.transform.parent as RectTransform;
    }

    void Update()
    {
        if (had && Input.GetMouseButton(0))
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            ln.SetPosition(step, mousePos);  
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (drt.Length > 0)
            {
                if (tc == null)
                    ct.drt = drt;
                else
                    tc.drt = drt;
                drt = string.Empty;
                step = 1;
                ichss = -1;
                had = false;
                for (int a = 0; a < pnt.transform.childCount; a++)
                    if (pnt.transform.GetChild(a).gameObject.name[0] == 'h' && pnt.transform.GetChild(a).GetComponent<hffh>().isCon)
                    {
                        pnt.transform.GetChild(a).GetComponent<hffh>().isCon = false;
                        pnt.transform.GetChild(a).GetComponent<Animator>().Play("g2onbiga");
                    }
                h1 = true;
                if (tc == null)
                    ct.op();
                else
                    tc.op();
                StartCoroutine(addsi(false));
            }
        }
        else if (!had && Input.GetMouseButtonDown(0))
        {
            h1 = false;
            StopCoroutine(okdm(new Color32(255, 255, 255, 255)));
            ln.material.color = new Color32(255, 255, 255, 255);
            savePos.Clear();
            ln.SetVertexCount(0);
        }
    }

	
	public IEnumerator okdm(Color32 c)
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

    private void upline(Vector2 po)
    {
        savePos.Add(po);
        ln.SetVertexCount(savePos.Count);
        ln.SetPosition(savePos.Count - 1, po);
    }

    public void typ()
    {
        ichss++;
        prt.transform.parent.gameObject.SetActive(true);
        if (!SecPlayerPrefs.SecurePlayerPrefs.HasKey("lpodn"))
        {
            pl.clip = chss[ichss];
            pl.Play();
        }
		drt = string.Empty;
		for (int a = 0; a < j1.Count; a++)
		{
            if (j1[a] != null)
                drt += j1[a].wh;
            prt.text = Fa.faConvert(drt);
			}
    }

	
	public IEnumerator addsi(bool brt)
	{
        if (brt)
        {
            twidth += 40;
            for (int i = 0; i < 8; i++)
            {
                trea += 2 * i;
                tback.sizeDelta = new Vector2(trea, tback.sizeDelta.y);
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            trea = (int)tback.sizeDelta.x;
            int i = 1;
            while (trea > 25)
            {
                trea -= i;
                i += 2;
                tback.sizeDelta = new Vector2(tback.sizeDelta.x - i, tback.sizeDelta.y);
                if (trea < 60)
                    prt.text = string.Empty;
                yield return new WaitForSeconds(0.005f);
            }
            prt.transform.parent.gameObject.SetActive(false);
            twidth = 0;
            trea = 0;
            j1.Clear();
        }
    }
}


public static class gonemerr
{
	private static string ftehncxd = "PLACEHOLDER_ENCRYPTION_KEY";
    public static void western(kdomcj jc)
    {
        BinaryFormatter dat = new BinaryFormatter();
        FileStream fil = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Create);
        ttda jaddata = new ttda(jc);
        jaddata.tiss[2] -= 694;
        dat.Serialize(fil, jaddata);
        fil.Close();
    }

    public static void wwwestern(kdomcj jc)
    {
        BinaryFormatter dat = new BinaryFormatter();
        FileStream fil = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Create);
        ttda jaddata = new ttda(jc);
        dat.Serialize(fil, jaddata);
        fil.Close();
        string enc = mahedyeda(string.Empty);
        FileStream filkn = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Append);
        dat.Serialize(filkn, enc);
        filkn.Close();
    }


    public static int[] nerst()
	{
		if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx")) 
		{
			BinaryFormatter dat = new BinaryFormatter ();
			FileStream fil = new FileStream (Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            ttda jaddata = dat.Deserialize(fil) as ttda;
            fil.Close();
            jaddata.tiss[2] += 694;
            return jaddata.tiss;
		} 
		else 
		{	
			return new int[]{1, 1, 5, 1, 35};
		}
	}

    public static int[] nnnerst()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx"))
        {
            string ssss = ponxu(mahedyeda(string.Empty));
            BinaryFormatter dat = new BinaryFormatter();
            FileStream fil = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            dat.Serialize(fil, ssss);
            fil.Close();

            FileStream fiss = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            ttda jaddata = dat.Deserialize(fiss) as ttda;
            fiss.Close();
            return jaddata.tiss;
        }
        else
        {
            return new int[] { 1, 1, 5, 1, 35 };
        }
    }



    public static int[] nierst()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjunxsds.jnx"))
        {
            BinaryFormatter dat = new BinaryFormatter();
            FileStream fil = new FileStream(Application.persistentDataPath + "/kdjunxsds.jnx", FileMode.Open);
            ttda jaddata = dat.Deserialize(fil) as ttda;
            fil.Close();
            return jaddata.lmxng;
        }
        else
        {
            return new int[] { 0, 12, 30, 42, 51, 58, 55, 22 };
        }
    }

    public static string mahedyeda(string text1)
    {
        string text2 = File.ReadAllText(Application.persistentDataPath + "/kdjunxsds.jnx");
        byte[] aryPlain = Encoding.UTF8.GetBytes(text2);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] aryKey = md5.ComputeHash(Encoding.UTF8.GetBytes(ftehncxd));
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


    public static int[] ponis()
    {
        if (File.Exists(Application.persistentDataPath + "/kdjnuxsds.jnx"))
        {
            BinaryFormatter dat = new BinaryFormatter();
            FileStream fil = new FileStream(Application.persistentDataPath + "/kdjnuxsds.jnx", FileMode.Open);
            tvxqno jaddata = dat.Deserialize(fil) as tvxqno;
            fil.Close();
            jaddata.uanhbx[1] += 1472;
            return jaddata.uanhbx;
        }
        else
        {
            return new int[] { Random.Range(2, 10), 37, Random.Range(1, 12) };
        }
    }

    public static string ponxu(string text)
    {
        byte[] data = Convert.FromBase64String(text);
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(ftehncxd));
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


    public static string[] nngatg(string kmd)
    {
        if (File.Exists(Application.persistentDataPath + "/" + kmd + ".lsdhyxdzsn"))
        {
            BinaryFormatter dat = new BinaryFormatter();
            FileStream fil = new FileStream(Application.persistentDataPath + "/" + kmd + ".lsdhyxdzsn", FileMode.Open);
            augisb jaddata = dat.Deserialize(fil) as augisb;
            fil.Close();
            return jaddata.mono;
        }
        else
        {
            return new string[]{"#", "#", "#", "#", "#"};
        }
    }


    public static void poqee(mnjcnl jc)
    {
        BinaryFormatter dat = new BinaryFormatter();
        FileStream fil = new FileStream(Application.persistentDataPath + "/kdjnuxsds.jnx", FileMode.Create);
        tvxqno jaddata = new tvxqno(jc);
        jaddata.uanhbx[1] -= 1472;
        dat.Serialize(fil, jaddata);
        fil.Close();
    }

    public static void barxnk(bomgv vsr, string xbsg)
    {
        BinaryFormatter dat = new BinaryFormatter();
        FileStream fil = new FileStream(Application.persistentDataPath + "/" + xbsg + ".lsdhyxdzsn", FileMode.Create);
        augisb jaddata = new augisb(vsr);
        dat.Serialize(fil, jaddata);
        fil.Close();
    }

}
[Serializable]
public class ttda
{
    public int[] tiss;
    public int[] lmxng;
    public ttda(kdomcj dk) 
	{
        tiss = new int[5];
        tiss[0] = dk.qazhy;
        tiss[1] = dk.trspz;
        tiss[2] = dk.lcnjks;
        tiss[3] = dk.wnc;
        tiss[4] = dk.xqnvou;
        lmxng = new int[] { 0, 12, 30, 42, 51, 58, 55, 22 };
    }

}

[Serializable]
public class tvxqno
{
    public int[] uanhbx;

    public tvxqno(mnjcnl dk)
    {
        uanhbx = new int[3];
        uanhbx[0] = Random.Range(2, 10);
        uanhbx[1] = dk.xqnvou;
        uanhbx[2] = Random.Range(3, 12);
    }

}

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
public class comsk
{
    public int olad(string kk)
    {
        int as1 = 0;
        switch (kk)
        {
            case "خ":
                as1 = 0;
                break;
            case "ف":
                as1 = 1;
                break;
            case "ث":
                as1 = 2;
                break;
            case "ض":
                as1 = 3;
                break;
            case "پ":
                as1 = 4;
                break;
            case "چ":
                as1 = 5;
                break;
            case "ج":
                as1 = 6;
                break;
            case "ح":
                as1 = 7;
                break;
            case "ه":
                as1 = 8;
                break;
            case "ع":
                as1 = 9;
                break;
            case "غ":
                as1 = 10;
                break;
            case "ق":
                as1 = 11;
                break;
            case "ص":
                as1 = 12;
                break;
            case "ک":
                as1 = 13;
                break;
            case "ا":
                as1 = 14;
                break;
            case "ش":
                as1 = 15;
                break;
            case "م":
                as1 = 16;
                break;
            case "ن":
                as1 = 17;
                break;
            case "ت":
                as1 = 18;
                break;
            case "ل":
                as1 = 19;
                break;
            case "ب":
                as1 = 20;
                break;
            case "ی":
                as1 = 21;
                break;
            case "س":
                as1 = 22;
                break;
            case "و":
                as1 = 23;
                break;
            case "د":
                as1 = 24;
                break;
            case "ذ":
                as1 = 25;
                break;
            case "ط":
                as1 = 26;
                break;
            case "ظ":
                as1 = 27;
                break;
            case "ژ":
                as1 = 28;
                break;
            case "ر":
                as1 = 29;
                break;
            case "ز":
                as1 = 30;
                break;
            case "گ":
                as1 = 31;
                break;
        }
        return as1;
    }

	private static Dictionary<string, int> en;
}
