/*
 * Command actors behind a translation workspace panel; most of them look up the current frame and
 * its translate manager first and return false, or simply return, when either is missing. Language
 * actors read two combo boxes that TranslateLanguageBaseActor finds in OnInit and keeps in static
 * fields shared by its subclasses, and they pass the selected indexes, not language strings, to
 * the manager. The start actor runs translation on the frame's translate worker and, when the run
 * completes, reports an over-length result or an empty result. The apply actors pack TranslateData
 * items into a parameter array with one field layout, then remove those items from the manager's
 * list. The session and account actors log in and out through a translator session proxy or open
 * URLs that the proxy supplies.
 */
using Talretec.Foundation.Runtime;
using Talretec.Document.Model;

using Hcl;
using Hcl.Base;
using Hcl.Engine;
using Hcl.Actor;
using Hcl.Command;


using System;
using System.Collections.Generic;
using Hink = TalretecInkModule;
using System.Windows;
using Talretec.Foundation.Interface;
using Talretec.Controls;
using TalretecParameterSetModule;
using TalretecOfficeModule;
using TalretecFontModule;
using HclAppModule;
using HclCommandModule;
using TalretecDocumentModule;


namespace HCell.Actor
{
    /// <summary>
    /// Static helpers shared by the actors below: locating a workspace view, opening a URL, and
    /// logging the translator session in or out.
    /// </summary>
    class TranslateUtil
    {
        /// <summary>
        /// Delegates to the current frame's workspace manager, passing descendant through
        /// unchanged. Callers cast the result with "as" and treat null as not found.
        /// </summary>
        public static Talretec.Controls.Views.View FindControl(string id, bool descendant)
        {
            return HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find(id, descendant);
        } 

        public static void ShellExecute(string url)
        {
            // Any exception from Process.Start is caught and dropped, so a URL that cannot be
            // opened leaves the caller with no error and the user with no message.
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Logs the session in through the proxy, then resets the manager's cancel-session-check
        /// flag to false and has the frame check the session again. It returns silently when there
        /// is no current frame or no TranslateManager.
        /// </summary>
        public static void LoginTranslatorSession()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

			HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if(translateManager == null)
            {
                return;
            }
            
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
            if(translatorProxy == null)
            {
                return;
            }
            translatorProxy.Login();

            // The flag is reset only after Login returns, so the session check that follows sees
            // the new login state.
            translateManager.SetCancelSessionCheck(false);
            frame.CheckTranslatorValidSession();
        }

        /// <summary>
        /// Mirror of LoginTranslatorSession. The space configuration is logged out through the
        /// control engine before the proxy logs out, and then the same flag reset and session check
        /// follow.
        /// </summary>
        public static void LogoutTranslatorSession()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if(translateManager == null)
            {
                return;
            }
            
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
            if(translatorProxy == null)
            {
                return;
            }
            // This runs before translatorProxy.Logout, so both logouts happen in that order before
            // the frame re-checks the session.
            Talretec.Office.Util.TalretecSpaceConfigUtil.Logout(HclApp.ControlEngine);
            translatorProxy.Logout();

            translateManager.SetCancelSessionCheck(false);
            frame.CheckTranslatorValidSession();
        }
    }

    /// <summary>
    /// 번역
    /// </summary>
    class TranslateLanguageBaseActor : HclFrameActor
    {
        /// <summary>
        /// Static, so every TranslateLanguageBaseActor subclass shares the two combos found by
        /// whichever actor ran OnInit last. The subclasses' OnRun methods read them without a null
        /// check and depend on OnInit having succeeded.
        /// </summary>
        protected static Talretec.Controls.Widgets.Combo documentLangCombo = null;
        protected static Talretec.Controls.Widgets.Combo translateLangCombo = null;

        /// <summary>
        /// Initialisation fails if the base init fails or if either combo cannot be found, with
        /// descendants searched. Both combos are needed before any subclass can run.
        /// </summary>
        protected override bool OnInit(Hcl.HclCommand command)
        {
            if (!base.OnInit(command))
            {
                return false;
            }
             // The source-language combo. Its SelectedIndex becomes the document language code.
             documentLangCombo = TranslateUtil.FindControl("IDC_COMBO_SRCLANG", true) as Talretec.Controls.Widgets.Combo;
            if (documentLangCombo == null)
            {
                return false;
            }

            // The target-language combo. Its SelectedIndex becomes the translate language code.
            translateLangCombo = TranslateUtil.FindControl("IDC_COMBO_TGTLANG", true) as Talretec.Controls.Widgets.Combo;
            if (translateLangCombo == null)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Sends the source combo's selected index to the manager as the document language code.
    /// </summary>
    class TranslateWSDocumentLangChangeActor : TranslateLanguageBaseActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            if (frame.FrameProxy.GetTranslateManager() == null)
            {
                return false;
            }
			// The position in the combo is passed as is, so the order of combo items must match
			// the order the manager uses for codes.
			frame.FrameProxy.GetTranslateManager().SetDocumentLanguageCode(documentLangCombo.SelectedIndex);
            return true;
        }
    }

    /// <summary>
    /// Resets the translation state, then sends the target combo's selected index as the new
    /// translate language code.
    /// </summary>
    class TranslateWSTranslateLangChangeActor : TranslateLanguageBaseActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            if (frame.FrameProxy.GetTranslateManager() == null)
            {
                return false;
            }
            // The reset runs before the new target code is set, so the manager's reset always sees
            // the previous language pair.
            frame.FrameProxy.GetTranslateManager().OnTranslateReset();
            

            frame.FrameProxy.GetTranslateManager().SetTranslateLanguageCode(translateLangCombo.SelectedIndex);
            return true;
        }
    }

    /// <summary>
    /// Resets the manager's translation state and then refreshes the frame window.
    /// </summary>
    class TranslateWSResetActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if (translateManager == null)
            {
                return false;
            }
            translateManager.OnTranslateReset();

            // The completion handler of TranslateWSStartActor passes the same value to Update, and
            // the account and login actors pass it to HclApp.Framework.Update.
            frame.FrameWindow.Update(4194304);        

            return true;
        }
    }

    /// <summary>
    /// Forwards the help request to the TranslateManager, guarded by the usual frame and manager
    /// checks.
    /// </summary>
    class TranslateWSHelpActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if (translateManager == null)
            {
                return false;
            }
            translateManager.OnTranslateHelp();
        
            return true;
        }
    }

    /// <summary>
    /// Starts a translation run on the frame's translate worker, or stops the run if one is already
    /// in progress.
    /// </summary>
    class TranslateWSStartActor : HclParamActor
    {

        /// <summary>
        /// The gates run in this order: frame, manager, product certification, remaining daily
        /// amount (only when the "TFOffice" option is set), and a worker of type
        /// HclTranslateWorker. Then a busy check turns the command into a stop. Only after these
        /// does it call OnTranslateReady, query the payment flag, check the language pair, and
        /// start the worker.
        /// </summary>
        protected override bool OnExecute(TalretecParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if (translateManager == null)
            {
                return false;
            }

            if (!translateManager.CheckProductCertification())
            {
                return false;
            }

            if (HclApp.ControlEngine.Framework.IsOption("TFOffice"))
            {
                // Only an exact remaining amount of 0 blocks the run. Any other value lets the run
                // go ahead.
                if (translateManager.GetTranslateRemainAmount() == 0)
                {
                    HclApp.Framework.WarningMessage(HclApp.StringManager.GetString("IDS_TRANS_STATUS_EXCEED_DAILY_LIMIT_AMOUNT"), "", 0);

                    return false;
                }
            }

            HclTranslateWorker newWorker = frame.TranslateWorker as HclTranslateWorker;
            if (newWorker == null)
            {
                return false;
            }
            // Running the start command while the worker is busy enables cancellation and stops
            // the worker. It returns false, and no new run begins.
            if (newWorker.IsBusy)
            {
                newWorker.WorkerSupportsCancellation = true;
                newWorker.StopWorker();
                return false;
            }
            // OnTranslateReady is called before the language-pair check, so the manager has
            // already been readied even when that check fails below.
            frame.FrameProxy.GetTranslateManager().OnTranslateReady();

            TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
            if (translatorProxy == null)
            {
                return false;
            }
        
            // 2 is passed as is, and the return value is not used here.
            translateManager.GetIsPaymentFlag(2);

            // If the selected language pair is rejected, focus goes back to the main view and no
            // work is queued.
            if (!translateManager.CheckSelectedLanguagePair())
            {
                frame.SetFocusMainView();
                return false;
            }

            // The handlers are attached for each run and detached in
            // translateWorker_RunWorkerCompleted. Because of that, repeated starts on the same
            // worker do not stack up duplicate handlers.
            if (!newWorker.IsBusy)
            {
                newWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(translateWorker_DoWork);
                newWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);
                newWorker.RunWorkerAsync();
            }

            return true;
        }
        /// <summary>
        /// Runs when the worker finishes. It detaches both handlers, warns if the translated length
        /// is over the limit, informs the user if there are no translated items, and always ends by
        /// refreshing the frame window when a frame and manager exist. Both messages can appear
        /// after one run.
        /// </summary>
        void translateWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclTranslateWorker newWorker = sender as HclTranslateWorker;
            if (newWorker != null)
            {
                // Removal works with new delegate instances because delegates compare equal when
                // their target and method match.
                newWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(translateWorker_DoWork);
                newWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(translateWorker_RunWorkerCompleted);
            }


            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if(translateManager == null)
            {
                return;
            }          

            // The comparison is strict. With a limit of 5000, a length of 5000 shows no warning,
            // while 5001 shows it.
            if (translateManager.GetTranslatedLength() > translateManager.GetTranslatedLengthLimit())
            {
                string message = HclApp.StringManager.GetString("IDS_Translation_LimitedLength");
                Talretec.Controls.MessageBox.Show(HclApp.ControlEngine, message, "", Talretec.Controls.MessageBox.ButtonStyle.OK, Talretec.Controls.MessageBox.IconStyle.Warning);
            }
            
            // An item count of 0 shows an information box with the application name as its
            // caption.
            if (translateManager.GetTranslateItemsSize() == 0)
            {
                string msg = HclApp.StringManager.GetString("IDS_No_Translation");
                Talretec.Controls.MessageBox.Show(HclApp.ControlEngine, msg,  HclApp.ControlEngine.StringManager.AppName, Talretec.Controls.MessageBox.ButtonStyle.OK, Talretec.Controls.MessageBox.IconStyle.Information);
            }
            frame.FrameWindow.Update(4194304); 
        }

        /// <summary>
        /// Runs on the worker and hands all the work to OnTranslateStart. It finds the frame and
        /// manager again instead of keeping them from OnExecute.
        /// </summary>
        void translateWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager() as HclAppModule.TranslateManager;
            if (translateManager == null)
            {
                return;
            }
            translateManager.OnTranslateStart();                  
        }
    }

    /// <summary>
    /// Fills the supplied parameter set with every item from the manager's translate list and then
    /// removes those items from the manager. The items leave the list while the default values are
    /// being filled in, before any action uses the set.
    /// </summary>
    class OverwriteAllTranslateActor : HclParamActor
    {
        protected override bool OnGetDefault(TalretecParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            List<HclAppModule.TranslateData> select = new List<HclAppModule.TranslateData>();
            if (select == null)
            {
                return false;
            }

            // GetTranslateList fills the list passed by ref. An empty list still produces a
            // zero-length array, which is stored below.
            frame.FrameProxy.GetTranslateManager().GetTranslateList(ref select);

            TalretecParameterArray set1 = new TalretecParameterArray(select.Count);
            if (set1 == null)
            {
                return false;
            }
            
            for (int i = 0; i < select.Count; i++)
            {
                // A new sub-set is made for each item, and set1 holds it at position i.
                TalretecParameterSet subSet = new TalretecParameterSet(InsertOverwriteSetImpl.TranslateDataSetId);
                if (set == null)
                {
                    return false;
                }
                // This field layout is shared by all four apply actors: type, shape id, translated
                // text as content, original total text, start, end, the modify and editing flags
                // as 1 or 0, then row, column, and memo id. Each uint call passes 6 unchanged.
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataTypeId, 6, (uint)(select[i].type));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataShapeIdId, 6, (uint)(select[i].shapeId));
                subSet.SetString(InsertOverwriteSetImpl.TranslateDataContentId, select[i].translatedText);
                subSet.SetString(InsertOverwriteSetImpl.TranslateDataOriginTextId, select[i].originTotalText);
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataStartId, 6, (uint)(select[i].start));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEndId, 6, (uint)(select[i].end));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataModifyId, 6, ((select[i].isModify) ? 1u : 0u));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEditingId, 6, ((select[i].isEditing) ? 1u : 0u));

                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataRowIdId, 6, (uint)(select[i].row));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataColIdId, 6, (uint)(select[i].col));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataMemoIdId, 6, (uint)(select[i].memoId));

                set1.SetItemSet(i, subSet);
            }

            // The array goes into the caller's set under TranslateDataArrayId, where the action
            // consuming the set reads it.
            set.SetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId, set1);

            // Removal comes after packing, because the packed sub-sets already hold copies of the
            // field values taken from the list.
            frame.FrameProxy.GetTranslateManager().RemoveAppliedTranslate(ref select);
            return true;
        }
    }

    /// <summary>
    /// Builds the same array as OverwriteAllTranslateActor, field for field, into the supplied set,
    /// and then removes the packed items from the manager's list in the same way.
    /// </summary>
    class InsertAllTranslateActor : HclParamActor
    {
        protected override bool OnGetDefault(TalretecParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            List<HclAppModule.TranslateData> select = new List<HclAppModule.TranslateData>();
            if (select == null)
            {
                return false;
            }

            frame.FrameProxy.GetTranslateManager().GetTranslateList(ref select);

            TalretecParameterArray set1 = new TalretecParameterArray(select.Count);
            if (set1 == null)
            {
                return false;
            }
            
            for (int i = 0; i < select.Count; i++)
            {
                TalretecParameterSet subSet = new TalretecParameterSet(InsertOverwriteSetImpl.TranslateDataSetId);
                if (set == null)
                {
                    return false;
                }
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataTypeId, 6, (uint)(select[i].type));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataShapeIdId, 6, (uint)(select[i].shapeId));
                subSet.SetString(InsertOverwriteSetImpl.TranslateDataContentId, select[i].translatedText);
                subSet.SetString(InsertOverwriteSetImpl.TranslateDataOriginTextId, select[i].originTotalText);
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataStartId, 6, (uint)(select[i].start));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEndId, 6, (uint)(select[i].end));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataModifyId, 6, ((select[i].isModify) ? 1u : 0u));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEditingId, 6, ((select[i].isEditing) ? 1u : 0u));

                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataRowIdId, 6, (uint)(select[i].row));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataColIdId, 6, (uint)(select[i].col));
                subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataMemoIdId, 6, (uint)(select[i].memoId));
 
                set1.SetItemSet(i, subSet);
            }

            set.SetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId, set1);

            frame.FrameProxy.GetTranslateManager().RemoveAppliedTranslate(ref select);
            return true;
        }
    }

    //바꾸기
    class ExchangeLanguageActor : TranslateLanguageBaseActor
    {
        /// <summary>
        /// Swaps the source and target languages by display text. For example, with source
        /// "English" and target "Korean", the source combo is set to the index of "Korean", falling
        /// back to 0 if it is not found. The target list is then rebuilt for that source, and
        /// "English" is selected in it, again falling back to 0.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            // Both texts are read before anything changes, because setting SelectedIndex and
            // clearing the target combo change what Text returns.
            string sSrcCode = documentLangCombo.Text;
            string sTgtCode = translateLangCombo.Text;

            // If either combo shows no text, nothing is swapped.
            if (string.IsNullOrEmpty(sSrcCode) || string.IsNullOrEmpty(sTgtCode))
            {
                return false;
            }
            // FindString returns -1 when the text is not in the combo.
            int docA = documentLangCombo.FindString(sTgtCode);
            if (docA == -1)
            {
                docA = 0;
            }
            
            documentLangCombo.SelectedIndex = docA;
            frame.FrameProxy.GetTranslateManager().SetDocumentLanguageCode(docA);
            //원본언어 바뀐 후


            //번역언어 새로고침
            List<string> items = frame.FrameProxy.GetTranslateManager().GetTranslateLanguage(docA);
            translateLangCombo.Clear();
            foreach (var item in items)
            {
                translateLangCombo.Add(new Data(item));
            }

            //번역언어 set      
            int tranA = translateLangCombo.FindString(sSrcCode);

            if (tranA != -1)
            {
                translateLangCombo.SelectedIndex = tranA;
            }
            else
            {
                tranA = 0;
                translateLangCombo.SelectedIndex = tranA;
            }

            // The index the combo finally shows is the one sent as the translate language code.
            frame.FrameProxy.GetTranslateManager().SetTranslateLanguageCode(tranA);

            return true;
        }
    }

    /// <summary>
    /// Applies the single translation item selected in the list control. The item is packed into a
    /// new set with this actor's SetId, removed from the manager's list, and then passed to the
    /// frame as this actor's ActionId.
    /// </summary>
    class TranslateOverwriteActor : HclFrameActor
    {
		protected override bool OnRun(RunEventArgs args)
		{
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            // The list control is expected as the second entry of AddedDatas.
            System.Collections.Generic.IList<object> datas1 = args.AddedDatas;
            ITalretecSelectEditable selectEditable = datas1[1] as ITalretecSelectEditable;
            // The selected entry must be a Data whose Tag holds the TranslateData. Otherwise the
            // actor returns false.
            Talretec.Controls.Data data = selectEditable.GetItemAt(selectEditable.SelectedIndex) as Data;
            if (data == null)
            {
                return false;
            }
			
			HclAppModule.TranslateData td = data.Tag as HclAppModule.TranslateData;
			List<HclAppModule.TranslateData> select = new List<HclAppModule.TranslateData>();
			if (select == null)
			{
				return false;
			}
			
			select.Add(td);
			
			
			// SetId and ActionId are inherited from the base actor. This actor creates the set and
			// disposes of it.
			TalretecParameterSet set = new TalretecParameterSet(SetId);
			
			TalretecParameterArray set1 = new TalretecParameterArray(select.Count);
			if (set1 == null)
			{
				return false;
			}
			TalretecParameterSet subSet = new TalretecParameterSet(InsertOverwriteSetImpl.TranslateDataSetId);
			if (set == null)
			{
				return false;
			}
			// Uses the same field layout as the bulk apply actors, for the single item at index 0.
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataTypeId, 6, (uint)(select[0].type));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataShapeIdId, 6, (uint)(select[0].shapeId));
			subSet.SetString(InsertOverwriteSetImpl.TranslateDataContentId, select[0].translatedText);
			subSet.SetString(InsertOverwriteSetImpl.TranslateDataOriginTextId, select[0].originTotalText);
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataStartId, 6, (uint)(select[0].start));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEndId, 6, (uint)(select[0].end));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataModifyId, 6, ((select[0].isModify) ? 1u : 0u));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEditingId, 6, ((select[0].isEditing) ? 1u : 0u));
			
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataRowIdId, 6, (uint)(select[0].row));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataColIdId, 6, (uint)(select[0].col));
			subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataMemoIdId, 6, (uint)(select[0].memoId));
			
			set1.SetItemSet(0, subSet);
			
			set.SetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId, set1);
			if (set != null)
			{
				//removeAppliedTranslate적용목록 업데이트
				frame.FrameProxy.GetTranslateManager().RemoveAppliedTranslate(ref select);
						

				// The action runs after the item has been removed from the manager's list. The set
				// is disposed only after ExecuteSetAction returns.
				frame.ExecuteSetAction(ActionId, set);
				set.Dispose();
				set = null;
			}

			return true;
		}
	}

    /// <summary>
    /// Same steps as TranslateOverwriteActor, with the same single-item packing, removal, action
    /// execution, and disposal. The difference in effect comes from the SetId and ActionId this
    /// actor carries.
    /// </summary>
    class TranslateInsertActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            System.Collections.Generic.IList<object> datas1 = args.AddedDatas;
            ITalretecSelectEditable selectEditable = datas1[1] as ITalretecSelectEditable;
            Talretec.Controls.Data data = selectEditable.GetItemAt(selectEditable.SelectedIndex) as Data;
            if (data == null)
            {
                return false;
            }

            HclAppModule.TranslateData td = data.Tag as HclAppModule.TranslateData;
            List<HclAppModule.TranslateData> select = new List<HclAppModule.TranslateData>();
            if (select == null)
            {
                return false;
            }

            select.Add(td);
            
            
            // This set is owned here and is disposed after the action has run.
            TalretecParameterSet set = new TalretecParameterSet(SetId);

            TalretecParameterArray set1 = new TalretecParameterArray(select.Count);
            if (set1 == null)
            {
                return false;
            }
            TalretecParameterSet subSet = new TalretecParameterSet(InsertOverwriteSetImpl.TranslateDataSetId);
            if (set == null)
            {
                return false;
            }
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataTypeId, 6, (uint)(select[0].type));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataShapeIdId, 6, (uint)(select[0].shapeId));
            subSet.SetString(InsertOverwriteSetImpl.TranslateDataContentId, select[0].translatedText);
            subSet.SetString(InsertOverwriteSetImpl.TranslateDataOriginTextId, select[0].originTotalText);
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataStartId, 6, (uint)(select[0].start));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEndId, 6, (uint)(select[0].end));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataModifyId, 6, ((select[0].isModify) ? 1u : 0u));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataEditingId, 6, ((select[0].isEditing) ? 1u : 0u));

            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataRowIdId, 6, (uint)(select[0].row));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataColIdId, 6, (uint)(select[0].col));
            subSet.SetUInt(InsertOverwriteSetImpl.TranslateDataMemoIdId, 6, (uint)(select[0].memoId));

            set1.SetItemSet(0, subSet);

            set.SetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId, set1);
            if (set != null)
            {
                //removeAppliedTranslate적용목록 업데이트
                frame.FrameProxy.GetTranslateManager().RemoveAppliedTranslate(ref select);
                        

                // Removal from the manager happens first, then the action runs, then the set is
                // disposed.
                frame.ExecuteSetAction(ActionId, set);
                set.Dispose();
                set = null;
            }

            return true;
        }
    }

    /// <summary>
    /// Copies the translated text of the selected list item to the clipboard. It needs no frame or
    /// manager.
    /// </summary>
    class TranslateCopyActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            System.Collections.Generic.IList<object> datas = args.AddedDatas;
            ITalretecSelectEditable selectEditable = datas[1] as ITalretecSelectEditable;
            Talretec.Controls.Data data = selectEditable.GetItemAt(selectEditable.SelectedIndex) as Data;
            if (data == null)
            {
                return false;
            }

			HclAppModule.TranslateData td = data.Tag as HclAppModule.TranslateData;
			
			// Clipboard.SetText throws when given null text.
			System.Windows.Clipboard.SetText(td.translatedText);

			return true;
		}
	}

    /// <summary>
    /// Steps back through translation history and uses the result to decide whether the sender
    /// button stays enabled.
    /// </summary>
    class TranslatePreviousHistoryActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            if (frame.FrameProxy.GetTranslateManager() == null)
            {
                return false;
            }
            Talretec.Controls.Widgets.Button button = args.Sender as Talretec.Controls.Widgets.Button;
            if (button != null)
            {
                // The history step runs only when the sender is a Button. With any other sender
                // nothing happens, and the actor still returns true.
                bool bRet = frame.FrameProxy.GetTranslateManager().OnTranslatePreviousHistory();

                if (bRet == true)
                {
                    button.IsEnabled = true;
                }
                else
                {
                    button.IsEnabled = false;
                }
                
            }

            return true;
        }
    }

    /// <summary>
    /// Runs the "TranslateLogIn" command through the actor manager, then refreshes the paid
    /// remaining amount and updates the framework.
    /// </summary>
    class TranslateUserAccountActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // The login command runs before the frame check, so it runs even when there is no
            // current frame.
            Talretec.Controls.Command command = HclApp.CommandManager.GetCommand("TranslateLogIn");	//누르면 sso창 호출
            HclApp.ActorManager.Run(command, null);

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            frame.FrameProxy.GetTranslateManager().RefreshPaidRemainAmount();

            HclApp.Framework.Update(4194304);

            return true;
        }
    }

    /// <summary>
    /// Logs out of the existing session first if the proxy reports a login, then logs in again. The
    /// framework is updated only when the login succeeds. The actor returns true whether or not it
    /// does.
    /// </summary>
    class TranslateLogInActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (HclApp.Instance.Current == null)
            {
                return false;
            }

            TalretecOfficeModule.TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
            if (translatorProxy == null)
            {
                return false;
            }
            if (translatorProxy.IsLogined())
            {
                Hcl.Actor.Tool.NetfficeUtil.LogoutNetffice();
            }

            if( Hcl.Actor.Tool.NetfficeUtil.LoginNetffice())
            {
                HclApp.Framework.Update(4194304);
            }

            return true;
        }

    }

    class TranslateLogOutActor : HclFrameActor
    {
        /// <summary>
        /// Delegates to TranslateUtil.LogoutTranslatorSession, which returns silently when there is
        /// no frame or manager.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            TranslateUtil.LogoutTranslatorSession();
            return true;
        }
    }

    /// <summary>
    /// Opens the user-info URL from the proxy. A failure to open it is silently ignored by
    /// ShellExecute.
    /// </summary>
    class TranslateAccountManagementActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
            if (translatorProxy == null)
            {
                return false;
            }

            TranslateUtil.ShellExecute(translatorProxy.GetUserInfoUrl());
            return true;
        }
    }

   class TranslateRefreshActor : HclActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // Refreshes the paid remaining amount through the manager. Unlike
            // TranslateUserAccountActor, it does not update the framework afterwards.
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            if (frame.FrameProxy.GetTranslateManager() == null)
            {
                return false;
            }
            frame.FrameProxy.GetTranslateManager().RefreshPaidRemainAmount();
            
            

            return true;
        }
    }

   /// <summary>
   /// Opens the expert-translation URL from the proxy. A failure is silently ignored by
   /// ShellExecute.
   /// </summary>
   class TranslateExpertActor : HclActor
   {
       protected override bool OnRun(RunEventArgs args)
       {
           TalretecOfficeModule.TalretecTranslatorSessionUIProxy translatorProxy = new TalretecTranslatorSessionUIProxy();
           if (translatorProxy == null)
           {
               return false;
           }

          TranslateUtil.ShellExecute(translatorProxy.GetExpertTranslationUrl());
           return true;
       }
   }

}
