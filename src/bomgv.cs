using System;

/// <summary>
/// The daily puzzle's four answer slots, "#" where an answer is not found yet.
/// </summary>
public class bomgv
{
    public string tarc;
    public string rahb;
    public string rahor;
    public string tedh;
}

[Serializable]
public class augisb
{
    public string[] mono;

    public augisb(bomgv dk)
    {
        mono = new string[] { dk.tarc, dk.rahb, dk.rahor, dk.tedh };
    }
}
