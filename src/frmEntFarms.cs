/*
 * Lets the user connect to MetaFrame farms through the MetaFrameCOM interface, browse each farm's
 * application folders, applications and policies in a tree with a list beside it, and copy
 * applications, folders and policies into a farm by dragging list items onto tree nodes. A farm is
 * connected through the connect dialog and InitializeFarm; backgroundWorker1 then builds a
 * detached subtree with loadTree, getChildFolders and addAppsToFolder, and RunWorkerCompleted
 * hangs it under the root node on the UI thread. Each tree node's Tag holds the COM object it
 * shows, and selection, refresh and drag-and-drop all work from those Tags. The DynamicPopulation
 * setting chooses between loading the whole folder tree at once and loading a folder's contents
 * when it is selected. Progress counters are shared through ref parameters, and updateProgressBar
 * must be called with Start and later Finished so that the connect commands are disabled and
 * re-enabled in pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Mobius
{
    public partial class frmEnterpriseFarms : Form
    {
        /// <summary>
        /// Progress counters used by the getChildFolders and addAppsToFolder overloads that take no
        /// ref arguments; those overloads run on the UI thread through RefreshNode. numItems is the
        /// expected total, itemNum counts nodes added so far, and highestPercentageReached stops
        /// the same or a lower percentage from being reported twice.
        /// </summary>
        private int numItems = 0;
        private int itemNum = 0;
        private int highestPercentageReached = 0;

        /// <summary>
        /// The designer sets the status label's text to its own name, so the constructor blanks it
        /// after InitializeComponent has run.
        /// </summary>
        public frmEnterpriseFarms()
        {
            InitializeComponent();
            lblStatus.Text = string.Empty;
        }

        /// <summary>
        /// Connects to the farm that strServerName belongs to and starts loading it in the
        /// background. The load does not block the form; the finished subtree arrives later in
        /// backgroundWorker1_RunWorkerCompleted.
        /// </summary>
        private void addFarmToTree(string strServerName)
        {
            // While the worker runs, the tree shows a copy of the current images. addAppsToFolder
            // adds icons to imgListMain during the load, and RunWorkerCompleted points the tree
            // back at imgListMain once the load ends.
            ImageList iList = new ImageList();
            // Each image is copied with its key so that nodes using keys such as "farm" or
            // "folder" still find their images in the copy.
            for (int i = 0; i < imgListMain.Images.Count; i++)
            {
                iList.Images.Add(imgListMain.Images.Keys[i], imgListMain.Images[i]);
            }
            
            // Gets farm DNS to connect to farm object  
            tvFarms.ImageList = iList;
            // InitializeFarm has already shown an error box when it returns null, so nothing more
            // is done in that case.
            MetaFrameCOM.IMetaFrameFarm objFarm = InitializeFarm(strServerName);
            if (objFarm != null)
            {
                highestPercentageReached = 0;
                // Start disables every connect command until Finished is called from
                // RunWorkerCompleted. This keeps RunWorkerAsync from being called again while the
                // worker is still busy.
                updateProgressBar(ProgressBarStatus.Start);
                toolStripLabelFarm.Text = "Loading applications for farm " + objFarm.FarmName + ". Please wait...";
                // The farm object is handed to the worker as e.Argument, and
                // backgroundWorker1_DoWork reads it from there.
                backgroundWorker1.RunWorkerAsync(objFarm);
            }
        }
        
        // Initializes Farm Object using COM interface
        private MetaFrameCOM.IMetaFrameFarm InitializeFarm(string strServerName)
        {
            // Stays null when the MetaFrameFarm constructor throws. The caller treats null as a
            // failed connection.
            MetaFrameCOM.IMetaFrameFarm objFarm = null;
            try
            {
                // Creates the metaframe farm object
                objFarm = new MetaFrameCOM.MetaFrameFarm(strServerName);
                objFarm.Initialize(MetaFrameCOM.MetaFrameObjectType.mfObjFarm);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "There was an error connecting to the farm with server " + strServerName + ".\n\n" + e.Message, "Error Connecting to Farm",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            }
            return objFarm;
        }

        /// <summary>
        /// Runs on the worker thread and builds a subtree that is not yet attached to tvFarms, so
        /// no control is touched while it runs. The layout is a farm node holding the root
        /// application folder and, for IMetaFrameFarm4 farms, a Policies node. The counters arrive
        /// by ref from backgroundWorker1_DoWork so the whole recursive walk shares one progress
        /// count.
        /// </summary>
        private TreeNode loadTree(MetaFrameCOM.IMetaFrameFarm objFarm, BackgroundWorker worker,
            DoWorkEventArgs e, ref int numItems, ref int itemNum,
            ref int highestPercentageReached)
        {
            
            TreeNode tnParentFarm = new TreeNode(objFarm.FarmName);
            // The farm object travels in the Tag. tvFarms_DragDrop later matches this node's text
            // to find the farm that receives copied items, and tvFarms_AfterSelect reads it as the
            // Policies node's parent.
            tnParentFarm.Tag = objFarm;
            tnParentFarm.ImageKey = "farm";
            tnParentFarm.SelectedImageKey = "farm";
            // The expected total is every application in the farm plus the root folder's direct
            // subfolders. For example, 40 applications and 10 subfolders give 50. Deeper
            // subfolders are not counted, so the walk can visit more items than this total.
            numItems = objFarm.Applications.Count;
            itemNum = 0;
            

            MetaFrameCOM.IMetaFrameFolder rootFolder = 
                (MetaFrameCOM.IMetaFrameFolder)objFarm.GetRootFolder(MetaFrameCOM.MetaFrameObjectType.mfObjAppFolder);
            // The root folder's immediate subfolders are added to the application count to form
            // the total.
            numItems += rootFolder.SubFolders.Count; 
            TreeNode tnRootFolder = new TreeNode(rootFolder.FolderName);
            tnRootFolder.ImageKey = "folder";
            tnRootFolder.SelectedImageKey = "folder";
            tnRootFolder.Tag = rootFolder;
            // Folder nodes carry cmsActions, the menu that tvFarms_NodeMouseClick shows to offer
            // Refresh.
            tnRootFolder.ContextMenuStrip = cmsActions;
            // Add root folder node to Farm node
            tnParentFarm.Nodes.Add(tnRootFolder);

            // Only farms that expose IMetaFrameFarm4 have policies. The Policies node's Tag is the
            // policy collection itself, which is the type that tvFarms_DragOver and
            // tvFarms_DragDrop test for when a policy is dropped.
            if (objFarm is MetaFrameCOM.IMetaFrameFarm4)
            {
                TreeNode tnPolicies = new TreeNode("Policies");
                tnPolicies.ImageKey = "policy";
                tnPolicies.SelectedImageKey = "policy";
                tnPolicies.Tag = ((MetaFrameCOM.IMetaFrameFarm4)objFarm).Policies[MetaFrameCOM.MetaFrameObjectType.mfObjPolicy];
                tnParentFarm.Nodes.Add(tnPolicies);
            }

            // Subfolders are added before applications, so under each folder the folder nodes come
            // first and the application nodes after them.
            getChildFolders(tnRootFolder, rootFolder, ref numItems, ref itemNum, ref highestPercentageReached);
            addAppsToFolder(tnRootFolder, rootFolder, ref numItems, ref itemNum, ref highestPercentageReached);

            return tnParentFarm;
        }


        /// <summary>
        /// Fills the list with the farm's policies in a four-column details view. This replaces the
        /// plain list view that tvFarms_AfterSelect sets up just before calling it. The method runs
        /// on the UI thread and steps the progress bar itself, with no background worker involved.
        /// </summary>
        private void addPoliciesToListView(MetaFrameCOM.IMetaFrameFarm4 objFarm)
        {
            updateProgressBar(ProgressBarStatus.Start);
            toolStripLabelFarm.Text = "Loading policies for farm " + objFarm.FarmName + ". Please wait...";
            

            listView1.View = View.Details;
            listView1.Columns.Clear();
            listView1.Columns.Add("Name", 150);
            listView1.Columns.Add("Priority");
            listView1.Columns.Add("Status");
            listView1.Columns.Add("Description", 300);
            

            // The same collection the Policies node holds in its Tag is read again from the farm
            // here.
            MetaFrameCOM.IMetaFramePolicies policies = objFarm.Policies[MetaFrameCOM.MetaFrameObjectType.mfObjPolicy];

            // The bar runs from 0 to the number of policies, one step each, and goes back to 0-100
            // afterwards for the farm loads' percentages. With zero policies the loop does not run
            // and the bar is hidden straight away.
            toolStripProgressBar1.Maximum = policies.Count;
            toolStripProgressBar1.Step = 1;


            foreach (MetaFrameCOM.IMetaFramePolicy2 policy in policies)
            {
                // The policy object goes in the item's Tag, where tvFarms_DragDrop picks it up
                // when the item is dropped on another farm's Policies node.
                ListViewItem li = new ListViewItem();
                li.Tag = policy;
                li.Text = policy.name;
                li.SubItems.Add(policy.Priority.ToString());
                // Enabled is compared with 1. Any other value shows as Disabled and uses the
                // disabled policy image.
                if (policy.Enabled == 1)
                {
                    li.SubItems.Add("Enabled");
                    li.ImageKey = "policy";
                }
                else
                {
                    li.SubItems.Add("Disabled");
                    li.ImageKey = "policy_disabled";
                }
                li.SubItems.Add(policy.Description);
                listView1.Items.Add(li);
                this.toolStripProgressBar1.PerformStep();
            }
            toolStripProgressBar1.Maximum = 100;
            // Re-enables the connect commands and hides the bar that the Start call at the top
            // made visible.
            updateProgressBar(ProgressBarStatus.Finished);
        }

        /// <summary>
        /// Adds one node per subfolder of parentFolder, in the order the CompareFolders comparer
        /// gives. With DynamicPopulation off, it recurses into each subfolder and adds that
        /// subfolder's applications as well. With DynamicPopulation on, only this one level is
        /// added, and deeper levels are filled when a folder is selected.
        /// </summary>
        private void getChildFolders(TreeNode parentNode, MetaFrameCOM.IMetaFrameFolder parentFolder,
            ref int numItems, ref int itemNum, ref int highestPercentageReached)
        {
            // The COM collection is copied into an ArrayList so that it can be sorted with
            // ArrayList.Sort and an IComparer.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            foreach (MetaFrameCOM.IMetaFrameFolder folder in parentFolder.SubFolders)
            {
                al.Add(folder);
            }

            // Sort it using our custom class
            CompareFolders comp = new CompareFolders();
            al.Sort(comp);

            for (int i = 0; i < al.Count; i++)
            {
                MetaFrameCOM.IMetaFrameFolder folder = (MetaFrameCOM.IMetaFrameFolder)al[i];
                TreeNode node = new TreeNode(folder.FolderName);
                node.Tag = folder;
                node.ImageKey = "folder";
                node.SelectedImageKey = "folder";
                node.ContextMenuStrip = cmsActions;
                parentNode.Nodes.Add(node);

                itemNum++;
                // itemNum - 1 makes the first item report 0 percent. Example: with numItems 20,
                // the fifth item gives (4 / 20) * 100 = 20.
                int fNumDone = (int)(((float)(itemNum - 1) / (float)numItems) * 100);

                // Only values that rise are reported. The cap at 100 matters because deeper
                // subfolders are not in numItems: with numItems 50, the 52nd item computes (51 /
                // 50) * 100 = 102, which is skipped.
                if (fNumDone <= 100 && fNumDone > highestPercentageReached)
                {
                    highestPercentageReached = fNumDone;
                    // Progress goes to the bar only while backgroundWorker1 runs. A refresh made
                    // on the UI thread while no farm is loading changes the counters but reports
                    // nothing.
                    if (backgroundWorker1.IsBusy)
                        backgroundWorker1.ReportProgress(fNumDone);
                }

                if (!Mobius.Properties.Settings.Default.DynamicPopulation)
                {
                    // The recursion passes the same counters by ref, so the percentage keeps
                    // growing across the whole folder tree instead of starting again in each
                    // folder.
                    if (folder.SubFolders.Count > 0) getChildFolders(node, folder, ref numItems, ref itemNum, ref highestPercentageReached);

                    // Because of the && short-circuit, AppFolder is read only for folders whose
                    // type is an application folder.
                    if (folder.FolderType == MetaFrameCOM.MetaFrameObjectType.mfObjAppFolder && folder.AppFolder.Applications.Count > 0)
                    {
                        addAppsToFolder(node, folder, ref numItems, ref itemNum, ref highestPercentageReached);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for RefreshNode. It resets the form-level counters to this folder's own
        /// applications plus its direct subfolders, then loads one level below it. Example: 3
        /// applications and 2 subfolders give numItems 5.
        /// </summary>
        private void getChildFolders(TreeNode parentNode, MetaFrameCOM.IMetaFrameFolder parentFolder)
        {
            numItems = parentFolder.AppFolder.Applications.Count;
            numItems += parentFolder.SubFolders.Count;
            itemNum = 0;
            highestPercentageReached = 0;
            getChildFolders(parentNode, parentFolder, ref numItems, ref itemNum, ref highestPercentageReached);
        }
        

        /// <summary>
        /// Adds one node per application in the folder, sorted with CompareApps, and uses the
        /// application's own icon where one can be read. It shares the caller's progress counters
        /// in the same way getChildFolders does.
        /// </summary>
        private void addAppsToFolder(TreeNode node, MetaFrameCOM.IMetaFrameFolder folder,
            ref int numItems, ref int itemNum, ref int highestPercentageReached)
        {
            // Put application in array list to sort them alphabetically.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            foreach (MetaFrameCOM.IMetaFrameApplication app in folder.AppFolder.Applications)
            {
                // Each application loads its data with LoadData(0) before it is sorted and before
                // its name, type and icon are read below.
                app.LoadData(0);
                al.Add(app);
            }

            // Sort it using our custom class
            CompareApps comp = new CompareApps();
            al.Sort(comp);

            for (int i = 0; i < al.Count; i++)
            {
                MetaFrameCOM.IMetaFrameApplication app = (MetaFrameCOM.IMetaFrameApplication)al[i];
                TreeNode tNode = new TreeNode(app.AppName);
                tNode.ImageKey = "application";
                tNode.SelectedImageKey = "application";

                // Get icons
                if (app is MetaFrameCOM.IMetaFrameApplication4)
                {
                    Array icon = null;
                    // Published applications and published content reach their icon streams
                    // through different interfaces, WinAppObject4 and IMetaFrameContent4.
                    if (app.AppType == MetaFrameCOM.MetaFrameObjectType.mfObjApp)
                    {
                        MetaFrameCOM.IMetaFrameWinApp4 appObj = ((MetaFrameCOM.IMetaFrameApplication4)app).WinAppObject4;
                        icon = appObj.IconStream;
                    }
                    else if (app.AppType == MetaFrameCOM.MetaFrameObjectType.mfObjContent)
                    {
                        MetaFrameCOM.IMetaFrameContent4 contObj = (MetaFrameCOM.IMetaFrameContent4)app;
                        icon = contObj.IconStream;
                    }

                    // An Application4 whose type is neither mfObjApp nor mfObjContent, or that has
                    // no icon, keeps the generic application image.
                    if (icon != null)
                    {
                        System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])icon);
                        // The icon is stored under the application's distinguished name;
                        // tvFarms_AfterSelect later looks it up with the same key. A refresh keeps
                        // the icon already stored under that name.
                        if (!imgListMain.Images.ContainsKey(app.DistinguishedName))
                            using (Icon appIcon = new Icon(ms))
                                imgListMain.Images.Add(app.DistinguishedName, appIcon);
                        // The node uses the distinguished-name key even when the icon was stored
                        // earlier by another load of the same application.
                        tNode.ImageKey = app.DistinguishedName;
                        tNode.SelectedImageKey = app.DistinguishedName;
                    }
                }

                // The application object stays in the Tag. tvFarms_AfterSelect copies it into list
                // items, which are the source of drag-and-drop copies.
                tNode.Tag = app;
                node.Nodes.Add(tNode);
                itemNum++;
                int fNumDone = (int)(((float)(itemNum - 1) / (float)numItems) * 100);

                if (fNumDone <= 100 && fNumDone > highestPercentageReached)
                {
                    highestPercentageReached = fNumDone;
                    if (backgroundWorker1.IsBusy)
                        backgroundWorker1.ReportProgress(fNumDone);
                }
            }
        }

        /// <summary>
        /// Entry point for RefreshNode. It resets the form-level counters to this folder's
        /// application count before adding the folder's applications.
        /// </summary>
        private void addAppsToFolder(TreeNode node, MetaFrameCOM.IMetaFrameFolder folder)
        {
            numItems = folder.AppFolder.Applications.Count;
            itemNum = 0;
            highestPercentageReached = 0;
            addAppsToFolder(node, folder, ref numItems, ref itemNum, ref highestPercentageReached);
        }

        private void connectToFarm_Click(object sender, EventArgs e)
        {
            connectToFarm();
        }

        /// <summary>
        /// Rebuilds the list from the selected node's children and updates the item count in the
        /// status bar. Selecting a folder under DynamicPopulation first reloads that folder's
        /// children from the farm.
        /// </summary>
        private void tvFarms_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // tvFarms_NodeMouseClick shows the menu and then sets SelectedNode, which raises this
            // event. Returning here keeps a right-click from reloading the list or the folder
            // while the menu is open.
            if (cmsActions.Visible) return;

            lblStatus.Text = string.Empty;

            if (e.Node.Tag is MetaFrameCOM.IMetaFrameFolder)
            {
                if (Mobius.Properties.Settings.Default.DynamicPopulation)
                {
                    // Under dynamic population, a folder's contents are fetched from the farm each
                    // time the folder is selected.
                    RefreshNode(e.Node);
                }
            }
            // BeginUpdate holds back redrawing until EndUpdate while the items are replaced.
            listView1.View = View.List;
            listView1.BeginUpdate();
            listView1.Items.Clear();

            if (e.Node.Tag is MetaFrameCOM.IMetaFramePolicies)
            {
                // The Policies node sits directly under its farm node, and loadTree creates it
                // only for IMetaFrameFarm4 farms, so the parent's Tag can be cast to that
                // interface.
                MetaFrameCOM.IMetaFrameFarm4 farm = (MetaFrameCOM.IMetaFrameFarm4)e.Node.Parent.Tag;
                addPoliciesToListView(farm);
            }

            foreach (TreeNode node in e.Node.Nodes)
            {
                // Levels run from the root at 0, to farms at 1, to the root folder and Policies at
                // 2. Only nodes at level 3 and below are listed, so selecting a farm node lists
                // nothing, while selecting the root folder lists its folders and applications.
                if (node.Level > 2)
                {
                    if (node.Tag is MetaFrameCOM.IMetaFrameApplication)
                    {
                        ListViewItem li = new ListViewItem();
                        li.ImageKey = "application";
                        MetaFrameCOM.IMetaFrameApplication app = (MetaFrameCOM.IMetaFrameApplication)node.Tag;
                        // Only IMetaFrameApplication4 nodes may have an icon stored under their
                        // distinguished name. If reading that name throws, the generic image set
                        // above stays.
                        if (node.Tag is MetaFrameCOM.IMetaFrameApplication4)
                        {
                            try
                            {
                                li.ImageKey = app.DistinguishedName;
                            }
                            catch
                            {

                            }
                        }
                        li.Tag = app;
                        li.Text = app.AppName;
                        listView1.Items.Add(li);
                    }
                    // Folder items also carry their COM object, so they can be dragged onto
                    // another folder and copied with publishFolder.
                    if (node.Tag is MetaFrameCOM.IMetaFrameFolder)
                    {
                        ListViewItem li = new ListViewItem();
                        MetaFrameCOM.IMetaFrameFolder fol = (MetaFrameCOM.IMetaFrameFolder)node.Tag;
                        li.Tag = fol;
                        li.Text = fol.FolderName;
                        li.ImageKey = "folder";
                        listView1.Items.Add(li);
                    }
                }
            }
            listView1.EndUpdate();
            // An empty list leaves the status text blank, because it was cleared at the start of
            // this method.
            if (listView1.Items.Count > 0)
            {
                if (listView1.Items.Count == 1)
                    lblStatus.Text = "1 item";
                else
                    lblStatus.Text = listView1.Items.Count.ToString() + " items";
            }
        }

        private void connectToFarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connectToFarm();
        }

        /// <summary>
        /// Shared by the toolbar button and both menu entries. Nothing happens unless the dialog
        /// closes with OK.
        /// </summary>
        private void connectToFarm()
        {
            frmConnectFarm frm = new frmConnectFarm();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                addFarmToTree(frm.strServerName);
            }
        }

        
        private void bgwPublishApps_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        #region Background Worker Events
        /// <summary>
        /// Runs on the worker thread. Whatever loadTree returns becomes e.Result, and any exception
        /// it throws ends up in e.Error in RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            MetaFrameCOM.IMetaFrameFarm objFarm = (MetaFrameCOM.IMetaFrameFarm)e.Argument;
            BackgroundWorker worker = sender as BackgroundWorker;
            // The worker counts in its own variables, so a folder loaded on the UI thread meanwhile
            // does not reset them.
            int numItems = 0, itemNum = 0, highestPercentageReached = 0;
            e.Result = loadTree(objFarm, worker, e, ref numItems, ref itemNum, ref highestPercentageReached);
        }

        /// <summary>
        /// Runs on the UI thread once the worker stops, and it is the only place where the loaded
        /// subtree is attached to tvFarms.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Get image lists
            if (e.Error != null)
            {
                // On failure the message is shown, the tree gets imgListMain back and the connect
                // commands are re-enabled; no farm node is added.
                MessageBox.Show(e.Error.Message);
                tvFarms.ImageList = imgListMain;
                updateProgressBar(ProgressBarStatus.Finished);
            }
            else
            {
                tvFarms.ImageList = imgListMain;
                // The list uses the same images, which includes the icons addAppsToFolder stored
                // under distinguished names.
                listView1.SmallImageList = imgListMain;
                // The task is completed successfully.

                // Add tree to global tree ie. Assign result to TreeView

                TreeNode tn = (TreeNode)e.Result;
                // Nodes[0] is the "Enterprise Farms" root node from the designer, so each farm
                // becomes one of its children at level 1.
                tvFarms.Nodes[0].Nodes.Add(tn);

                updateProgressBar(ProgressBarStatus.Finished);
                tvFarms.Nodes[0].Expand();
            }

        }

        /// <summary>
        /// Runs on the UI thread. Reported values stay between 0 and 100 because of the cap in the
        /// counting code, which matches the bar's 0 to 100 range for farm loads.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Change the value of the ProgressBar to the BackgroundWorker progress.
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }
        #endregion

        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            connectToFarm();
        }
        /// <summary>
        /// Gets the amount of applications contained within the selected folder and its subfolders.
        /// </summary>
        /// <param name="folder">Folder from which to get the count from.</param>
        private int GetFolderCopyCount(MetaFrameCOM.IMetaFrameFolder folder)
        {
            int count = folder.AppFolder.Applications.Count;
            foreach (MetaFrameCOM.IMetaFrameFolder subFolder in folder.SubFolders)
                count += GetFolderCopyCount(subFolder);

            return count;
        }

        /// <summary>
        /// Copies the items selected in the list into the farm and folder under the drop point.
        /// Applications and folders go into a folder node, and policies go into a Policies node.
        /// Each item is checked on its own, and a name clash or a failed copy shows a message and
        /// moves on to the next item.
        /// </summary>
        private void tvFarms_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tree = sender as TreeView;
            // e.X and e.Y are screen coordinates, so they are converted to the tree's own
            // coordinates before the node lookup.
            Point pt = tree.PointToClient(new Point(e.X, e.Y));
            TreeNode node = tree.GetNodeAt(pt);

            MetaFrameCOM.IMetaFrameFarm objFarm = null;
            // The second part of the node's full path is its farm's name. Example: "Enterprise
            // Farms\FarmA\Applications" yields "FarmA".
            string strFarmName = node.FullPath.Split('\\')[1];
            // The first farm node whose text equals that name supplies the target farm.
            foreach (TreeNode subNode in tree.Nodes[0].Nodes)
            {
                if (subNode.Text == strFarmName)
                {
                    objFarm = ((MetaFrameCOM.IMetaFrameFarm)subNode.Tag);
                    break;
                }
            }

            this.Cursor = Cursors.WaitCursor;
            if (node.Tag is MetaFrameCOM.IMetaFrameFolder)
            {
                // The target folder is reloaded first, so the name checks below compare against
                // its current contents on the farm.
                RefreshNode(node);
                MetaFrameCOM.IMetaFrameFolder targetFolder = (MetaFrameCOM.IMetaFrameFolder)node.Tag;
                foreach (ListViewItem li in listView1.SelectedItems)
                {
                    if (li.Tag is MetaFrameCOM.IMetaFrameApplication)
                    {
                        MetaFrameCOM.IMetaFrameApplication app = (MetaFrameCOM.IMetaFrameApplication)li.Tag;
                        // A name that matches any child of the target, whether application or
                        // folder, blocks the copy.
                        if (FindNodeByVal(node.Nodes, app.AppName))
                        {
                            MessageBox.Show(this, "An application named " + app.AppName + " already exists in this folder.",
                                "Error copying application.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            try
                            {
                                publishApplication(app, objFarm, targetFolder);
                                // After each successful copy the folder is reloaded and expanded
                                // so that the new item appears.
                                RefreshNode(node);
                                node.Expand();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Failed to copy published application (" + app.AppName + ").\nDetails: " + ex.Message,
                                    "Failed to copy published application.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                    if (li.Tag is MetaFrameCOM.IMetaFrameFolder)
                    {
                        MetaFrameCOM.IMetaFrameFolder folder = (MetaFrameCOM.IMetaFrameFolder)li.Tag;

                        if (FindNodeByVal(node.Nodes, folder.FolderName))
                        {
                            MessageBox.Show(this, "A folder named " + folder.FolderName + " already exists in this folder.",
                                "Error copying application.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            try
                            {
                                // publishFolder reports its own failures in a message box, so
                                // errors seldom reach the catch below.
                                publishFolder(objFarm, folder, targetFolder);
                                RefreshNode(node);

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Failed to copy folder (" + folder.FolderName + ").\nDetails: " + ex.Message,
                                    "Failed to copy folder.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            // Policies can only be created in IMetaFrameFarm4 farms. The names in the target
            // collection are gathered once, before any copy is made.
            if (node.Tag is MetaFrameCOM.IMetaFramePolicies && objFarm is MetaFrameCOM.IMetaFrameFarm4)
            {
                ArrayList al = new ArrayList();
                foreach (MetaFrameCOM.IMetaFramePolicy2 pol in (MetaFrameCOM.IMetaFramePolicies)node.Tag)
                {
                    al.Add(pol.name);
                }
                foreach (ListViewItem li in listView1.SelectedItems)
                {
                    if (li.Tag is MetaFrameCOM.IMetaFramePolicy2 && objFarm is MetaFrameCOM.IMetaFrameFarm4)
                    {
                        MetaFrameCOM.IMetaFramePolicy2 pol = (MetaFrameCOM.IMetaFramePolicy2)li.Tag;
                        // Policies are matched by name. A name already present in the target farm
                        // is reported and skipped.
                        if (al.Contains(pol.name))
                        {
                            MessageBox.Show(this, "A policy named " + pol.name + " already exists in this farm.",
                                "Error copying policy.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            try
                            {
                                copyPolicy(pol, ((MetaFrameCOM.IMetaFrameFarm4)objFarm));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Failed to copy policy (" + pol.name + ").\nDetails: " + ex.Message,
                                    "Failed to copy policy.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }

                    }
                }
            }
            // Every path through this method ends here, so the wait cursor set above is always
            // cleared.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears an application folder node and reloads its children from the farm. The reload
        /// covers the whole subtree when DynamicPopulation is off, and one level when it is on.
        /// Nodes whose Tag is not an IMetaFrameAppFolder are left as they are.
        /// </summary>
        private void RefreshNode(TreeNode node)
        {
            if (Mobius.Properties.Settings.Default.DynamicPopulation)
                this.Cursor = Cursors.WaitCursor;
            if (node.Tag is MetaFrameCOM.IMetaFrameAppFolder)
            {
                node.Nodes.Clear();
                // Each overload resets the form-level counters before it runs, so the folder pass
                // and the application pass each count from zero.
                getChildFolders(node, (MetaFrameCOM.IMetaFrameFolder)node.Tag);
                addAppsToFolder(node, (MetaFrameCOM.IMetaFrameFolder)node.Tag);
            }
            // The cursor is reset even when the wait cursor was not set, which also clears a wait
            // cursor set by the caller.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns true if any node in the collection, not counting deeper levels, has text exactly
        /// equal to SearchValue. The comparison is ordinal and case-sensitive, and the loop checks
        /// every node even after a match.
        /// </summary>
        private bool FindNodeByVal(TreeNodeCollection nodes, string SearchValue)
        {
            bool found = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Text == SearchValue)
                {
                    found = true;
                }
            }
            return found;
        }

        private void tvFarms_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is allowed in at first. tvFarms_DragOver then narrows the effect to the
            // node under the cursor as it moves.
            e.Effect = DragDropEffects.Copy;
        }

        private void tvFarms_DragOver(object sender, DragEventArgs e)
        {
            TreeView tree = sender as TreeView;
            // Cursor.Position is in screen coordinates, the same as DragEventArgs X and Y, and is
            // converted the same way tvFarms_DragDrop does it.
            Point pt = tree.PointToClient(Cursor.Position);

            TreeNode node = tree.GetNodeAt(pt);

            e.Effect = DragDropEffects.None;

            // A drag that brings no selected list item, such as one from outside the program, is
            // refused. Only the first selection decides the effect for the whole drag.
            if (node != null && listView1.SelectedItems.Count > 0)
            {
                // Applications and application folders may be dropped only on folder nodes.
                if (listView1.SelectedItems[0].Tag is MetaFrameCOM.IMetaFrameApplication || listView1.SelectedItems[0].Tag is MetaFrameCOM.IMetaFrameAppFolder)
                {
                    if (node.Tag is MetaFrameCOM.IMetaFrameFolder)
                        e.Effect = DragDropEffects.Copy;
                }

                // Policies may be dropped only on a Policies node.
                if (listView1.SelectedItems[0].Tag is MetaFrameCOM.IMetaFramePolicy2)
                {
                    if (node.Tag is MetaFrameCOM.IMetaFramePolicies)
                        e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The selected items collection is passed as the drag data, but tvFarms_DragDrop reads
            // listView1.SelectedItems directly rather than the drag data.
            listView1.DoDragDrop(listView1.SelectedItems, DragDropEffects.Copy);
        }

        /// <summary>
        /// Creates a policy with the same name and description in objFarm, then copies the enabled
        /// flag and each listed UserPolicy2 setting from the source. The policy is written by
        /// SaveData. A failure is thrown again as a new Exception that carries only the message,
        /// which tvFarms_DragDrop shows.
        /// </summary>
        private void copyPolicy(MetaFrameCOM.IMetaFramePolicy2 policy, MetaFrameCOM.IMetaFrameFarm4 objFarm)
        {
            // The source's full data is loaded with LoadData(1) before any of its settings are
            // read.
            policy.LoadData(1);
            MetaFrameCOM.IMetaFramePolicy2 pol = objFarm.CreatePolicy(MetaFrameCOM.MetaFrameObjectType.mfObjPolicy, policy.name, policy.Description);
            pol.Enabled = policy.Enabled;
            pol.UserPolicy2.ACUPolicy = policy.UserPolicy2.ACUPolicy;
            pol.UserPolicy2.AllowShadow = policy.UserPolicy2.AllowShadow;
            pol.UserPolicy2.ClientSecurityRequirement = policy.UserPolicy2.ClientSecurityRequirement;
            pol.UserPolicy2.ClientSecurityRequirementList = policy.UserPolicy2.ClientSecurityRequirementList;
            pol.UserPolicy2.ConcurrentLogonSessions = policy.UserPolicy2.ConcurrentLogonSessions;
            pol.UserPolicy2.ConcurrentSessionLimit = policy.UserPolicy2.ConcurrentSessionLimit;
            pol.UserPolicy2.ConcurrentSessionsLimit = policy.UserPolicy2.ConcurrentSessionsLimit;
            pol.UserPolicy2.ConcurrentSessionsPolicy = policy.UserPolicy2.ConcurrentSessionsPolicy;
            pol.UserPolicy2.ConfigureShadowers = policy.UserPolicy2.ConfigureShadowers;
            pol.UserPolicy2.ConnectCDAtLogon = policy.UserPolicy2.ConnectCDAtLogon;
            pol.UserPolicy2.ConnectCDPolicy = policy.UserPolicy2.ConnectCDPolicy;
            pol.UserPolicy2.ConnectClientDrives = policy.UserPolicy2.ConnectClientDrives;
            pol.UserPolicy2.ConnectClientPrinters = policy.UserPolicy2.ConnectClientPrinters;
            pol.UserPolicy2.ConnectCPAtLogon = policy.UserPolicy2.ConnectCPAtLogon;
            pol.UserPolicy2.ConnectCPDeviceType = policy.UserPolicy2.ConnectCPDeviceType;
            pol.UserPolicy2.ConnectCPPolicy = policy.UserPolicy2.ConnectCPPolicy;
            pol.UserPolicy2.DefaultToMainClientPrinter = policy.UserPolicy2.DefaultToMainClientPrinter;
            pol.UserPolicy2.DefaultToMainCPPolicy = policy.UserPolicy2.DefaultToMainCPPolicy;
            pol.UserPolicy2.DisableAutoClientUpdate = policy.UserPolicy2.DisableAutoClientUpdate;
            pol.UserPolicy2.DisableClientAudioMapping = policy.UserPolicy2.DisableClientAudioMapping;
            pol.UserPolicy2.DisableClientClipboardMapping = policy.UserPolicy2.DisableClientClipboardMapping;
            pol.UserPolicy2.DisableClientCOMPortMapping = policy.UserPolicy2.DisableClientCOMPortMapping;
            pol.UserPolicy2.DisableClientDriveMapping = policy.UserPolicy2.DisableClientDriveMapping;
            pol.UserPolicy2.DisableClientLocalTimeEstimation = policy.UserPolicy2.DisableClientLocalTimeEstimation;
            pol.UserPolicy2.DisableClientLPTPortMapping = policy.UserPolicy2.DisableClientLPTPortMapping;
            pol.UserPolicy2.DisableClientPrinterMapping = policy.UserPolicy2.DisableClientPrinterMapping;
            pol.UserPolicy2.DisableFloppyDriveMapping = policy.UserPolicy2.DisableFloppyDriveMapping;
            pol.UserPolicy2.DisableHardDriveMapping = policy.UserPolicy2.DisableHardDriveMapping;
            pol.UserPolicy2.DisableNetDriveMapping = policy.UserPolicy2.DisableNetDriveMapping;
            pol.UserPolicy2.DisableOEMVirtualChannels = policy.UserPolicy2.DisableOEMVirtualChannels;
            pol.UserPolicy2.DisableShadowerInput = policy.UserPolicy2.DisableShadowerInput;
            pol.UserPolicy2.EnableDefaultToMainCP = policy.UserPolicy2.EnableDefaultToMainCP;
            pol.UserPolicy2.EncryptionLevelPolicy = policy.UserPolicy2.EncryptionLevelPolicy;
            pol.UserPolicy2.EstimateCLTPolicy = policy.UserPolicy2.EstimateCLTPolicy;
            pol.UserPolicy2.MustNotifyShadowee = policy.UserPolicy2.MustNotifyShadowee;
            pol.UserPolicy2.PrinterBandWidth = policy.UserPolicy2.PrinterBandWidth;
            pol.UserPolicy2.PrinterBandWidthLimit = policy.UserPolicy2.PrinterBandWidthLimit;
            pol.UserPolicy2.RequiredEncryptionLevel = policy.UserPolicy2.RequiredEncryptionLevel;
            pol.UserPolicy2.SCRPolicy = policy.UserPolicy2.SCRPolicy;
            pol.UserPolicy2.ShadowPolicy = policy.UserPolicy2.ShadowPolicy;
            pol.UserPolicy2.ShadowUsersPolicy = policy.UserPolicy2.ShadowUsersPolicy;
            pol.UserPolicy2.UseCLTPolicy = policy.UserPolicy2.UseCLTPolicy;
            pol.UserPolicy2.UseLocalTimeOfClient = policy.UserPolicy2.UseLocalTimeOfClient;
            pol.UserPolicy2.UseSCR = policy.UserPolicy2.UseSCR;
            pol.UserPolicy2.VCPolicies = policy.UserPolicy2.VCPolicies;

            try
            {
                pol.SaveData();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Creates a copy of app inside folder on objFarm. Content items are passed to
        /// publishContent, published applications are copied here, and any other type is left
        /// alone. Settings from the newer interfaces are copied only when both the source and the
        /// new object expose that interface. Validate or SaveData failures are thrown again with
        /// their message only.
        /// </summary>
        private void publishApplication(MetaFrameCOM.IMetaFrameApplication app, MetaFrameCOM.IMetaFrameFarm objFarm,
            MetaFrameCOM.IMetaFrameFolder folder)
        {
            app.LoadData(1);
            this.Cursor = Cursors.WaitCursor;
            // Shows the application's name in the toolbar label while it is being copied.
            toolStripLabelFarm.Text = app.AppName;

            if (app.AppType == MetaFrameCOM.MetaFrameObjectType.mfObjContent)
                publishContent(app, objFarm, folder);
            if (app.AppType == MetaFrameCOM.MetaFrameObjectType.mfObjApp)
            {
                // AddApplication creates a new, unsaved application in the target farm, and the
                // following lines fill in its properties.
                MetaFrameCOM.IMetaFrameApplication pubApp = objFarm.AddApplication(MetaFrameCOM.MetaFrameObjectType.mfObjApp);
                
                pubApp.AppName = app.AppName;
                pubApp.WinAppObject.AppName = app.WinAppObject.AppName;
                pubApp.WinAppObject.DefaultEncryption = app.WinAppObject.DefaultEncryption;
                pubApp.WinAppObject.DefaultInitProg = app.WinAppObject.DefaultInitProg;
                pubApp.WinAppObject.DefaultSoundType = app.WinAppObject.DefaultSoundType;
                pubApp.WinAppObject.DefaultWindowColor = app.WinAppObject.DefaultWindowColor;
                pubApp.WinAppObject.DefaultWindowHeight = app.WinAppObject.DefaultWindowHeight;
                pubApp.WinAppObject.DefaultWindowScale = app.WinAppObject.DefaultWindowScale;
                pubApp.WinAppObject.DefaultWindowType = app.WinAppObject.DefaultWindowType;
                pubApp.WinAppObject.DefaultWindowWidth = app.WinAppObject.DefaultWindowWidth;
                pubApp.WinAppObject.DefaultWorkDir = app.WinAppObject.DefaultWorkDir;
                // The description is copied only when it is not null, and so is the application
                // description further down.
                if (app.WinAppObject.Description != null)
                    pubApp.WinAppObject.Description = app.WinAppObject.Description;
                pubApp.WinAppObject.DesktopIntegrate = app.WinAppObject.DesktopIntegrate;
                pubApp.WinAppObject.EnableApp = app.WinAppObject.EnableApp;
                pubApp.WinAppObject.MFAttributes = app.WinAppObject.MFAttributes;
                // The parent folder's DN is what places the copy inside the drop target.
                pubApp.WinAppObject.ParentFolderDN = folder.FolderDN;
                pubApp.WinAppObject.PNAttributes = app.WinAppObject.PNAttributes;
                pubApp.WinAppObject.PNFolder = app.WinAppObject.PNFolder;
                pubApp.WinAppObject.PublishingFlags = app.WinAppObject.PublishingFlags;
                pubApp.WinAppObject.ReadOnly = app.WinAppObject.ReadOnly;
                if (app.Description != null)
                    pubApp.Description = app.Description;
                pubApp.EnableApp = app.EnableApp;
                pubApp.ParentFolderDN = folder.FolderDN;
                
                if (app is MetaFrameCOM.IMetaFrameApplication2 && pubApp is MetaFrameCOM.IMetaFrameApplication2)
                {
                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.AllowMultiInstancePerUser = 
                        ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.AllowMultiInstancePerUser;
                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.CPUPriority = 
                        ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.CPUPriority;
                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.EnableSSLConnections = 
                        ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.EnableSSLConnections;
                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.InstanceLimit = 
                        ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.InstanceLimit;
                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.StartMenuFolder = 
                        ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.StartMenuFolder;
                }

                if (app is MetaFrameCOM.IMetaFrameApplication3 && pubApp is MetaFrameCOM.IMetaFrameApplication3)
                {
                    ((MetaFrameCOM.IMetaFrameApplication3)pubApp).WinAppObject3.AddShortcutToClientDesktop = 
                        ((MetaFrameCOM.IMetaFrameApplication3)app).WinAppObject3.AddShortcutToClientDesktop;
                    ((MetaFrameCOM.IMetaFrameApplication3)pubApp).WinAppObject3.AddToClientStartMenu = 
                        ((MetaFrameCOM.IMetaFrameApplication3)app).WinAppObject3.AddToClientStartMenu;
                    ((MetaFrameCOM.IMetaFrameApplication3)pubApp).WinAppObject3.HideFromBrowserEnum = 
                        ((MetaFrameCOM.IMetaFrameApplication3)app).WinAppObject3.HideFromBrowserEnum;
                    ((MetaFrameCOM.IMetaFrameApplication3)pubApp).WinAppObject3.PlaceUnderProgramsFolder = 
                        ((MetaFrameCOM.IMetaFrameApplication3)app).WinAppObject3.PlaceUnderProgramsFolder;
                    ((MetaFrameCOM.IMetaFrameApplication3)pubApp).WinAppObject3.WaitOnPrinterCreation = 
                        ((MetaFrameCOM.IMetaFrameApplication3)app).WinAppObject3.WaitOnPrinterCreation;
                }

                if (app is MetaFrameCOM.IMetaFrameApplication4 && pubApp is MetaFrameCOM.IMetaFrameApplication4)
                {
                    ((MetaFrameCOM.IMetaFrameApplication4)pubApp).AllowRemoteAccess = ((MetaFrameCOM.IMetaFrameApplication4)app).AllowRemoteAccess;
                    ((MetaFrameCOM.IMetaFrameApplication4)pubApp).HideDisabledApp = ((MetaFrameCOM.IMetaFrameApplication4)app).HideDisabledApp;
                }

                if (app is MetaFrameCOM.IMetaFrameApplication5 && pubApp is MetaFrameCOM.IMetaFrameApplication5)
                {
                    ((MetaFrameCOM.IMetaFrameApplication5)pubApp).WinAppObject5.AccessConditionFlag = ((MetaFrameCOM.IMetaFrameApplication5)app).WinAppObject5.AccessConditionFlag;
                    ((MetaFrameCOM.IMetaFrameApplication5)pubApp).WinAppObject5.AccessSessionConditions = ((MetaFrameCOM.IMetaFrameApplication5)app).WinAppObject5.AccessSessionConditions;
                }
                // Icon bitmaps are copied when both objects expose IMetaFrameApplication4.
                // Otherwise the icon is read from the source's initial program path with index 0.
                // Any failure here is ignored, so the copy goes ahead with whatever icon it has.
                try
                {
                    if (app is MetaFrameCOM.IMetaFrameApplication4 && pubApp is MetaFrameCOM.IMetaFrameApplication4)
                    {
                        Array msk = (Array)((MetaFrameCOM.IMetaFrameApplication4)app).WinAppObject4.IconMaskBitmap;
                        Array dta = (Array)((MetaFrameCOM.IMetaFrameApplication4)app).WinAppObject4.IconDataBitmap;

                        ((MetaFrameCOM.IMetaFrameApplication4)pubApp).WinAppObject4.SetIconBitmaps(((MetaFrameCOM.IMetaFrameApplication4)app).WinAppObject4.IconMaskSize,
                            ref msk,
                            ((MetaFrameCOM.IMetaFrameApplication4)app).WinAppObject4.IconDataSize, ref dta);
                    }
                    else
                    {
                        pubApp.WinAppObject.ReadIconFromFile(app.WinAppObject.DefaultInitProg, 0);
                    }

                }
                catch
                {
                }

                // Users and groups are copied only when the CopyAppUsers setting is on.
                if (Mobius.Properties.Settings.Default.CopyAppUsers)
                {
                    foreach (MetaFrameCOM.IMetaFrameUser user in app.Users)
                    {
                        pubApp.AddUser(user.AAType, user.AAName, user.AccountType, user.UserName);
                    }
                    foreach (MetaFrameCOM.IMetaFrameGroup group in app.Groups)
                    {
                        pubApp.WinAppObject.AddUser(group.AAType, group.AAName, group.AccountType, group.GroupName);
                    }
                }

                try
                {
                    pubApp.Validate();
                    pubApp.SaveData();

                    
                    // File type associations are added after the first save and a reload, and then
                    // the application is saved a second time.
                    if (app is MetaFrameCOM.IMetaFrameApplication2 && pubApp is MetaFrameCOM.IMetaFrameApplication2)
                    {
                        pubApp.LoadData(1);
                        if (((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.FileTypes.Count > 0)
                        {
                            foreach (MetaFrameCOM.IMetaFrameFileType fType in ((MetaFrameCOM.IMetaFrameApplication2)app).WinAppObject2.FileTypes)
                            {
                                try
                                {
                                    ((MetaFrameCOM.IMetaFrameApplication2)pubApp).WinAppObject2.AddFileType(fType.name);
                                }
                                catch (Exception e)
                                {
                                    // A file extension that cannot be added is reported, and the
                                    // loop goes on with the next extension.
                                    MessageBox.Show("Failed to associate file extension to application.\n\nApplication: " + app.AppName +
                                        "\nExtension: " + fType.name + "\n\nDetails:\n" + e.Message, "Failed to associate file extension",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                        }
                        pubApp.SaveData();
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Creates a folder of the same name under parentFolder, then copies its subfolders
        /// recursively and its applications. Any exception stops the rest of the copy at this level
        /// and is shown here, so a failure inside a subfolder does not stop its sibling subfolders.
        /// </summary>
        private void publishFolder(MetaFrameCOM.IMetaFrameFarm objFarm, MetaFrameCOM.IMetaFrameFolder folder, MetaFrameCOM.IMetaFrameFolder parentFolder)
        {
            try
            {
                parentFolder.CreateSubFolder(folder.FolderName);
                // The new folder is looked up by name after CreateSubFolder.
                MetaFrameCOM.IMetaFrameFolder pubFolder = parentFolder.GetSubFolder(folder.FolderName);
                foreach (MetaFrameCOM.IMetaFrameFolder subFolder in folder.SubFolders)
                {
                    // If the folder is dropped onto itself, the new folder appears among the
                    // source's subfolders. Skipping it keeps the recursion from copying the copy
                    // it just made.
                    if (subFolder.FolderDN != pubFolder.FolderDN)
                        publishFolder(objFarm, subFolder, pubFolder);
                }

                foreach (MetaFrameCOM.IMetaFrameApplication app in folder.AppFolder.Applications)
                {
                    publishApplication(app, objFarm, pubFolder);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to copy folder.\nDetails: " + ex.Message,
                              "Failed to copy published application.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Creates new content in the target farm and copies the source content's settings, icon
        /// and, when CopyAppUsers is on, its users and groups. The content is then validated and
        /// saved. Failures from validation or saving are thrown again with their message only.
        /// </summary>
        private void publishContent(MetaFrameCOM.IMetaFrameApplication app, MetaFrameCOM.IMetaFrameFarm objFarm, MetaFrameCOM.IMetaFrameFolder folder)
        {
            MetaFrameCOM.IMetaFrameApplication content = objFarm.AddApplication(MetaFrameCOM.MetaFrameObjectType.mfObjContent);
            MetaFrameCOM.IMetaFrameContent cont = (MetaFrameCOM.IMetaFrameContent)content;
            MetaFrameCOM.IMetaFrameContent srcCont = (MetaFrameCOM.IMetaFrameContent)app;
            cont.AddShortcutToClientDesktop = srcCont.AddShortcutToClientDesktop;
            cont.AddToClientStartMenu = srcCont.AddToClientStartMenu;
            cont.AllowAnonymousConnections = srcCont.AllowAnonymousConnections;
            cont.ContentAddress = srcCont.ContentAddress;
            cont.ContentName = srcCont.ContentName;
            if (srcCont.Description != null)
                cont.Description = srcCont.Description;
            cont.EnableContent = srcCont.EnableContent;
            // Setting the parent DN to the target folder's DN is what places the new content in
            // that folder.
            cont.ParentFolderDN = folder.FolderDN;
            cont.PNFolder = srcCont.PNFolder;
            cont.StartMenuFolder = srcCont.StartMenuFolder;

            if (srcCont is MetaFrameCOM.IMetaFrameContent2 && cont is MetaFrameCOM.IMetaFrameContent2)
            {
                ((MetaFrameCOM.IMetaFrameContent2)cont).HideFromBrowserEnum = ((MetaFrameCOM.IMetaFrameContent2)srcCont).HideFromBrowserEnum;
                ((MetaFrameCOM.IMetaFrameContent2)cont).HideFromPNEnum = ((MetaFrameCOM.IMetaFrameContent2)srcCont).HideFromPNEnum;
                ((MetaFrameCOM.IMetaFrameContent2)cont).PlaceUnderProgramsFolder = ((MetaFrameCOM.IMetaFrameContent2)srcCont).PlaceUnderProgramsFolder;
            }

            if (srcCont is MetaFrameCOM.IMetaFrameContent3 && cont is MetaFrameCOM.IMetaFrameContent3)
            {
                ((MetaFrameCOM.IMetaFrameContent3)cont).AllowRemoteAccess = ((MetaFrameCOM.IMetaFrameContent3)srcCont).AllowRemoteAccess;
                ((MetaFrameCOM.IMetaFrameContent3)cont).HideDisabledContent = ((MetaFrameCOM.IMetaFrameContent3)srcCont).HideDisabledContent;
                ((MetaFrameCOM.IMetaFrameContent3)cont).AllowRemoteAccess = ((MetaFrameCOM.IMetaFrameContent3)srcCont).AllowRemoteAccess;
            }

            if (srcCont is MetaFrameCOM.IMetaFrameContent4 && cont is MetaFrameCOM.IMetaFrameContent4)
            {
                ((MetaFrameCOM.IMetaFrameContent3)cont).AllowRemoteAccess = ((MetaFrameCOM.IMetaFrameContent3)srcCont).AllowRemoteAccess;
            }

            // Icon bitmaps are copied when both sides expose IMetaFrameContent3. Otherwise the
            // icon is read from the content address, and a failure there is ignored.
            if (srcCont is MetaFrameCOM.IMetaFrameContent3 && cont is MetaFrameCOM.IMetaFrameContent3)
            {
                Array msk = (Array)((MetaFrameCOM.IMetaFrameContent3)srcCont).IconMaskBitmap;
                Array dta = (Array)((MetaFrameCOM.IMetaFrameContent3)srcCont).IconDataBitmap;

                ((MetaFrameCOM.IMetaFrameContent3)cont).SetIconBitmaps(((MetaFrameCOM.IMetaFrameContent3)srcCont).IconMaskSize,
                    ref msk,
                    ((MetaFrameCOM.IMetaFrameContent3)srcCont).IconDataSize, ref dta);
            }
            else
            {
                try
                {
                    cont.ReadIconFromFile(srcCont.ContentAddress, 0);
                }
                catch
                {
                }
            }

            if (Mobius.Properties.Settings.Default.CopyAppUsers)
            {
                // Each user and group is passed whole to AddUser2 and AddGroup2, so the loops
                // expect IMetaFrameUser2 and IMetaFrameGroup2 items.
                foreach (MetaFrameCOM.IMetaFrameUser2 user in app.Users)
                {
                    cont.AddUser2(user);
                }
                foreach (MetaFrameCOM.IMetaFrameGroup2 group in app.Groups)
                {
                    cont.AddGroup2(group);
                }
            }

            try
            {
                cont.Validate();
                cont.SaveData();

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The options window opens non-modally and is owned by this form.
            frmOptions frm = new frmOptions();
            frm.Show(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Start resets the bar to 0, disables the toolbar button, the menu item and the root
        /// node's connect item, and shows the bar and label. Finished re-enables those commands,
        /// hides the bar and label and clears the label's text. Any other value does nothing.
        /// </summary>
        private void updateProgressBar(ProgressBarStatus stat)
        {
            if (stat == ProgressBarStatus.Start)
            {
                toolStripProgressBar1.Value = 0;
                newToolStripButton.Enabled = false;
                connectToFarmToolStripMenuItem.Enabled = false;
                itemConnectToFarm.Enabled = false;
                toolStripProgressBar1.Visible = true;
                toolStripLabelFarm.Visible = true;
            }
            if (stat == ProgressBarStatus.Finished)
            {
                newToolStripButton.Enabled = true;
                connectToFarmToolStripMenuItem.Enabled = true;
                itemConnectToFarm.Enabled = true;
                toolStripProgressBar1.Visible = false;
                toolStripLabelFarm.Visible = false;
                toolStripLabelFarm.Text = string.Empty;
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutBox frm = new aboutBox();
            frm.Show(this);
        }

        /// <summary>
        /// Only a right-click on a folder node opens the refresh menu, and its caption names the
        /// folder.
        /// </summary>
        private void tvFarms_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Node.Tag is MetaFrameCOM.IMetaFrameFolder)
            {
                miRefresh.Text = "&Refresh " + e.Node.Text + "...";
                e.Node.ContextMenuStrip.Show();
                // The node is selected after the menu is shown, so tvFarms_AfterSelect finds the
                // menu open and returns early. miRefresh_Click then acts on this node.
                tvFarms.SelectedNode = tvFarms.GetNodeAt(e.Location);
            }
        }

        private void miRefresh_Click(object sender, EventArgs e)
        {
            // Refreshes the node that tvFarms_NodeMouseClick selected when the menu was opened.
            RefreshNode(tvFarms.SelectedNode);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblStatus.Text = string.Empty;
            // When exactly one application is selected, the status bar shows its distinguished
            // name. Selecting several items, or a folder, leaves the status bar blank.
            if (listView1.SelectedItems.Count == 1)
            {
                if (listView1.SelectedItems[0].Tag is MetaFrameCOM.IMetaFrameApplication)
                {
                    MetaFrameCOM.IMetaFrameApplication app = (MetaFrameCOM.IMetaFrameApplication)listView1.SelectedItems[0].Tag;
                    lblStatus.Text = app.DistinguishedName;
                }
            }
        }
    }

    /// <summary>
    /// The two states passed to updateProgressBar.
    /// </summary>
    enum ProgressBarStatus
    {
        Start = 0,
        Finished = 1,
    }
}
