// STAND-IN: not the farm's COM library. A policy of the in-memory farm (MetaFrameFarm.cs), the
// farm's list of policies, and a policy's user settings.
using System.Collections.Generic;

namespace MetaFrameCOM
{
    public class MetaFramePolicy : IMetaFramePolicy2
    {
        private readonly MetaFrameFarm farm;

        internal MetaFramePolicy(MetaFrameFarm farm)
        {
            this.farm = farm;
            UserPolicy2 = new UserPolicySettings();
        }

        public string name { get; set; }
        public int Priority { get; internal set; }
        public int Enabled { get; set; }
        public string Description { get; set; }
        public UserPolicySettings UserPolicy2 { get; private set; }

        // Everything is held in memory, so there is nothing more to load.
        public void LoadData(int full)
        {
        }

        public void SaveData()
        {
            farm.Save(this);
        }
    }

    public class PolicyList : List<MetaFramePolicy>, IMetaFramePolicies
    {
    }

    public class UserPolicySettings
    {
        public int ACUPolicy { get; set; }
        public int AllowShadow { get; set; }
        public int ClientSecurityRequirement { get; set; }
        public string ClientSecurityRequirementList { get; set; }
        public int ConcurrentLogonSessions { get; set; }
        public int ConcurrentSessionLimit { get; set; }
        public int ConcurrentSessionsLimit { get; set; }
        public int ConcurrentSessionsPolicy { get; set; }
        public string ConfigureShadowers { get; set; }
        public int ConnectCDAtLogon { get; set; }
        public int ConnectCDPolicy { get; set; }
        public int ConnectCPAtLogon { get; set; }
        public int ConnectCPDeviceType { get; set; }
        public int ConnectCPPolicy { get; set; }
        public int ConnectClientDrives { get; set; }
        public int ConnectClientPrinters { get; set; }
        public int DefaultToMainCPPolicy { get; set; }
        public int DefaultToMainClientPrinter { get; set; }
        public int DisableAutoClientUpdate { get; set; }
        public int DisableClientAudioMapping { get; set; }
        public int DisableClientCOMPortMapping { get; set; }
        public int DisableClientClipboardMapping { get; set; }
        public int DisableClientDriveMapping { get; set; }
        public int DisableClientLPTPortMapping { get; set; }
        public int DisableClientLocalTimeEstimation { get; set; }
        public int DisableClientPrinterMapping { get; set; }
        public int DisableFloppyDriveMapping { get; set; }
        public int DisableHardDriveMapping { get; set; }
        public int DisableNetDriveMapping { get; set; }
        public int DisableOEMVirtualChannels { get; set; }
        public int DisableShadowerInput { get; set; }
        public int EnableDefaultToMainCP { get; set; }
        public int EncryptionLevelPolicy { get; set; }
        public int EstimateCLTPolicy { get; set; }
        public int MustNotifyShadowee { get; set; }
        public int PrinterBandWidth { get; set; }
        public int PrinterBandWidthLimit { get; set; }
        public int RequiredEncryptionLevel { get; set; }
        public int SCRPolicy { get; set; }
        public int ShadowPolicy { get; set; }
        public int ShadowUsersPolicy { get; set; }
        public int UseCLTPolicy { get; set; }
        public int UseLocalTimeOfClient { get; set; }
        public int UseSCR { get; set; }
        public string VCPolicies { get; set; }
    }
}
