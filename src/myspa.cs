using UnityEngine;

/// <summary>
/// The repeating shine of a store item.
/// </summary>
public class myspa : MonoBehaviour
{
    public void startShine()
    {
        GetComponent<Animator>().enabled = true;
        InvokeRepeating("shine", 0f, 2f);
    }

    public void stopShine()
    {
        CancelInvoke();
        GetComponent<Animator>().enabled = false;
    }

    void shine()
    {
        GetComponent<Animator>().Play("bezans");
    }
}
