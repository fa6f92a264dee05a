/*
 * Error kinds numbered from one, so the default zero matches no named member.
 */
namespace OutlookMailItemTaskPane.Core
{
    public enum ErrorType
    {
        RequiredFieldMissing = 1,
        InvalidValue,
        ServerSideFailure
    }
}
