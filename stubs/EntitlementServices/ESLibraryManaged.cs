// Stand-in for the vendor's licence library EntitlementServices.ESLibraryManaged, which speaks to
// the vendor's licence server. This stand-in reaches no server and holds no licence: every
// activation, update, deactivation, verification, borrow and return is refused as offline, every
// local check answers no, and no setting, file or argument changes that. It writes no file.
// Every int result is an ESError code: 0 is success (or yes), anything else a refusal.
namespace EntitlementServices
{
    public class ESLibraryManaged
    {
        const int Offline = (int)ESError.ES_ERROR_NETWORK_NOT_AVAILABLE;
        const int NoAsset = (int)ESError.ES_NO_ASSET;

        public bool IsESOnline() { return false; }

        public bool HasTrialLicense(string productID, string version, string logPath) { return false; }

        public bool HasValidLocalLicense(string productID, string version, string logPath) { return false; }

        public int HasNodeLockedLicense(string productID, string version, string logPath) { return NoAsset; }

        public int Validate(string productID, string version, string logPath) { return NoAsset; }

        public int SilentDeactivate(string productID, string version, string logPath) { return NoAsset; }

        // 0 (ES_SUCCESS) would mean the installed product was found, as 001 and 002 read it. No
        // product stamp is installed with the stand-in: both values come back empty.
        public int GetProduct(out string productID, out string version)
        {
            productID = "";
            version = "";
            return NoAsset;
        }

        public int GetSavedCode(string productID, string version, string logPath, out string activationCode)
        {
            activationCode = "";
            return NoAsset;
        }

        public int GetNGLActivationCode(string productID, out string activationCode)
        {
            activationCode = "";
            return NoAsset;
        }

        public bool GetCachedCode(string productID, out string activationCode)
        {
            activationCode = "";
            return false;
        }

        public int Activate(string activationCode, string productID, string version, bool isNetwork,
                            string machineKey = "", string dongleSN = "", string email = null, string verificationCode = null,
                            string company = null, string countryCode = null, string stateCode = null, string firstName = null,
                            string lastName = null, string phone = null, bool consent = false, string logPath = "")
        {
            return Offline;
        }

        public int ActivateEssentials(string activationCode, string productID, string version, string machineKey, string dongleSN, string logPath)
        {
            return Offline;
        }

        public int Update(string activationCode, string productID, string version, bool isNetwork, string machineKey, string dongleSN, string logPath)
        {
            return Offline;
        }

        public int Deactivate(string activationCode, string productID, string version, string licFileName, bool isNetwork, string nodeID, string logPath)
        {
            return Offline;
        }

        public int VerifyEmail(string activationCode, string email, string logPath, out string verificationCode)
        {
            verificationCode = null;
            return Offline;
        }

        public int GetAssetInfo(string activationCode, string logPath, out string productName, out string productVersion, out string message,
                                out bool isActive, out int version, out string expDate, out string pack)
        {
            productName = productVersion = message = expDate = pack = "";
            isActive = false;
            version = 0;
            return Offline;
        }

        public int BorrowLicense(string activationCode, string machineKey, string expiresAt, string logPath) { return Offline; }

        public int ReturnLicense(string activationCode, string nodeID, string licFileName, string logPath) { return Offline; }
    }
}
