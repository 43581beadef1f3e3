using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class sdjmcjo : MonoBehaviour
{
    private int[] mcy;
    private Sprite[] kxnc;
    private GameObject pokman;
    public GameObject vnus;
    public AudioSource ldm;
    public ScrollRect sro;
    private XmlDocument xmll;
    private bool fin, fas;
    public Animator tov;
    private int[] kiola;
    private int fassl;
    // Use this for initialization
    void Start()
    {

        // When this key exists the camera music stays stopped; otherwise it resumes from the saved
        // playback time.
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("mamkx"))
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
        else
        {
            AudioSource oop = Camera.main.GetComponent<AudioSource>();
            oop.time = SecPlayerPrefs.SecurePlayerPrefs.GetFloat("okdlc");
            oop.Play();
        }
        var doo = SecPlayerPrefs.SecurePlayerPrefs.GetInt("ncuknu");
        // Keeps the raw stage value, because doo may be reduced below and the highlight check
        // further down compares against this one.
        fassl = doo;
        var paum = 1;
        mcy = SaveSystem.LoadValues();
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("f262dv"))
        {
            kiola = new int[] { 0, 0, 0, 0, 0, 0, 0, 0,26,52,26,20,40,40,44 };
            // Level labels start at 271 plus the level counts of earlier stages; with doo 9 only
            // kiola[8] adds, so the first label is 297.
            paum = 271;
            fas = true;
            for (int ii = 0; ii < doo; ii++)
            {
                paum += kiola[ii];
            }
        }
        else
        {
           
            if (doo > 7)
            {
                // Values above 7 are folded back, so 9 becomes 2 and can index the stage table and
                // the puzzle file name.
                doo -= 7;
            }
            kiola = SaveSystem.LoadLevelCounts();
            kiola[7] = 22;

            // For a stage already passed, setting this to one past the level count unlocks every
            // button and leaves no button to highlight.
            if (mcy[0] > doo)
            {
                mcy[3] = kiola[doo] + 1;
            }
            for (int ii = 0; ii < doo; ii++)
            {
                paum += kiola[ii];
            }
        }
      
        kxnc = Resources.LoadAll<Sprite>("nmdnima/poamof");
        pokman = GameObject.FindGameObjectWithTag("ans");
        for (int i = 0; i < kiola[doo]; i++)
        {
            GameObject pokemon = Instantiate(vnus) as GameObject;
            pokemon.transform.SetParent(pokman.transform);
            pokemon.transform.localPosition = new Vector2(0f, 0f);
            pokemon.transform.localScale = new Vector2(1.001f, 1.001f);
            pokemon.transform.GetChild(2).GetComponent<Text>().text = System.Collections.Fa.faConvert((paum + i) + "");
            // The index is copied because a for loop shares one variable, so every listener would
            // otherwise receive the final value.
            if (mcy[0] > doo || mcy[3] > i)
            {
                int iii = i;
                pokemon.transform.GetChild(0).GetComponent<Image>().sprite = kxnc[4];
                pokemon.transform.GetChild(1).gameObject.SetActive(true);
                pokemon.GetComponent<Button>().onClick.AddListener(() => bosnkocl(iii));
            }
        }
        // The button at index mcy[3] is shown as the current level: it gets the unlocked sprite,
        // its lock is hidden and its animation plays.
        if (fassl >= mcy[0])
        {
            if (pokman.transform.childCount > mcy[3] && pokman.transform.childCount != mcy[3])
            {
                pokman.transform.GetChild(mcy[3]).GetChild(0).GetComponent<Image>().sprite = kxnc[4];
                pokman.transform.GetChild(mcy[3]).GetComponent<Image>().sprite = kxnc[2];
                pokman.transform.GetChild(mcy[3]).GetChild(1).gameObject.SetActive(false);
                pokman.transform.GetChild(mcy[3]).GetComponent<Animator>().Play("ksncks");
            }
        }

        sro.content.localPosition = new Vector3(0, -20000, 0);
        if (mcy[3] > 4)
        {
            StartCoroutine(dd());
        }
        // If this stage has no file, Load returns null and the next line throws.
        TextAsset mydata = (TextAsset)Resources.Load("nmdnima/dokunckscmn" + doo);
        xmll = new XmlDocument();
        xmll.LoadXml(mydata.text);
        // Any nonzero argument only arms the Escape handler after half a second.
        StartCoroutine(yunda(18));
    }
    void bosnkocl(int nnomc)
    {

        ldm.Play();
        fin = false;
        // Buttons are numbered from zero, but the XML nodes start at bl1.
        nnomc++;
        
        SecPlayerPrefs.SecurePlayerPrefs.SetString("kimcjs9dnsd70sdncs023d", xmll.SelectSingleNode("hame/voa1/bl" + nnomc + "/chers").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("doidmcdks8dk733jdsmfjx8", xmll.SelectSingleNode("hame/voa1/bl" + nnomc + "/words").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("ncyisndjc6op3nddhs37hd3", xmll.SelectSingleNode("hame/voa1/bl" + nnomc + "/dess").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetString("djumcsupqols93mds94c83", xmll.SelectSingleNode("hame/voa1/bl" + nnomc + "/extra").InnerText);

        SecPlayerPrefs.SecurePlayerPrefs.SetInt("nsyudnnchs7dh39jd7cjs",nnomc);
        tov.transform.parent.gameObject.SetActive(true);
        tov.transform.parent.SetAsLastSibling();
        tov.GetComponent<Animator>().Play("dokfa");
        StartCoroutine(dxvd());
    }
    IEnumerator dd()
    {
        yield return new WaitForSeconds(0.3f);
        float yy = sro.content.localPosition.y;
        // Each row is 123 units, so when mcy[3] is 8 the list moves up by 615.
        yy += (mcy[3] - 3) * 123;
        sro.content.localPosition = new Vector3(0, yy, 0);


    }
    public void chnag(ScrollRect slider)
    {
        if (slider.content.anchoredPosition.y < -1100)
            slider.content.localPosition = new Vector3(slider.content.anchoredPosition.x, -1100, 0);
    }
    IEnumerator yunda(int p)
    {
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
            fin = true;
        }
    }
    IEnumerator dxvd()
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
            if (fin)
            {
                // Cleared first so that repeated presses start only one transition.
                fin = false;
                tov.transform.parent.gameObject.SetActive(true);
                tov.Play("dokfa");
                StartCoroutine(yunda(0));
            }
        }
    }
}
