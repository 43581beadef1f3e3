/*
 * Builds the level-select list for one stage and starts the chosen level. Start reads the saved
 * stage and progress from secure prefs, works out the first level label, creates one button per
 * level, unlocks the finished ones, highlights the current one, scrolls toward it and loads that
 * stage's XML. A button click runs openLevel, which copies the level's fields from that XML into
 * secure prefs and switches to the gameplay scene after the overlay animation. Escape returns to
 * the menu, but only after changeScene has set canLeave.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class sdjmcjo : MonoBehaviour
{
    /// <summary>
    /// progress[0] is compared with the stage number and progress[3] with level indexes inside the
    /// stage.
    /// </summary>
    private int[] progress;
    private Sprite[] levelSprites;
    private GameObject list;
    public GameObject vnus;
    public AudioSource ldm;
    public ScrollRect sro;
    private XmlDocument xml;
    private bool canLeave, finalStages;
    public Animator tov;
    /// <summary>
    /// Number of levels in each stage, indexed by stage.
    /// </summary>
    private int[] levelCounts;
    private int savedStage;
    // Use this for initialization
    void Start()
    {

        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("mamkx"))
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
        else
        {
            AudioSource music = Camera.main.GetComponent<AudioSource>();
            music.time = SecPlayerPrefs.SecurePlayerPrefs.GetFloat("okdlc");
            music.Play();
        }
        // stage selects the levelCounts entry and the XML resource, so it must be a valid index
        // into levelCounts.
        var stage = SecPlayerPrefs.SecurePlayerPrefs.GetInt("ncuknu");
        // Keeps the raw stage value, because stage may be reduced below and the highlight check
        // further down compares against this one.
        savedStage = stage;
        var firstNumber = 1;
        progress = SaveSystem.LoadValues();
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("f262dv"))
        {
            levelCounts = new int[] { 0, 0, 0, 0, 0, 0, 0, 0,26,52,26,20,40,40,44 };
            // Level labels start at 271 plus the level counts of earlier stages; with stage 9 only
            // levelCounts[8] adds, so the first label is 297.
            firstNumber = 271;
            finalStages = true;
            for (int ii = 0; ii < stage; ii++)
            {
                firstNumber += levelCounts[ii];
            }
        }
        else
        {
           
            if (stage > 7)
            {
                stage -= 7;
            }
            levelCounts = SaveSystem.LoadLevelCounts();
            // With two earlier stages of 10 and 12 levels, stage 2 gives a first label of 1 + 10 +
            // 12 = 23.
            levelCounts[7] = 22;

            // Once the stage is behind progress[0], the current index is pushed past the last
            // button, so no button is highlighted.
            if (progress[0] > stage)
            {
                progress[3] = levelCounts[stage] + 1;
            }
            for (int ii = 0; ii < stage; ii++)
            {
                firstNumber += levelCounts[ii];
            }
        }
      
        levelSprites = Resources.LoadAll<Sprite>("nmdnima/poamof");
        list = GameObject.FindGameObjectWithTag("ans");
        for (int i = 0; i < levelCounts[stage]; i++)
        {
            GameObject button = Instantiate(vnus) as GameObject;
            button.transform.SetParent(list.transform);
            button.transform.localPosition = new Vector2(0f, 0f);
            button.transform.localScale = new Vector2(1.001f, 1.001f);
            button.transform.GetChild(2).GetComponent<Text>().text = System.Collections.Fa.faConvert((firstNumber + i) + "");
            // A level is open if its whole stage is passed or its index is below progress[3];
            // locked buttons get no click handler.
            if (progress[0] > stage || progress[3] > i)
            {
                // Copies i so each lambda keeps its own index rather than the loop's final value.
                int index = i;
                button.transform.GetChild(0).GetComponent<Image>().sprite = levelSprites[4];
                button.transform.GetChild(1).gameObject.SetActive(true);
                button.GetComponent<Button>().onClick.AddListener(() => openLevel(index));
            }
        }
        // The button at index progress[3] is shown as the current level: it gets the unlocked sprite,
        // its lock is hidden and its animation plays.
        if (savedStage >= progress[0])
        {
            // Runs only when progress[3] is an existing child index, so a finished stage
            // highlights nothing.
            if (list.transform.childCount > progress[3] && list.transform.childCount != progress[3])
            {
                list.transform.GetChild(progress[3]).GetChild(0).GetComponent<Image>().sprite = levelSprites[4];
                list.transform.GetChild(progress[3]).GetComponent<Image>().sprite = levelSprites[2];
                list.transform.GetChild(progress[3]).GetChild(1).gameObject.SetActive(false);
                list.transform.GetChild(progress[3]).GetComponent<Animator>().Play("ksncks");
            }
        }

        // scrollToCurrent later reads this position and offsets from it.
        sro.content.localPosition = new Vector3(0, -20000, 0);
        if (progress[3] > 4)
        {
            StartCoroutine(scrollToCurrent());
        }
        // Outside the final stages this uses the reduced stage, so stages above 7 load the files
        // of stage minus 7.
        TextAsset levelData = (TextAsset)Resources.Load("nmdnima/dokunckscmn" + stage);
        xml = new XmlDocument();
        xml.LoadXml(levelData.text);
        // Any nonzero argument only sets canLeave after half a second, so Escape does nothing
        // until then.
        StartCoroutine(changeScene(18));
    }
    void openLevel(int level)
    {

        ldm.Play();
        canLeave = false;
        // Button indexes start at 0 but XML nodes start at bl1, so index 0 reads bl1.
        level++;
        
        // If a bl node or field is absent, SelectSingleNode returns null and reading InnerText
        // throws.
        SecPlayerPrefs.SecurePlayerPrefs.SetString("kimcjs9dnsd70sdncs023d", xml.SelectSingleNode("hame/voa1/bl" + level + "/chers").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("doidmcdks8dk733jdsmfjx8", xml.SelectSingleNode("hame/voa1/bl" + level + "/words").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("ncyisndjc6op3nddhs37hd3", xml.SelectSingleNode("hame/voa1/bl" + level + "/dess").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("djumcsupqols93mds94c83", xml.SelectSingleNode("hame/voa1/bl" + level + "/extra").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetInt("nsyudnnchs7dh39jd7cjs",level);
        // The overlay is moved to the front before its animation so it covers the list during the
        // scene change.
        tov.transform.parent.gameObject.SetActive(true);
        tov.transform.parent.SetAsLastSibling();
        tov.Play("dokfa");
        StartCoroutine(loadLevel());
    }
    IEnumerator scrollToCurrent()
    {
        yield return new WaitForSeconds(0.3f);
        float yy = sro.content.localPosition.y;
        // Each row is 123 units, so when progress[3] is 8 the list moves up by 615.
        yy += (progress[3] - 3) * 123;
        sro.content.localPosition = new Vector3(0, yy, 0);


    }
    /// <summary>
    /// If the content's y falls below -1100, it is set back to -1100 and x is kept.
    /// </summary>
    public void chnag(ScrollRect slider)
    {
        if (slider.content.anchoredPosition.y < -1100)
            slider.content.localPosition = new Vector3(slider.content.anchoredPosition.x, -1100, 0);
    }
    IEnumerator changeScene(int p)
    {
        // Only 0 leaves the scene; the menu scene is picked with the same key that picks the final
        // stages.
        if (p == 0)
        {
            yield return new WaitForSeconds(0.5f);
            if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("f262dv"))
                Application.LoadLevel("kodimcpam");
            else
                Application.LoadLevel("onldmcnsj");
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            canLeave = true;
        }
    }
    IEnumerator loadLevel()
    {
        
        yield return new WaitForSeconds(0.5f);
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("poline"))
            SceneManager.LoadScene("jkdjmdmcjda");
        else
            SceneManager.LoadScene("testkdlie");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (canLeave)
            {
                // Cleared first so repeated presses cannot start several scene loads.
                canLeave = false;
                tov.transform.parent.gameObject.SetActive(true);
                tov.Play("dokfa");
                StartCoroutine(changeScene(0));
            }
        }
    }
}
