/*
 * Task result codes with fixed integer values. Success is 200, and the other states run from 501
 * to 511 with no member at 508 or 509, so casting to int gives stable numbers.
 */
namespace Reliable.BusinessDomains.TaskFeedback
{
    public enum TaskStatus
    {
        TaskStatus_Success = 200,
        TaskStatus_Duplicate = 501,
        TaskStatus_UserNotAuthenticated = 502,
        TaskStatus_NoConnection = 503,
        TaskStatus_Unknown = 504,
        TaskStatus_NotExist = 505,
        TaskStatus_Insufficient = 506,
        TaskStatus_LicenseLimitExceeded = 507,
        TaskStatus_OperationInProgress = 510,
        TaskStatus_UserCancelled = 511,
    }
}
