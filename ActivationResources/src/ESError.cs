/*
 * Defines result codes as named integers in two numeric ranges, 0 to 22 and 1001 to 1014. Every
 * member has an explicit value, so reordering members leaves the numbers unchanged.
 */
namespace ActivationResources {
    public enum ESError {
        /// <summary>
        /// Zero is also the default value of any ESError variable that is never assigned, so an
        /// unset result reads as success.
        /// </summary>
        ES_SUCCESS = 0,
        ES_NO_ASSET = 1,
        ES_ASSET_INACTIVE = 2,
        ES_PRODUCT_NOT_MATCH = 3,
        ES_LCTYPE_NOT_MATCH = 4,
        ES_OVER_MAX_AMOUNT = 5,
        ES_EXPIRED = 6,
        ES_NOT_AVAILABLE_VERSION = 7,
        ES_ASSET_NOT_FOUND = 8,
        ES_NO_AVAILABLE_UPDATE = 9,
        ES_ACTIVATION_NOT_MATCH = 10,
        ES_EXPIRED_TRIAL = 11,
        ES_BAD_TIMESTAMP = 12,
        ES_DEACTIVATED = 13,
        ES_ACTIVATED_DEMO = 14,
        ES_BLOCKED_MACHINE = 15,

        ES_TRIAL_NOT_FOUND = 16,
        ES_ACTIVATED_NETWORK = 17,
        ES_CIMLM_ERROR = 18,
        ES_INVALID_REQUEST_FILE = 19,
        ES_SALESFORCE_DOWN = 20,
        ES_EMAILCONFIRM_NOT_MATCH = 21,
        ES_CUSTOMER_INFO_UPDATE_FAIL = 22,

        /// <summary>
        /// The jump from 22 to 1001 leaves 23 to 1000 unused, so casting an integer in that gap
        /// gives an ESError with no named member.
        /// </summary>
        ES_RESPONSE_TIMEOUT = 1001,
        ES_RESPONSE_CANCELLED = 1002,
        ES_DOWNLOAD_FAILED = 1003,
        ES_FIREWALL_TAMPERING = 1004,
        ES_CIMLM_CLIENT_ERROR = 1005,
        ES_RESPONSE_ERROR = 1006,
        ES_CIMLM_HOSTID_ERROR = 1007,

        ES_NO_CONNECTION = 1008,
        ES_ACTIVATION_DONGLE_UNPLUGGED = 1009,
        ES_DEACTIVATION_DONGLE_UNPLUGGED = 1010,
        ES_INVALID_ARGUMENT = 1011,
        ES_JSON_ERROR = 1012,
        ES_NEEDS_VERIFICATION = 1013,
        ES_UNKNOWN_ERROR = 1014
    }
}
