using System;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The daily puzzle in play: the letters of moax on the tiles, the clue of ques, a slot per answer
/// of answ; the answers found are kept in the state file of the puzzle's part.
/// </summary>
public class colto : MonoBehaviour
{
    public string word;
    public draw dr;
    public Text clue;
    public Text[] slots;
    string[] answers;
    string[] found;
    string part;

    void Start()
    {
        hffh.lay(SecurePlayerPrefs.GetString("moax"));
        clue.text = Fa.faConvert(SecurePlayerPrefs.GetString("ques"));
        answers = SecurePlayerPrefs.GetString("answ").Split(',');
        part = "15458886126478" + SecurePlayerPrefs.GetInt("sptxjsomxsps");
        found = SaveSystem.LoadDailyAnswers(part);
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].text = found[i] == "#" ? string.Empty : Fa.faConvert(found[i]);
            slots[i].gameObject.SetActive(i < answers.Length);
        }
    }

    public void check()
    {
        int i = Array.IndexOf(answers, word);
        if (i < 0 || i >= slots.Length || found[i] == word)
        {
            dr.StartCoroutine(dr.fadeLine(new Color32(255, 255, 255, 255)));
            return;
        }
        found[i] = word;
        slots[i].text = Fa.faConvert(word);
        SaveSystem.SaveDailyAnswers(new DailyAnswers { first = found[0], second = found[1], third = found[2], fourth = found[3] }, part);
        if (Array.FindIndex(found, 0, answers.Length, a => a == "#") < 0)
            StartCoroutine(done());
    }

    System.Collections.IEnumerator done()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("testpage");
    }
}
