// STAND-IN: not the farm's COM library. A Win application or content item of the in-memory farm
// (MetaFrameFarm.cs); one object answers as the application, its Win-application object and
// its content object. Its icon is kept as the bytes of a one-image .ico file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace MetaFrameCOM
{
    public class MetaFrameApplication : IMetaFrameApplication5, IMetaFrameWinApp5, IMetaFrameContent4
    {
        private readonly MetaFrameFarm farm;
        private readonly List<MetaFrameAccount> users = new List<MetaFrameAccount>();
        private readonly List<MetaFrameAccount> groups = new List<MetaFrameAccount>();
        private readonly List<MetaFrameFileType> fileTypes = new List<MetaFrameFileType>();
        private byte[] icon = DefaultIcon();

        internal MetaFrameApplication(MetaFrameFarm farm, MetaFrameObjectType type)
        {
            this.farm = farm;
            AppType = type;
        }

        public MetaFrameObjectType AppType { get; private set; }
        public string AppName { get; set; }
        public string ContentName { get { return AppName; } set { AppName = value; } }
        public string DistinguishedName { get { return ParentFolderDN + "/" + AppName; } }
        public string Description { get; set; }
        public bool EnableApp { get; set; }
        public bool EnableContent { get { return EnableApp; } set { EnableApp = value; } }
        public string ParentFolderDN { get; set; }
        public string ContentAddress { get; set; }
        public bool AllowAnonymousConnections { get; set; }
        public int DefaultEncryption { get; set; }
        public string DefaultInitProg { get; set; }
        public int DefaultSoundType { get; set; }
        public int DefaultWindowColor { get; set; }
        public int DefaultWindowHeight { get; set; }
        public int DefaultWindowScale { get; set; }
        public int DefaultWindowType { get; set; }
        public int DefaultWindowWidth { get; set; }
        public string DefaultWorkDir { get; set; }
        public int DesktopIntegrate { get; set; }
        public int MFAttributes { get; set; }
        public int PNAttributes { get; set; }
        public string PNFolder { get; set; }
        public int PublishingFlags { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowMultiInstancePerUser { get; set; }
        public int CPUPriority { get; set; }
        public bool EnableSSLConnections { get; set; }
        public int InstanceLimit { get; set; }
        public string StartMenuFolder { get; set; }
        public bool AddShortcutToClientDesktop { get; set; }
        public bool AddToClientStartMenu { get; set; }
        public bool HideFromBrowserEnum { get; set; }
        public bool HideFromPNEnum { get; set; }
        public bool PlaceUnderProgramsFolder { get; set; }
        public bool WaitOnPrinterCreation { get; set; }
        public bool AllowRemoteAccess { get; set; }
        public bool HideDisabledApp { get; set; }
        public bool HideDisabledContent { get; set; }
        public int AccessConditionFlag { get; set; }
        public string AccessSessionConditions { get; set; }

        public IMetaFrameWinApp WinAppObject { get { return this; } }
        public IMetaFrameWinApp2 WinAppObject2 { get { return this; } }
        public IMetaFrameWinApp3 WinAppObject3 { get { return this; } }
        public IMetaFrameWinApp4 WinAppObject4 { get { return this; } }
        public IMetaFrameWinApp5 WinAppObject5 { get { return this; } }

        public ICollection Users { get { return users; } }
        public ICollection Groups { get { return groups; } }
        public ICollection FileTypes { get { return fileTypes; } }

        // The account type tells a group from a user.
        public void AddUser(string aaType, string aaName, string accountType, string accountName)
        {
            (accountType == "group" ? groups : users).Add(new MetaFrameAccount(aaType, aaName, accountType, accountName));
        }

        public void AddUser2(IMetaFrameUser2 user)
        {
            AddUser(user.AAType, user.AAName, user.AccountType, user.UserName);
        }

        public void AddGroup2(IMetaFrameGroup2 group)
        {
            AddUser(group.AAType, group.AAName, group.AccountType, group.GroupName);
        }

        public void AddFileType(string name)
        {
            fileTypes.Add(new MetaFrameFileType(name));
        }

        // Everything is held in memory, so there is nothing more to load.
        public void LoadData(int full)
        {
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(AppName))
                throw new InvalidOperationException("The application has no name.");
            if (!farm.HasFolder(ParentFolderDN))
                throw new InvalidOperationException("The farm has no folder " + ParentFolderDN + ".");
        }

        public void SaveData()
        {
            Validate();
            farm.Save(this);
        }

        public Array IconStream { get { return icon; } }

        // The image of the .ico file: a BITMAPINFOHEADER with the colour bits (the data bitmap),
        // followed by the 1-bit AND mask, one row of a whole number of 32-bit words per line.
        private int ImageOffset { get { return BitConverter.ToInt32(icon, 18); } }
        private int ImageSize { get { return BitConverter.ToInt32(icon, 14); } }

        public int IconMaskSize
        {
            get
            {
                int width = BitConverter.ToInt32(icon, ImageOffset + 4);
                int height = BitConverter.ToInt32(icon, ImageOffset + 8) / 2;
                return (width + 31) / 32 * 4 * height;
            }
        }

        public int IconDataSize { get { return ImageSize - IconMaskSize; } }

        public object IconDataBitmap { get { return Slice(icon, ImageOffset, IconDataSize); } }

        public object IconMaskBitmap { get { return Slice(icon, ImageOffset + IconDataSize, IconMaskSize); } }

        public void SetIconBitmaps(int maskSize, ref Array mask, int dataSize, ref Array data)
        {
            icon = ComposeIcon(Slice((byte[])data, 0, dataSize), Slice((byte[])mask, 0, maskSize));
        }

        /// <summary>
        /// This stub ignores the index and reads the file as one icon; the farm's library uses the
        /// index to choose an icon within the file.
        /// </summary>
        public void ReadIconFromFile(string fileName, int index)
        {
            using (Icon fileIcon = new Icon(fileName))
            using (MemoryStream ms = new MemoryStream())
            {
                fileIcon.Save(ms);
                icon = ms.ToArray();
            }
        }

        private static byte[] Slice(byte[] bytes, int offset, int count)
        {
            byte[] slice = new byte[count];
            Array.Copy(bytes, offset, slice, 0, count);
            return slice;
        }

        private static byte[] ComposeIcon(byte[] data, byte[] mask)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write((byte)BitConverter.ToInt32(data, 4));
                writer.Write((byte)(BitConverter.ToInt32(data, 8) / 2));
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write(BitConverter.ToInt16(data, 14));
                writer.Write(data.Length + mask.Length);
                writer.Write(22);
                writer.Write(data);
                writer.Write(mask);
                return ms.ToArray();
            }
        }

        // A plain 16x16 square of one colour, 32 bits a pixel, with a mask that hides nothing.
        private static byte[] DefaultIcon()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(40);
                writer.Write(16);
                writer.Write(32);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(new byte[24]);
                for (int i = 0; i < 16 * 16; i++)
                    writer.Write(unchecked((int)0xFF3C78B4));
                return ComposeIcon(ms.ToArray(), new byte[16 * 4]);
            }
        }
    }

    public class MetaFrameAccount : IMetaFrameUser2, IMetaFrameGroup2
    {
        internal MetaFrameAccount(string aaType, string aaName, string accountType, string accountName)
        {
            AAType = aaType;
            AAName = aaName;
            AccountType = accountType;
            UserName = accountName;
        }

        public string AAType { get; private set; }
        public string AAName { get; private set; }
        public string AccountType { get; private set; }
        public string UserName { get; private set; }
        public string GroupName { get { return UserName; } }
    }

    public class MetaFrameFileType : IMetaFrameFileType
    {
        internal MetaFrameFileType(string name)
        {
            this.name = name;
        }

        public string name { get; private set; }
    }
}
