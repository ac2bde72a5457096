/*
 * Actors for the user catalog workspace, which is located by searching for the Linear with id
 * "IDC_UserCatalogLinear" and reading its Expander children. Before most actors run their action,
 * they store the linear's GetHashCode() in HclWSUserCatalogProxy and record each Expander's open
 * state by child index. Then they put the same hash code into the parameter set under
 * UserCatalogHashCode, so the set and the proxy carry one matching value. The list, remove, add
 * and rename actors describe an item by a group index and an item index in a UserCatalogListItem
 * set. Store and load take a folder from a FolderBrowserDialog and pass it on as a one-element
 * string array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Panels;
using Talretec.Controls.Views;
using Hcl;
using HclAppModule;
using HwpInterfaceModule;
using TalretecParameterSetModule;

namespace Hcl.Actor.UserCatalog
{
    class UserCatalogWorkspaceActor : HclWorkspaceViewActor
    {
        #region constructor/destructor
        /// <summary>
        /// Only assigns the workspace id; all other behaviour comes from HclWorkspaceViewActor.
        /// </summary>
        public UserCatalogWorkspaceActor()
            : base()
        {
            WorkspaceId = "IDC_UserCatalog";
        }
        #endregion constructor/destructor
    }

	/// <summary>
	/// Handles clicks on catalog list items. It turns the list id into a group index and builds the
	/// set and action id for the clicked item.
	/// </summary>
	class UserCatalogListActor : HclSelectEditableActor
	{
        #region implementation
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            // The command type is recorded before delegating, so it holds the value of the latest
            // run by the time the base class calls the overrides below.
            this.commandType = args.CommandType;            

            return base.OnRun(args);
        }

        private Talretec.Controls.CommandType	commandType = CommandType.Click;

        /// <summary>
        /// The top-level list "IDC_UserCatalog" is group 0; any other id must be a numeric string,
        /// for example "3" gives group 3. A non-numeric id makes Convert.ToInt32 throw
        /// FormatException, and a null id gives 0.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            int nRet = 0;

            if (id != "IDC_UserCatalog")
            {
                nRet = Convert.ToInt32(id);
            }

            return nRet;
        }

        /// <summary>
        /// An item index of -1 means nothing is selected, so no set is built. The group and item
        /// indexes are nested in a UserCatalogListItem set under UserCatalogListClass, not stored
        /// flat. If the catalog linear is missing, null is returned even when an item is selected.
        /// </summary>
        protected override TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
                return null;

            Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
            if (linear == null)
                return null;

            TalretecParameterSet Set = new TalretecParameterSet(SetId);
            TalretecParameterSet UserCatalogListSet = new TalretecParameterSet((int)ParameterSetId.UserCatalogListItem);
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListGroupIndex, 9, groupIndex);
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListItemIndex, 9, itemIndex);
            Set.SetItemSet((uint)ParameterItemId.UserCatalogListClass, UserCatalogListSet);
            Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());                       

            return Set;
        }

        /// <summary>
        /// -1 from either index means no action. Every valid pair maps to UserCatalogClick; which
        /// item was clicked travels only in the parameter set.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {            
            if (groupIndex == -1 || itemIndex == -1)
                return -1;

            int actionId = (int)Hwp2010Action.UserCatalogClick;
            return actionId;
        }
        #endregion implementation
    }

    class StoreUsertCatalogActor : HclDlgActor
    {
        #region constructor/destructor
        /// <summary>
        /// Returns 1 only when the user picks a non-empty folder and the catalog linear exists,
        /// otherwise 0. The dialog is disposed on every path after it is created.
        /// </summary>
        protected override int OnModify(TalretecParameterSet Set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return 0;           

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;            

            int retVal = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The frame checked above comes from HclApp.Instance.Current, but the linear is
                // found through FrameManager.CurrentFrame; both must be available.
                Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
                if (linear == null)                
                {
                    dlg.Dispose();
                    dlg = null;

                    return 0;
                }

                // The hash code and expand states are written to the proxy once the dialog is
                // confirmed and the linear exists, even if the selected path then turns out empty
                // and 0 is returned.
                HclWSUserCatalogProxy.GetInstance().SetUserHashCode(linear.GetHashCode());                

                // expand status
                for (int i = 0; i < linear.Children.Count; i++)
                {
                    Expander exp = linear.GetAt(i) as Expander;
                    if (exp != null)
                    {
                        // The index i counts every child of the linear, so non-Expander children
                        // still use up a slot; the proxy's open-status indexes line up with child
                        // positions, not with Expander positions.
                        HclWSUserCatalogProxy.GetInstance().SetUserCatalogOpenStatus((uint)i, exp.IsExpand);
                    }                
                }

                string szCatalogPath = dlg.SelectedPath;
                if (!String.IsNullOrEmpty(szCatalogPath))
                {
                    TalretecParameterSet CatalogSet = new TalretecParameterSet((int)ParameterSetId.UserCatalogPath);
                    TalretecParameterArray CatalogArray = new TalretecParameterArray(1);
                    CatalogArray.SetString(0, szCatalogPath);
                    CatalogSet.SetItemArray((uint)ParameterItemId.UserCatalogPath, CatalogArray);

                    Set.SetItemSet((uint)ParameterItemId.UserCatalogContents, CatalogSet);                                        
                    Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());

                    retVal = 1;
                }
            }

            dlg.Dispose();
            dlg = null;

            return retVal;
        }
        #endregion constructor/destructor
    }

    class LoadUsertCatalogActor : HclDlgActor
    {
        #region constructor/destructor
        /// <summary>
        /// Does the same as the store actor, with two differences: it checks the path before
        /// looking up the linear, and it records no hash code or expand state in the proxy. It
        /// returns 1 only for a non-empty folder with the linear present.
        /// </summary>
        protected override int OnModify(TalretecParameterSet Set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return 0;

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;                                                           

            int retVal = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string szCatalogPath = dlg.SelectedPath;
                if (!String.IsNullOrEmpty(szCatalogPath))
                {
                    Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
                    if (linear == null)
                    {
                        dlg.Dispose();
                        dlg = null;

                        return 0;
                    }

                    TalretecParameterSet CatalogSet = new TalretecParameterSet((int)ParameterSetId.UserCatalogPath);
                    TalretecParameterArray CatalogArray = new TalretecParameterArray(1);
                    CatalogArray.SetString(0, szCatalogPath);
                    CatalogSet.SetItemArray((uint)ParameterItemId.UserCatalogPath, CatalogArray);

                    Set.SetItemSet((uint)ParameterItemId.UserCatalogContents, CatalogSet);                                        
                    Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());

                    retVal = 1;
                }
            }

            dlg.Dispose();
            dlg = null;

            return retVal;
        }
        #endregion constructor/destructor
    }

    class SaveUsertCatalogActor : HclFrameActor
    {
        #region implementation
        /// <summary>
        /// Here the catalog linear is searched for under the grandparent of the sender view, not
        /// across the current frame's whole workspace. The cast to View throws if the sender is of
        /// another type.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            Linear frameLinear = ((Talretec.Controls.Views.View)args.Sender).Parent.Parent as Linear;
            if (frameLinear == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            // The helper is fetched only so that a null helper stops the run; it is not used
            // afterwards.
            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return false;

            Linear linear = frameLinear.Find("IDC_UserCatalogLinear", true) as Linear;            
            if (linear == null)
                return false;

            HclWSUserCatalogProxy.GetInstance().SetUserHashCode(linear.GetHashCode());

            // expand status
            for (int i = 0; i < linear.Children.Count; i++)
            {
                Expander exp = linear.GetAt(i) as Expander;
                if (exp != null)
                {
                    HclWSUserCatalogProxy.GetInstance().SetUserCatalogOpenStatus((uint)i, exp.IsExpand);
                }
            }
            TalretecParameterSet Set = new TalretecParameterSet((int)ParameterSetId.WorkspaceCustom);

            Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());                            

            // The action result is returned, but the UI state refresh below runs whether the
            // action succeeded or failed.
            bool bret = frame.ExecuteSetAction(ActionId, Set);            

            Hcl.HclApp.Framework.Update((int)HwpUiState.UserCatalog, false);

            return bret;
        }
        #endregion implementation
    }

    class InitUsertCatalogActor : HclParamActor
    {
        #region constructor/destructor
        /// <summary>
        /// The user must confirm with Yes; any other answer returns false without running the
        /// action. The incoming set is replaced by a new WorkspaceCustom set that carries only the
        /// linear's hash code, so nothing the caller put in it reaches base.OnExecute.
        /// </summary>
        protected override bool OnExecute(TalretecParameterSet Set)
        {                                    
            int ret = Hcl.HclApp.Framework.InfoMessage(Hcl.HclApp.StringManager.GetString("IDS_UserCatalogConfirm", ContainerType.Message, false), Hcl.HclApp.StringManager.GetString("IDS_UserCatalog", ContainerType.Caption, false),
                                    Talretec.Framework.MessageBoxButton.YesNo);

            if (ret == Talretec.Framework.MessageBoxResult.Yes)
            {
                Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
                if (linear == null)
                    return false;

                Set = new TalretecParameterSet((int)ParameterSetId.WorkspaceCustom);
                Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());

                bool bret = base.OnExecute(Set);

                Hcl.HclApp.Framework.Update((int)HwpUiState.UserCatalog, false);

                return bret;
            }

            return false;
        }
        #endregion constructor/destructor
    }

    class AddUsertCatalogItemActor : HclParamActor
    {
        #region implementation
        /// <summary>
        /// Fills the default parameters for adding an item. The user catalog workspace is run by
        /// name first, so that the linear exists before it is searched for.
        /// </summary>
        protected override bool OnGetDefault(TalretecParameterSet Set)
        {
            if (Set == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return false;      
          
            // add workspace
            HclApp.ActorManager.Run("UserCatalogWorkspace", null);            
            Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
            if (linear == null)
                return false;

            HclWSUserCatalogProxy.GetInstance().SetUserHashCode(linear.GetHashCode());

            // expand status
            for (int i = 0; i < linear.Children.Count; i++)
            {
                Expander exp = linear.GetAt(i) as Expander;
                if (exp != null)
                {
                    List list = exp.Child as List;
                    // The Expander that holds the "IDC_UserCatalog" list is forced open in the
                    // proxy, so the group that receives the new item is shown expanded; other
                    // expanders keep their current state.
                    if (list != null && list.Id != null && list.Id == "IDC_UserCatalog")
                    {
                        HclWSUserCatalogProxy.GetInstance().SetUserCatalogOpenStatus((uint)i, true);
                    }
                    else
                    {
                        HclWSUserCatalogProxy.GetInstance().SetUserCatalogOpenStatus((uint)i, exp.IsExpand);
                    }
                }
            }

            TalretecParameterSet UserCatalogListSet = new TalretecParameterSet((int)ParameterSetId.UserCatalogListItem);

            // New items always go into group 0. The item index is the group's current item count,
            // so the item is appended at the end: with 3 items already, the new index is 3.
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListGroupIndex, 9, 0);
            
            // user catalog에 몇개의 catalog가 있는지....            
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListItemIndex, 9, (int)HclWSUserCatalogProxy.GetInstance().GetUserCatalogItemCount(0));
            Set.SetItemSet((uint)ParameterItemId.UserCatalogListClass, UserCatalogListSet);           

            Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());

            Set.SetString((uint)ParameterItemId.UserCatalogName, HclApp.StringManager.GetString("IDS_UserCatalog"));

            Hcl.HclApp.Framework.Update((int)HwpUiState.UserCatalog, false);
         

            return true;            
        }
        #endregion implementation
    }

    class RemoveUsertCatalogItemActor : HclSelectEditableActor
    {
        #region implementation
        /// <summary>
        /// The list comes from AddedDatas[1], and the item to remove is that list's ExecuteIndex.
        /// The group is fixed at 0. The set is built by this class's own OnGetParameterSet, which
        /// needs no linear.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            //strip menu info   
            Talretec.Controls.Widgets.List list = null;
            list = args.AddedDatas[1] as Talretec.Controls.Widgets.List;

            if (list == null)
                return false;

            Linear linear = Hcl.HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
            if (linear == null)
                return false;

            int itemIndex = list.ExecuteIndex;
            int groupIndex = 0;
            // The set is built before the proxy is updated, but the hash code is added to it only
            // after the linear lookup succeeds.
            TalretecParameterSet Set = OnGetParameterSet(groupIndex, itemIndex);


            // 창을 하나만 띄웠다가 layout이 변경될경우
            HclWSUserCatalogProxy.GetInstance().SetUserHashCode(linear.GetHashCode());

            // expand status
            for (int i = 0; i < linear.Children.Count; i++)
            {
                Expander exp = linear.GetAt(i) as Expander;
                if (exp != null)
                {
                    HclWSUserCatalogProxy.GetInstance().SetUserCatalogOpenStatus((uint)i, exp.IsExpand);
                }
            }
            int actionId = OnGetActionId(groupIndex, itemIndex);

            if (Set != null)
                Set.SetUInt((uint)ParameterItemId.UserCatalogHashCode, 8, linear.GetHashCode());

            // With -1 no action runs, yet the method still returns true. When an action id exists
            // and no set was built, the action runs without parameters.
            if (actionId != -1)
            {
                if (Set == null)
                    frame.ExecuteAction(actionId);
                else
                    frame.ExecuteSetAction(actionId, Set);
            }

            if (Set != null)
            {
                // The set is created here and not handed off, so it is disposed here once the
                // action has been executed.
                Set.Dispose();
                Set = null;
            }

            return true;
        }

        /// <summary>
        /// Unlike the list actor, the indexes are stored flat in the set rather than nested under
        /// UserCatalogListClass. The method returns null only when the item index is -1.
        /// </summary>
        protected override TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
                return null;

            TalretecParameterSet Set = new TalretecParameterSet(SetId);
            Set.SetUInt((uint)ParameterItemId.UserCatalogListGroupIndex, 9, groupIndex);
            Set.SetUInt((uint)ParameterItemId.UserCatalogListItemIndex, 9, itemIndex);

            return Set;
        }
        #endregion implementation
    }

    class RenameUsertCatalogItemActor : HclParamActor
    {
        #region implementation
        /// <summary>
        /// The rename defaults always point at item 0 of group 0, with the name set to the
        /// catalog's caption string. Nothing is read from the workspace, so this works even when no
        /// catalog linear is open.
        /// </summary>
        protected override bool OnGetDefault(TalretecParameterSet Set)
        {
            if (Set == null)
                return false;

            // default(user catalog table is always selected)
            TalretecParameterSet UserCatalogListSet = new TalretecParameterSet((int)ParameterSetId.UserCatalogListItem);
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListGroupIndex, 9, 0);
            UserCatalogListSet.SetUInt((uint)ParameterItemId.UserCatalogListItemIndex, 9, 0);
            Set.SetItemSet((uint)ParameterItemId.UserCatalogListClass, UserCatalogListSet);

            Set.SetString((uint)ParameterItemId.UserCatalogName, HclApp.StringManager.GetString("IDS_UserCatalog"));

            return true;
        }
        #endregion implementation
    }
}
