// STAND-IN: not the farm's COM library nor its server. A farm kept in memory, read from the farm
// file farms/<server name>.xml beside the program; README.md shows the file's format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace MetaFrameCOM
{
    public class MetaFrameFarm : IMetaFrameFarm4
    {
        private readonly string farmFile;
        private readonly List<MetaFrameApplication> applications = new List<MetaFrameApplication>();
        private readonly PolicyList policies = new PolicyList();
        private MetaFrameFolder rootFolder;

        // A server with no farm file is a server that no farm answers at.
        public MetaFrameFarm(string serverName)
        {
            farmFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farms", serverName + ".xml");
            if (!File.Exists(farmFile))
                throw new FileNotFoundException("No farm answers at server " + serverName + ".", farmFile);
        }

        public string FarmName { get; private set; }

        public ICollection Applications { get { return applications; } }

        public IReadOnlyDictionary<MetaFrameObjectType, IMetaFramePolicies> Policies
        {
            get { return new Dictionary<MetaFrameObjectType, IMetaFramePolicies> { { MetaFrameObjectType.mfObjPolicy, policies } }; }
        }

        public void Initialize(MetaFrameObjectType type)
        {
            XElement farm = XDocument.Load(farmFile).Root;
            FarmName = (string)farm.Attribute("name");
            LoadFolder(farm.Element("folder"), null);
            foreach (XElement element in farm.Elements("policy"))
            {
                MetaFramePolicy policy = new MetaFramePolicy(this);
                SetProperties(policy, element);
                SetProperties(policy.UserPolicy2, element.Element("UserPolicy2"));
                policy.SaveData();
            }
        }

        public IMetaFrameFolder GetRootFolder(MetaFrameObjectType type)
        {
            return rootFolder;
        }

        public IMetaFrameApplication AddApplication(MetaFrameObjectType type)
        {
            return new MetaFrameApplication(this, type);
        }

        public IMetaFramePolicy2 CreatePolicy(MetaFrameObjectType type, string name, string description)
        {
            return new MetaFramePolicy(this) { name = name, Description = description };
        }

        private MetaFrameFolder FindFolder(string folderDN, MetaFrameFolder folder)
        {
            if (folder.FolderDN == folderDN) return folder;
            foreach (MetaFrameFolder subFolder in folder.SubFolders)
            {
                MetaFrameFolder found = FindFolder(folderDN, subFolder);
                if (found != null) return found;
            }
            return null;
        }

        internal void Save(MetaFrameApplication app)
        {
            if (applications.Contains(app)) return;
            FindFolder(app.ParentFolderDN, rootFolder).applications.Add(app);
            applications.Add(app);
        }

        internal void Save(MetaFramePolicy policy)
        {
            if (policies.Contains(policy)) return;
            policy.Priority = policies.Count + 1;
            policies.Add(policy);
        }

        internal bool HasFolder(string folderDN)
        {
            return folderDN != null && FindFolder(folderDN, rootFolder) != null;
        }

        // The folder joins the tree before its applications are loaded, so that they are saved
        // into it as a new application is.
        private void LoadFolder(XElement element, MetaFrameFolder parent)
        {
            MetaFrameFolder folder = new MetaFrameFolder((string)element.Attribute("name"), parent == null ? null : parent.FolderDN);
            if (parent == null)
                rootFolder = folder;
            else
                parent.subFolders.Add(folder);
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "folder")
                {
                    LoadFolder(child, folder);
                    continue;
                }
                MetaFrameApplication app = new MetaFrameApplication(this,
                    child.Name == "content" ? MetaFrameObjectType.mfObjContent : MetaFrameObjectType.mfObjApp);
                SetProperties(app, child);
                app.ParentFolderDN = folder.FolderDN;
                foreach (XElement item in child.Elements())
                {
                    if (item.Name == "filetype")
                        app.AddFileType((string)item.Attribute("name"));
                    else
                        app.AddUser((string)item.Attribute("AAType"), (string)item.Attribute("AAName"),
                            item.Name.LocalName, (string)item.Attribute("name"));
                }
                app.SaveData();
            }
        }

        // Each attribute of the element sets the property of the same name.
        private static void SetProperties(object target, XElement element)
        {
            if (element == null) return;
            foreach (XAttribute attribute in element.Attributes())
            {
                var property = target.GetType().GetProperty(attribute.Name.LocalName);
                property.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType));
            }
        }
    }

    public class MetaFrameFolder : IMetaFrameFolder, IMetaFrameAppFolder
    {
        internal readonly List<MetaFrameFolder> subFolders = new List<MetaFrameFolder>();
        internal readonly List<MetaFrameApplication> applications = new List<MetaFrameApplication>();

        internal MetaFrameFolder(string name, string parentDN)
        {
            FolderName = name;
            FolderDN = parentDN == null ? name : parentDN + "/" + name;
        }

        public string FolderName { get; private set; }

        public MetaFrameObjectType FolderType { get { return MetaFrameObjectType.mfObjAppFolder; } }

        public string FolderDN { get; private set; }

        public ICollection SubFolders { get { return subFolders; } }

        public IMetaFrameAppFolder AppFolder { get { return this; } }

        public ICollection Applications { get { return applications; } }

        public void CreateSubFolder(string name)
        {
            subFolders.Add(new MetaFrameFolder(name, FolderDN));
        }

        public IMetaFrameFolder GetSubFolder(string name)
        {
            return subFolders.Find(folder => folder.FolderName == name);
        }
    }
}
