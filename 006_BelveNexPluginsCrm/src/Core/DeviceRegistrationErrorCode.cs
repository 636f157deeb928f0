/*
 * Fixed numeric device-registration error codes. Values skip 2, 5, 10 and 12, and Unknown is 0,
 * the enum's default value.
 */
namespace BelveNex.Plugins.Crm.Core
{
    public enum DeviceRegistrationErrorCode
    {
        Unknown = 0,
        InterfaceDisabled = 1,
        InvalidRequestFormat = 3,
        UnknownClientVersion = 4,
        BlankPassword = 6,
        MissingDeviceUserNameOrPassword = 7,
        InvalidParameterSyntax = 8,
        InvalidCharactersInCredentials = 9,
        InternalError = 11,
        DeviceAlreadyExists = 13
    }
}
