/*
 * Names three states in order: None, Processing and Completed, valued 0, 1 and 2.
 */
namespace DeliveryMobile
{
    public enum AppProcessStatusType
    {
        None,
        Processing,
        Completed
    }
}
