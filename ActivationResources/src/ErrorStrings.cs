/*
 * Turns an ESError code into the message text shown to a user, taking each string from the
 * project's resource class so the wording can be localized. One static switch maps each listed
 * code to the resource entry of the same name. Any value without a case, including an integer cast
 * into the enum that it does not define, goes to a generic message that carries the numeric code.
 * No state is kept, so the method can be called at any time.
 */
namespace ActivationResources
{
    public class ErrorStrings
    {
        public static string GetStringForError(ESError err)
        {
            // Every branch of the switch assigns msg, so this starting value is never returned as
            // is.
            string msg = string.Empty;
            // A new ESError member needs its own case and resource entry here; without them it is
            // reported through the default branch as undefined, with its number.
            switch (err)
            {
                case ESError.ES_NO_ASSET:
                    msg = Properties.Resources.ES_NO_ASSET;
                    break;
                case ESError.ES_ASSET_INACTIVE:
                    msg = Properties.Resources.ES_ASSET_INACTIVE;
                    break;
                case ESError.ES_PRODUCT_NOT_MATCH:
                    msg = Properties.Resources.ES_PRODUCT_NOT_MATCH;
                    break;
                case ESError.ES_LCTYPE_NOT_MATCH:
                    msg = Properties.Resources.ES_LCTYPE_NOT_MATCH;
                    break;
                case ESError.ES_OVER_MAX_AMOUNT:
                    msg = Properties.Resources.ES_OVER_MAX_AMOUNT;
                    break;
                case ESError.ES_EXPIRED:
                    msg = Properties.Resources.ES_EXPIRED;
                    break;
                case ESError.ES_NOT_AVAILABLE_VERSION:
                    msg = Properties.Resources.ES_NOT_AVAILABLE_VERSION;
                    break;
                case ESError.ES_ASSET_NOT_FOUND:
                    msg = Properties.Resources.ES_ASSET_NOT_FOUND;
                    break;
                case ESError.ES_NO_AVAILABLE_UPDATE:
                    msg = Properties.Resources.ES_NO_AVAILABLE_UPDATE;
                    break;
                case ESError.ES_ACTIVATION_NOT_MATCH:
                    msg = Properties.Resources.ES_ACTIVATION_NOT_MATCH;
                    break;
                case ESError.ES_EXPIRED_TRIAL:
                    msg = Properties.Resources.ES_EXPIRED_TRIAL;
                    break;
                case ESError.ES_BAD_TIMESTAMP:
                    msg = Properties.Resources.ES_BAD_TIMESTAMP;
                    break;
                case ESError.ES_DEACTIVATED:
                    msg = Properties.Resources.ES_DEACTIVATED;
                    break;
                case ESError.ES_ACTIVATED_DEMO:
                    msg = Properties.Resources.ES_ACTIVATED_DEMO;
                    break;
                case ESError.ES_BLOCKED_MACHINE:
                    msg = Properties.Resources.ES_BLOCKED_MACHINE;
                    break;
                case ESError.ES_TRIAL_NOT_FOUND:
                    msg = Properties.Resources.ES_TRIAL_NOT_FOUND;
                    break;
                case ESError.ES_ACTIVATED_NETWORK:
                    msg = Properties.Resources.ES_ACTIVATED_NETWORK;
                    break;
                case ESError.ES_CIMLM_ERROR:
                    msg = Properties.Resources.ES_CIMLM_ERROR;
                    break;
                case ESError.ES_INVALID_REQUEST_FILE:
                    msg = Properties.Resources.ES_INVALID_REQUEST_FILE;
                    break;
                case ESError.ES_SALESFORCE_DOWN:
                    msg = Properties.Resources.ES_SALESFORCE_DOWN;
                    break;
                case ESError.ES_RESPONSE_TIMEOUT:
                    msg = Properties.Resources.ES_RESPONSE_TIMEOUT;
                    break;
                case ESError.ES_RESPONSE_CANCELLED:
                    msg = Properties.Resources.ES_RESPONSE_CANCELLED;
                    break;
                case ESError.ES_DOWNLOAD_FAILED:
                    msg = Properties.Resources.ES_DOWNLOAD_FAILED;
                    break;
                case ESError.ES_CIMLM_CLIENT_ERROR:
                    msg = Properties.Resources.ES_CIMLM_CLIENT_ERROR;
                    break;
                case ESError.ES_CIMLM_HOSTID_ERROR:
                    msg = Properties.Resources.ES_CIMLM_HOSTID_ERROR;
                    break;
                case ESError.ES_ACTIVATION_DONGLE_UNPLUGGED:
                    msg = Properties.Resources.ES_ACTIVATION_DONGLE_UNPLUGGED;
                    break;
                case ESError.ES_DEACTIVATION_DONGLE_UNPLUGGED:
                    msg = Properties.Resources.ES_DEACTIVATION_DONGLE_UNPLUGGED;
                    break;
                case ESError.ES_CUSTOMER_INFO_UPDATE_FAIL:
                    msg = Properties.Resources.ES_CUSTOMER_INFO_UPDATE_FAIL;
                    break;
                default:
                    // The cast to int passes the raw number to the format item. For example, a
                    // value 57 with no case gives the undefined-error text with 57 placed where
                    // the resource string has {0}. That resource text may use only index {0},
                    // since string.Format throws FormatException for higher indexes.
                    msg = string.Format(Properties.Resources.ES_UNDEFINED_ERROR, (int)err); 
                    break;
            }

            // The text comes back exactly as the resource lookup or format produced it; callers
            // decide how to show it.
            return msg;
        }
    }
}
