/*
 * Fills the translation result panel and its progress display from the current frame's
 * TranslateManager. Each OnUpdate finds the result Linear, progress bar and progress label in the
 * workspace, fetches the translate list, and then either rebuilds the panel as one expander per
 * category (cell, shape, memo) through UpdateResult or, once translation is complete and no result
 * refresh is flagged, only colors modified items red through UpdateColorChange. With an empty list
 * outside the cancel state, the panel is cleared, progress is hidden, and a pending error is shown
 * once by TranslateLastError. The list handlers activate the chosen item in the manager; the
 * context menu handler also stores it in the static CurrentData, which the single-item insert and
 * overwrite updaters read.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Panels;
using Talretec.Controls.Manager;
using Talretec.Foundation.Interface;

using TalretecOfficeModule;
using Newtonsoft.Json;

using HclAppModule;
using Hcl.Actor.Tool;

using System.Windows.Media;

using System.Windows;


namespace Hcl.Updater.Translate
{
	class TranslateResultUpdater : HclUpdater
	{
		/// <summary>
		/// Replaced with a fresh list on every OnUpdate; UpdateColorChange indexes it by position.
		/// </summary>
		private List<TranslateData> m_dataList;

		/// <summary>
		/// Looks up a view by id in the current frame's workspace manager, passing the descendant
		/// flag through.
		/// </summary>
		static private Talretec.Controls.Views.View FindControl(string id, bool descendant)
		{
			return HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find(id, descendant);
		}

		override protected void OnUpdate(Widget widget, int flag)
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			// All three controls must be found; if any is missing, OnUpdate returns and the panel
			// is left unchanged.
			var search = TranslateResultUpdater.FindControl("IDC_RESULT_LINEAR", true);
			var resultLinear = search as Linear;
			if (resultLinear == null)
				return;

			search = TranslateResultUpdater.FindControl("IDC_TRANSLATE_PROGRESSBAR", true);
			var progress = search as Progress;
			if (progress == null)
				return;

			search = TranslateResultUpdater.FindControl("IDC_TRANSLATE_PROGRESSLABEL", true);
			var progressLabel = search as Talretec.Controls.Widgets.Label;
			if (progressLabel == null)
				return;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return;

			// The state is read once here and reused in the error check below, while other checks
			// read it again.
			int nTranslateState = TranslateManager.GetTranslateState();

			m_dataList = new System.Collections.Generic.List<TranslateData>();
			if (m_dataList == null)
				return;

			TranslateManager.GetTranslateList(ref m_dataList);

			// With no items and no cancel, the old results are cleared and progress is hidden; in
			// the cancel state an empty list falls through, so UpdateResult clears the panel and
			// the progress bar is still shown.
			if (m_dataList.Count == 0 && TranslateManager.GetTranslateState() != TranslateManager.TranslateState.STATE_CANCEL)
			{
				resultLinear.Clear();
				progress.Visibility = Talretec.Controls.AttrType.Visibility.Collapse;
				progressLabel.Visibility = Talretec.Controls.AttrType.Visibility.Collapse;
				// An error is reported only outside the NONE and TRANSLATING states; the error
				// flag is cleared first, so later updates do not show the same message again.
				if (TranslateManager.IsErrorState() && 
						nTranslateState != TranslateManager.TranslateState.STATE_NONE && 
						nTranslateState != TranslateManager.TranslateState.STATE_TRANSLATING)
				{
					 TranslateManager.SetErrorState(false);
					TranslateLastError();
				}
				return;
			}

			// When complete, a flagged result causes a full rebuild; otherwise the existing items
			// are kept and only recolored.
			if (TranslateManager.GetTranslateState() == TranslateManager.TranslateState.STATE_COMPLETE)
			{
				if (TranslateManager.IsUpdateResult() == true)
					UpdateResult(resultLinear, m_dataList);
				else
					UpdateColorChange(resultLinear, m_dataList);
			}
			else
			{
				// In every state other than complete, the panel is rebuilt from the list on each
				// update.
				UpdateResult(resultLinear, m_dataList);
			}

			var progressValue = frame.FrameProxy.GetTranslateManager().GetProgressValue();
			UpdateProgressBar(progress, progressLabel, progressValue);

			// Clears the result flag after use, so in the complete state a following update
			// recolors instead of rebuilding unless the flag is set again.
			TranslateManager.ResetUpdateResult();
		}

		/// <summary>
		/// Rebuilds the panel with one expander per category, added in order of first appearance.
		/// For each item it creates a fresh expander and list per category, puts the item in the
		/// new list of its type, then scans the panel: if an expander with the matching caption
		/// already exists, the item goes there and the new widgets are left unattached; otherwise
		/// the expander for the item's type is added. For types cell, memo, cell this yields a Cell
		/// expander with items 0 and 2 and then a Memo expander with item 1.
		/// </summary>
		private void UpdateResult(Linear linear,  List<TranslateData> dataList)
		{
			if (HclApp.Instance.Current == null)
				return;

			linear.Clear();

			for (int i = 0; i < dataList.Count; ++i)
			{
				var expCell = Expander.Create(HclApp.ControlEngine);
				// If any widget cannot be created, the loop stops and the remaining items are not
				// shown.
				if (expCell == null) 
					break;

				var lstCell = Talretec.Controls.Widgets.List.Create(HclApp.ControlEngine);
				if (lstCell == null) 
					break;

				var expShape = Expander.Create(HclApp.ControlEngine);
				if (expShape == null)
					break;

				var lstShape = Talretec.Controls.Widgets.List.Create(HclApp.ControlEngine);
				if (lstShape == null)
					break;

				var expMemo = Expander.Create(HclApp.ControlEngine);
				if (expMemo == null)
					break;

				var lstMemo = Talretec.Controls.Widgets.List.Create(HclApp.ControlEngine);
				if (lstMemo == null)
					break;

				// All three lists are set up alike: auto-sized, single column, multi-line, and
				// wired to the context menu and commanding handlers.
				lstCell.Width = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstCell.Height = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstCell.Style = Talretec.Controls.Widgets.ListItemStyle.MultiLine;
				lstCell.ColCount = 1;
				lstCell.IsFixColCount = true;
				lstCell.ExecuteContextMenu += new EventHandler(list_ExecuteContextMenu);
				lstCell.ContainerType = ContainerType.Office;
				lstCell.Commanding += new EventHandler(list_Commanding);

				expCell.ContainerType = ContainerType.Office;

				lstShape.Width = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstShape.Height = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstShape.Style = Talretec.Controls.Widgets.ListItemStyle.MultiLine;
				lstShape.ColCount = 1;
				lstShape.IsFixColCount = true;
				lstShape.ExecuteContextMenu += new EventHandler(list_ExecuteContextMenu);
				lstShape.ContainerType = ContainerType.Office;
				lstShape.Commanding += new EventHandler(list_Commanding);
				expShape.ContainerType = ContainerType.Office;

				lstMemo.Width = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstMemo.Height = Talretec.Controls.AttrType.Unit.UnitAuto;
				lstMemo.Style = Talretec.Controls.Widgets.ListItemStyle.MultiLine;
				lstMemo.ColCount = 1;
				lstMemo.IsFixColCount = true;
				lstMemo.ExecuteContextMenu += new EventHandler(list_ExecuteContextMenu);
				lstMemo.ContainerType = ContainerType.Office;
				lstMemo.Commanding += new EventHandler(list_Commanding);
				expMemo.ContainerType = ContainerType.Office;

				// The caption shows the translated text, and Tag keeps the TranslateData so that
				// the handlers can get it back from the list item.
				string sourceText = dataList[i].translatedText;
				// These captions tell the categories apart in the scan below, so the three strings
				// must differ.
				string strCell = HclApp.StringManager.GetString("IDS_Translation_Cell");
				string strShape = HclApp.StringManager.GetString("IDS_Translation_Shape");
				string strMemo = HclApp.StringManager.GetString("IDS_Translation_Memo");

				Talretec.Controls.Data data = new Talretec.Controls.Data();
				if (data == null)
					break;

				data.Caption = sourceText;
				data.Tag = dataList[i];

				// Any type other than cell or chart goes to the new memo list.
				if (dataList[i].type == TranslateData.TYPE_TRANSLATE_CELL)
					lstCell.Add(data);
				else if (dataList[i].type == TranslateData.TYPE_TRANSLATE_CHART)
					lstShape.Add(data);
				else
					lstMemo.Add(data);

				bool isAdd = false;

				// Matching needs both the expander caption and the item type, so an item joins
				// only the expander of its own category.
				foreach (var child in linear.Children)
				{
					var exp = child as Expander;
					var list = exp.Child as Talretec.Controls.Widgets.List;
					if (list != null)
					{
						if (exp.Caption == strCell && dataList[i].type == TranslateData.TYPE_TRANSLATE_CELL)
						{
							list.Add(data);
							isAdd = true;
						}
						else if (exp.Caption == strShape && dataList[i].type == TranslateData.TYPE_TRANSLATE_CHART)
						{
							list.Add(data);
							isAdd = true;
						}
						else if (exp.Caption == strMemo && dataList[i].type == TranslateData.TYPE_TRANSLATE_MEMO)
						{
							list.Add(data);
							isAdd = true;
						}
					}
				}

				if (false == isAdd)
				{
					expCell.Caption = strCell;
					expCell.Child = lstCell;
					expShape.Caption = strShape;
					expShape.Child = lstShape;
					expMemo.Caption = strMemo;
					expMemo.Child = lstMemo;

					// Only the expander for this item's type is added; the other two new expanders
					// stay unattached.
					if (dataList[i].type == TranslateData.TYPE_TRANSLATE_CELL)
						linear.Add(expCell);
					else if (dataList[i].type == TranslateData.TYPE_TRANSLATE_CHART)
						linear.Add(expShape);
					else if (dataList[i].type == TranslateData.TYPE_TRANSLATE_MEMO)
						linear.Add(expMemo);
				}
			}
		}

		/// <summary>
		/// Walks expanders and their list items in display order and pairs the nth item shown with
		/// dataList[n], setting the caption red when that entry is modified. Items that are not
		/// modified keep their current color.
		/// </summary>
		private void UpdateColorChange(Linear linear, List<TranslateData> dataList)
		{
			int dataIndex = 0;

			for (int category = 0; category < linear.Count; category++)
			{
				var exp = linear.GetAt(category) as Expander;
				if (exp != null)
				{
					var list = exp.Child as Talretec.Controls.Widgets.List;
					if (list != null)
					{
						for (int i = 0; i < list.Count; i++)
						{
							if (dataList[dataIndex].isModify)
								(list.GetItemAt(i) as Talretec.Controls.Data).CaptionColor = Brushes.Red;
							++dataIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles a list's context menu: selects the item under ExecuteIndex, runs
		/// CheckInvalidItem on it alone, activates it in the manager, stores it in CurrentData and
		/// then opens "IDC_TranslateMenu" at the list. The sender must be a List with an item at
		/// ExecuteIndex, and the menu must load; otherwise nothing happens.
		/// </summary>
		private void list_ExecuteContextMenu(object sender, EventArgs e)
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			Talretec.Controls.Views.ContextMenu cm = HclApp.ContextMenuManager.Load("IDC_TranslateMenu");
			if (cm == null)
				return;

			var contextmenu = sender as Talretec.Controls.Widgets.Widget;
			if (contextmenu == null)
				return;

			var list = sender as Talretec.Controls.Widgets.List;
			if (list == null)
				return;

			ITalretecData item = list.GetItemAt(list.ExecuteIndex);
			if (item == null)
				return;

			list.SelectedIndex = list.ExecuteIndex;

			List<TranslateData> itemList = new List<TranslateData>();
			if (itemList == null)
				return;

			var translateData = item.Tag as TranslateData;

			itemList.Add(translateData);
			frame.FrameProxy.GetTranslateManager().CheckInvalidItem(ref itemList);
			frame.FrameProxy.GetTranslateManager().ActivateTranslateItem(translateData);
			// Set before the menu opens; the single-item insert and overwrite updaters read it to
			// decide whether they are enabled.
			CurrentData = translateData;

			HclApp.ContextMenuManager.Open(cm, contextmenu);
		}

		/// <summary>
		/// Shared by all instances: the item last picked through a result list's context menu, null
		/// until then.
		/// </summary>
		public static TranslateData CurrentData;

		/// <summary>
		/// Handles a command on a list's selected item: with a selected item and an Expander
		/// parent, it runs CheckInvalidItem with true on that item alone and activates it. Unlike
		/// the context menu handler, it leaves CurrentData unchanged.
		/// </summary>
		private void list_Commanding(object sender, EventArgs e)
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			var list = sender as Talretec.Controls.Widgets.List;
			if (list == null)
				return;

			if (list.SelectedItem == null)
				return;

			if ((list.Parent as Talretec.Controls.Widgets.Expander) == null)
				return;

			var translateData = list.SelectedItem.Tag as TranslateData;

			List<TranslateData> itemList = new List<TranslateData>();
			if (itemList == null)
				return;

			itemList.Add(translateData);
			frame.FrameProxy.GetTranslateManager().CheckInvalidItem(ref itemList, true);
			frame.FrameProxy.GetTranslateManager().ActivateTranslateItem(translateData);
		}
		
		/// <summary>
		/// Shows the bar and a label that appends "%" to Cur's default string, so a value of 42.5
		/// gives "42.5%".
		/// </summary>
		private void UpdateProgressBar(Progress progress, Talretec.Controls.Widgets.Label progressLabel, double progressValue)
		{
			progress.Cur = progressValue;
			progress.Visibility = Talretec.Controls.AttrType.Visibility.Visible;
			progressLabel.Visibility = Talretec.Controls.AttrType.Visibility.Visible;
			progressLabel.Caption = string.Format("{0}%", progress.Cur.ToString());
		}

		/// <summary>
		/// Shows the manager's last error once. Nothing is shown when the code is -1 or the message
		/// is empty. Code 211 refreshes the paid remaining amount and, for a payment account,
		/// offers a prompt whose OK runs the "TranslateLogIn" command; other accounts get a plain
		/// warning. Code 212 offers a prompt whose OK opens the user payment URL in iexplore.exe
		/// through the shell. Code 213 warns, logs out and refreshes the remaining amount. Any
		/// other code only warns.
		/// </summary>
		private void TranslateLastError()
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			TranslateManager translateManager = frame.FrameProxy.GetTranslateManager();
			if (translateManager == null)
				return;

			int nErrorCode = translateManager.GetLastErrorCode();
			if (nErrorCode == -1)
				return;

			string szErrorMessage = translateManager.GetLastErrorMessage();
			if (string.IsNullOrEmpty(szErrorMessage))
				return;

			// The UI proxy is created here to supply the payment URL used in case 212.
			var ui = new TalretecTranslatorSessionUIProxy();
			if (ui == null)
				return;

			switch (nErrorCode)
			{
				case 211: //TRANSLATE_ERROR_NO_REMAINED
					{
						translateManager.RefreshPaidRemainAmount();
						if (TranslateUtil.IsPayment())
						{
							var result = HclApp.Framework.WarningMessage(szErrorMessage, "", 1);
							if (result == (int)Talretec.Controls.Framework.Result_Code.result_ok)
							{
								var cmd = HclApp.CommandManager.GetCommand("TranslateLogIn");
								HclApp.ActorManager.Run(cmd);
							}
						}
						else
						{
							var result = HclApp.Framework.WarningMessage(szErrorMessage, "", 0);
							return;
						}
					}
					break;
				case 212: //TRANSLATE_ERROR_WEBPAGE_NOT_LOGIN
					{
						var result = HclApp.Framework.WarningMessage(szErrorMessage, "", 1);
						if (result == (int)Talretec.Controls.Framework.Result_Code.result_ok)
						{
							System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
							{
								UseShellExecute = true,
								Verb = "open",
								FileName = "iexplore.exe",
								Arguments = ui.GetUserPaymentUrl()
							});
						}
					}
					break;
				case 213: //TRANSLATE_ERROR_LOGOUT
					{
						var result = HclApp.Framework.WarningMessage(szErrorMessage, "", 0);
						NetfficeUtil.LogoutNetffice();
						translateManager.RefreshPaidRemainAmount();
						return;
					}
				default:
					{
						var result = HclApp.Framework.WarningMessage(szErrorMessage, "", 0);
					}
					break;
			}
		}
	}
}
