// Stand-in for the result codes of the vendor's licence library EntitlementServices; only the
// names its callers use. 0 is success for every call that returns a code, GetProduct included.
namespace EntitlementServices
{
    public enum ESError
    {
        ES_SUCCESS = 0,
        // No licence, product stamp or saved code is held for what was asked.
        ES_NO_ASSET = 1,
        // The licence server cannot be reached; the activation windows then show where the
        // request file is to be uploaded from (ActivationResources.ESError.ES_RESPONSE_TIMEOUT).
        ES_ERROR_NETWORK_NOT_AVAILABLE = 1001
    }
}
