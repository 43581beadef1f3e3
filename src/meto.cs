using System;
using System.Xml;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A level in play: its letters on the tiles, a slot per word; check() checks the word drawn.
/// </summary>
public class meto : MonoBehaviour
{
    public string word;
    public draw dr;
    public Text[] slots;
    public kdomcj data;
    string[] words;
    bool[] found;
    int stage, level;
    XmlDocument xml;

    void Start()
    {
        xml = new XmlDocument();
        if (SecurePlayerPrefs.HasKey("nsyudnnchs7dh39jd7cjs"))
        {
            stage = SecurePlayerPrefs.GetInt("ncuknu");
            level = SecurePlayerPrefs.GetInt("nsyudnnchs7dh39jd7cjs");
        }
        else
        {
            // As after lkmm: the current level of the saved progress.
            int[] values = SaveSystem.LoadValues();
            stage = values[0];
            level = values[3];
            SecurePlayerPrefs.SetInt("ncuknu", stage);
            SecurePlayerPrefs.SetInt("nsyudnnchs7dh39jd7cjs", level);
            // A final stage's list, as kudncjs.df2s chooses it.
            if (stage > 7)
                SecurePlayerPrefs.SetBool("f262dv", true);
        }
        xml.LoadXml(((TextAsset)Resources.Load("nmdnima/dokunckscmn" + stage)).text);
        XmlNode bl = xml.SelectSingleNode("hame/voa1/bl" + level);
        hffh.lay(bl["chers"].InnerText);
        words = bl["words"].InnerText.Split(',');
        found = new bool[words.Length];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].text = string.Empty;
            slots[i].gameObject.SetActive(i < words.Length);
        }
    }

    public void check()
    {
        int i = Array.IndexOf(words, word);
        if (i < 0 || found[i])
        {
            dr.StartCoroutine(dr.fadeLine(new Color32(255, 255, 255, 255)));
            return;
        }
        found[i] = true;
        slots[i].text = Fa.faConvert(word);
        if (Array.IndexOf(found, false) < 0)
        {
            int[] values = SaveSystem.LoadValues();
            data.qazhy = values[0];
            data.trspz = values[1];
            data.lcnjks = values[2];
            data.wnc = values[3];
            // Only the furthest level moves the progress on; after a stage's last level the next stage opens,
            // if it has levels; past the last stage the progress stays on the last level.
            if (stage == values[0] && level == values[3])
            {
                if (xml.SelectSingleNode("hame/voa1/bl" + (level + 1)) != null)
                {
                    data.trspz++;
                    data.wnc++;
                }
                else if (Resources.Load("nmdnima/dokunckscmn" + (stage + 1)) != null)
                {
                    data.qazhy++;
                    data.trspz = 1;
                    data.wnc = 1;
                }
            }
            SaveSystem.Save(data);
            StartCoroutine(next());
        }
    }

    System.Collections.IEnumerator next()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("skmdcllmxllc");
    }
}
