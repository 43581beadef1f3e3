using System;

/// <summary>
/// The daily puzzle's four answer slots, "#" where an answer is not found yet.
/// </summary>
public class DailyAnswers
{
    public string first;
    public string second;
    public string third;
    public string fourth;
}

[Serializable]
public class augisb
{
    public string[] mono;

    public augisb(DailyAnswers answers)
    {
        mono = new string[] { answers.first, answers.second, answers.third, answers.fourth };
    }
}
