/*
 * Resource flow direction, Source or Sink, with Undefined as the zero default.
 */
namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
	}
}
