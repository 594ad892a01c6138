/*
 * Enumerations for error severity, resource flow, progression status, gender and platform. Four
 * start at 1, so a zero value matches none of their members; GAPlatform and GAPlatformSignUp start
 * at 0.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Debug = 1,
        Info,
        Warning,
        Error,
        Critical
    }

    public enum GAResourceFlowType
    {
        Source = 1,
        Sink
    }

    public enum GAProgressionStatus
    {
        Start = 1,
        Complete,
        Fail
    }

    public enum GAGender
    {
        Male = 1,
        Female
    }

    public enum GAPlatform
    {
        None = 0,
        iOS,
        Android
    }

    public enum GAPlatformSignUp
    {
        iOS = 0,
        Android
    }
}
