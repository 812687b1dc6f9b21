// STAND-IN: not the farm's COM library. MetaFrameCOM and the farm server behind it can't be had
// here, so this library holds only the types and members that the program calls, written from
// those calls. MetaFrameFarm (MetaFrameFarm.cs) answers them from a farm file kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;

namespace MetaFrameCOM
{
    public enum MetaFrameObjectType
    {
        mfObjFarm,
        mfObjAppFolder,
        mfObjApp,
        mfObjContent,
        mfObjPolicy,
    }

    public interface IMetaFrameFarm
    {
        string FarmName { get; }
        ICollection Applications { get; }
        void Initialize(MetaFrameObjectType type);
        IMetaFrameFolder GetRootFolder(MetaFrameObjectType type);
        IMetaFrameApplication AddApplication(MetaFrameObjectType type);
    }

    public interface IMetaFrameFarm4 : IMetaFrameFarm
    {
        IReadOnlyDictionary<MetaFrameObjectType, IMetaFramePolicies> Policies { get; }
        IMetaFramePolicy2 CreatePolicy(MetaFrameObjectType type, string name, string description);
    }

    public interface IMetaFrameFolder
    {
        string FolderName { get; }
        MetaFrameObjectType FolderType { get; }
        string FolderDN { get; }
        ICollection SubFolders { get; }
        IMetaFrameAppFolder AppFolder { get; }
        void CreateSubFolder(string name);
        IMetaFrameFolder GetSubFolder(string name);
    }

    public interface IMetaFrameAppFolder
    {
        ICollection Applications { get; }
    }

    public interface IMetaFrameApplication
    {
        string AppName { get; set; }
        MetaFrameObjectType AppType { get; }
        string DistinguishedName { get; }
        string Description { get; set; }
        bool EnableApp { get; set; }
        string ParentFolderDN { get; set; }
        IMetaFrameWinApp WinAppObject { get; }
        ICollection Users { get; }
        ICollection Groups { get; }
        void AddUser(string aaType, string aaName, string accountType, string accountName);
        void LoadData(int full);
        void Validate();
        void SaveData();
    }

    public interface IMetaFrameApplication2 : IMetaFrameApplication
    {
        IMetaFrameWinApp2 WinAppObject2 { get; }
    }

    public interface IMetaFrameApplication3 : IMetaFrameApplication2
    {
        IMetaFrameWinApp3 WinAppObject3 { get; }
    }

    public interface IMetaFrameApplication4 : IMetaFrameApplication3
    {
        IMetaFrameWinApp4 WinAppObject4 { get; }
        bool AllowRemoteAccess { get; set; }
        bool HideDisabledApp { get; set; }
    }

    public interface IMetaFrameApplication5 : IMetaFrameApplication4
    {
        IMetaFrameWinApp5 WinAppObject5 { get; }
    }

    public interface IMetaFrameWinApp
    {
        string AppName { get; set; }
        int DefaultEncryption { get; set; }
        string DefaultInitProg { get; set; }
        int DefaultSoundType { get; set; }
        int DefaultWindowColor { get; set; }
        int DefaultWindowHeight { get; set; }
        int DefaultWindowScale { get; set; }
        int DefaultWindowType { get; set; }
        int DefaultWindowWidth { get; set; }
        string DefaultWorkDir { get; set; }
        string Description { get; set; }
        int DesktopIntegrate { get; set; }
        bool EnableApp { get; set; }
        int MFAttributes { get; set; }
        string ParentFolderDN { get; set; }
        int PNAttributes { get; set; }
        string PNFolder { get; set; }
        int PublishingFlags { get; set; }
        bool ReadOnly { get; set; }
        void AddUser(string aaType, string aaName, string accountType, string accountName);
        void ReadIconFromFile(string fileName, int index);
    }

    public interface IMetaFrameWinApp2 : IMetaFrameWinApp
    {
        bool AllowMultiInstancePerUser { get; set; }
        int CPUPriority { get; set; }
        bool EnableSSLConnections { get; set; }
        int InstanceLimit { get; set; }
        string StartMenuFolder { get; set; }
        ICollection FileTypes { get; }
        void AddFileType(string name);
    }

    public interface IMetaFrameWinApp3 : IMetaFrameWinApp2
    {
        bool AddShortcutToClientDesktop { get; set; }
        bool AddToClientStartMenu { get; set; }
        bool HideFromBrowserEnum { get; set; }
        bool PlaceUnderProgramsFolder { get; set; }
        bool WaitOnPrinterCreation { get; set; }
    }

    public interface IMetaFrameWinApp4 : IMetaFrameWinApp3
    {
        Array IconStream { get; }
        object IconMaskBitmap { get; }
        object IconDataBitmap { get; }
        int IconMaskSize { get; }
        int IconDataSize { get; }
        void SetIconBitmaps(int maskSize, ref Array mask, int dataSize, ref Array data);
    }

    public interface IMetaFrameWinApp5 : IMetaFrameWinApp4
    {
        int AccessConditionFlag { get; set; }
        string AccessSessionConditions { get; set; }
    }

    public interface IMetaFrameContent
    {
        bool AddShortcutToClientDesktop { get; set; }
        bool AddToClientStartMenu { get; set; }
        bool AllowAnonymousConnections { get; set; }
        string ContentAddress { get; set; }
        string ContentName { get; set; }
        string Description { get; set; }
        bool EnableContent { get; set; }
        string ParentFolderDN { get; set; }
        string PNFolder { get; set; }
        string StartMenuFolder { get; set; }
        void ReadIconFromFile(string fileName, int index);
        void AddUser2(IMetaFrameUser2 user);
        void AddGroup2(IMetaFrameGroup2 group);
        void Validate();
        void SaveData();
    }

    public interface IMetaFrameContent2 : IMetaFrameContent
    {
        bool HideFromBrowserEnum { get; set; }
        bool HideFromPNEnum { get; set; }
        bool PlaceUnderProgramsFolder { get; set; }
    }

    public interface IMetaFrameContent3 : IMetaFrameContent2
    {
        bool AllowRemoteAccess { get; set; }
        bool HideDisabledContent { get; set; }
        object IconMaskBitmap { get; }
        object IconDataBitmap { get; }
        int IconMaskSize { get; }
        int IconDataSize { get; }
        void SetIconBitmaps(int maskSize, ref Array mask, int dataSize, ref Array data);
    }

    public interface IMetaFrameContent4 : IMetaFrameContent3
    {
        Array IconStream { get; }
    }

    public interface IMetaFrameUser
    {
        string AAType { get; }
        string AAName { get; }
        string AccountType { get; }
        string UserName { get; }
    }

    public interface IMetaFrameUser2 : IMetaFrameUser
    {
    }

    public interface IMetaFrameGroup
    {
        string AAType { get; }
        string AAName { get; }
        string AccountType { get; }
        string GroupName { get; }
    }

    public interface IMetaFrameGroup2 : IMetaFrameGroup
    {
    }

    public interface IMetaFrameFileType
    {
        string name { get; }
    }

    public interface IMetaFramePolicies : IEnumerable
    {
        int Count { get; }
    }

    public interface IMetaFramePolicy2
    {
        string name { get; }
        int Priority { get; }
        int Enabled { get; set; }
        string Description { get; }
        UserPolicySettings UserPolicy2 { get; }
        void LoadData(int full);
        void SaveData();
    }
}
