/*
 * Gender values, with Undefined as 0 and so the default.
 */
namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        Undefined,
        male,
        female
    }
}
