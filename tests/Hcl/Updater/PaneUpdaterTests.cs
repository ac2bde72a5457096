/*
 * Tests the updaters for the object pane, status bar, open-to-edit button and translation pane.
 * Each test sets shapes, status values, file associations or translate manager state. It then
 * refreshes widgets through UpdaterFixture.Refresh, or runs a command through Run, and asserts
 * what they show. The translation tests drive one TranslateManager through its ready, translating
 * and complete states and its payment and login settings. Static settings are put back in finally
 * blocks.
 */
using global::Hcl;
using HclAppModule;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Office.Util;
using TalretecOfficeModule;
using Tests.Hcl.Actor;
using Xunit;

namespace Tests.Hcl.Updater
{
    /// <summary>
    /// The status bar, file, object and translate widgets refreshed on a frame with a new document,
    /// after the engine's or the pane's state is set.
    /// </summary>
    [Collection("Hcl")]
    public class PaneUpdaterTests : ActorTest
    {
        /// <summary>
        /// xUnit constructs the class for every test, so this field is re-read from the frame proxy
        /// before each test.
        /// </summary>
        private readonly TranslateManager translator;

        public PaneUpdaterTests()
        {
            translator = Frame.FrameProxy.GetTranslateManager();
        }

        private static T Refresh<T>(string command, T widget) where T : Widget
        {
            return UpdaterFixture.Refresh(command, widget);
        }

        [Fact]
        public void TheObjectPaneAndItsToggleFillTheShapeTreeInTheNormalLayout()
        {
            // The list is cleared first so shapes left from an earlier use do not appear in the
            // tree.
            HclWSSelectObjectProxy shapes = HclWSSelectObjectProxy.GetInstance();
            shapes.Shapes.Clear();
            shapes.Shapes.Add(new HclShapeIdData { shapeID = 7, Caption = "Rectangle 7" });
            shapes.Shapes.Add(new HclShapeIdData { shapeID = 9, Caption = "Oval 9" });
            // Set by the frame window's Loaded event, which needs WPF.
            typeof(HclFrame).GetProperty("FrameLoaded").SetValue(Frame, true);

            // Shapes 7 and 9 were added in that order, and the tree lists Oval 9 as root and
            // Rectangle 7 next, so the tree reverses the list.
            ObjectTreeView tree = Refresh("SelectObjectList", new ObjectTreeView());
            Assert.True(tree.IsEnabled);
            Assert.Equal("Oval 9", ((ObjectTreeViewItem)tree.GetRootItem()).Caption);
            Assert.Equal("Rectangle 7", ((ObjectTreeViewItem)tree.GetNextItem(tree.GetRootItem())).Caption);
            Assert.True(Refresh("ToggleSelectionShape", new Button()).IsEnabled);
        }

        [Fact]
        public void ThePageCountPartOfTheLoadedStatusBarFollowsItsMenuEntry()
        {
            // Loaded as the frame window's Loaded event does.
            Frame.FrameWindow.StatusBarPanel.LoadCurrent();
            // The page-count text is looked up after LoadCurrent, so the assertions read the same
            // widget the command changes.
            StatusText pageCount = (StatusText)Frame.FrameWindow.StatusBarPanel.Find("StatusBarPageNumCount", true);
            Frame.DocProxy.PageNum = 2;
            Frame.DocProxy.PageCount = 3;

            // Running the command twice toggles the part: the first run collapses it, the second
            // shows it again with PageNum and PageCount joined as "2/3".
            Assert.True(Run("StatusBarPageNumCountCtx", new Button()));
            Assert.Equal(AttrType.Visibility.Collapsed, pageCount.Visibility);
            Assert.True(Run("StatusBarPageNumCountCtx", new Button()));
            Assert.Equal(AttrType.Visibility.Visible, pageCount.Visibility);
            Assert.Equal("2/3", pageCount.Text);
        }

        [Fact]
        public void OpenToEditNeedsAnotherEditorAndNoOleServerMode()
        {
            // The association table is static, so the .cell entry and OleServerMode are put back
            // in finally whatever the assertions do.
            OfficeUtil.Associations[".cell"] = "/opt/other/CellEditor.exe";
            try
            {
                // The command is enabled for one associated program and disabled for another. With
                // the enabling association restored, OleServerMode alone disables it.
                Assert.True(Refresh("OpenToEditMode", new Button()).IsEnabled);
                OfficeUtil.Associations[".cell"] = "/opt/other/CellViewer.exe";
                Assert.False(Refresh("OpenToEditMode", new Button()).IsEnabled);

                OfficeUtil.Associations[".cell"] = "/opt/other/CellEditor.exe";
                HclApp.Framework.OleServerMode = true;
                Assert.False(Refresh("OpenToEditMode", new Button()).IsEnabled);
            }
            finally
            {
                HclApp.Framework.OleServerMode = false;
                OfficeUtil.Associations.Remove(".cell");
            }
        }

        [Fact]
        public void TranslateCommandsNeedTheServiceAndTheirState()
        {
            // Setting NetworkAvailable is the only change between the disabled and enabled
            // refresh.
            Assert.False(Refresh("ExchangeLanguage", new Button()).IsEnabled);
            translator.NetworkAvailable = true;
            Assert.True(Refresh("ExchangeLanguage", new Button()).IsEnabled);

            // The start button is disabled when ready and enabled while translating, with the
            // cancel string id as caption. Insert-all is disabled while translating and enabled
            // once complete with one translated item.
            translator.State = TranslateManager.TranslateState.STATE_READY;
            Assert.False(Refresh("TranslateWSStart", new Button()).IsEnabled);
            translator.State = TranslateManager.TranslateState.STATE_TRANSLATING;
            Button start = Refresh("TranslateWSStart", new Button());
            Assert.True(start.IsEnabled);
            Assert.Equal("IDS_CancelTranslate", start.Caption);
            Assert.False(Refresh("InsertAllTranslate", new Button()).IsEnabled);

            translator.State = TranslateManager.TranslateState.STATE_COMPLETE;
            translator.Items.Add(new TranslateData { translatedText = "Hello" });
            Assert.Equal("IDS_TranslateCaption", Refresh("TranslateWSStart", new Button()).Caption);
            Assert.True(Refresh("InsertAllTranslate", new Button()).IsEnabled);
            Assert.False(Refresh("TranslateWSDocumentLangChange", new Combo()).IsEnabled);
        }

        [Fact]
        public void TheResultPanelGroupsResultsAndShowsProgressOrTheLastError()
        {
            // The result list, progress bar and percent label are found by these Ids inside the
            // pane registered with Pane, so the Ids must match the ones the updater looks for.
            Linear results = new Linear { Id = "IDC_RESULT_LINEAR" };
            Progress progress = new Progress { Id = "IDC_TRANSLATE_PROGRESSBAR" };
            Label percent = new Label { Id = "IDC_TRANSLATE_PROGRESSLABEL" };
            Linear pane = new Linear();
            pane.Add(results);
            pane.Add(progress);
            pane.Add(percent);
            Pane("IDC_Translate", pane);
            translator.NetworkAvailable = true;
            translator.State = TranslateManager.TranslateState.STATE_TRANSLATING;
            translator.Items.Add(new TranslateData { translatedText = "A" });
            // A and C have the default type and B is a memo. The refresh builds two expanders: the
            // first lists A and C, the second lists B.
            translator.Items.Add(new TranslateData { type = TranslateData.TYPE_TRANSLATE_MEMO, translatedText = "B" });
            translator.Items.Add(new TranslateData { translatedText = "C" });
            // A progress value of 40 shows as "40%" and keeps the progress bar visible while
            // translating.
            translator.ProgressValue = 40;

            Refresh("TranslateResult", new Linear());
            Assert.True(Refresh("TranslateWSReset", new Button()).IsEnabled);
            Assert.Equal(2, results.Count);
            Assert.Equal(2, ((List)((Expander)results.GetAt(0)).Child).Count);
            Assert.Equal("B", ((Data)((List)((Expander)results.GetAt(1)).Child).GetItemAt(0)).Caption);
            Assert.Equal("40%", percent.Caption);
            Assert.Equal(AttrType.Visibility.Visible, progress.Visibility);

            translator.Items.Clear();
            translator.State = TranslateManager.TranslateState.STATE_COMPLETE;
            // With no items, the complete state and ErrorState set, the refresh empties the
            // results and collapses the progress bar. It also appends LastErrorMessage to
            // Framework.Messages and clears ErrorState.
            translator.ErrorState = true;
            translator.LastErrorCode = 500;
            translator.LastErrorMessage = "The service failed";
            Refresh("TranslateResult", new Linear());
            Assert.False(Refresh("TranslateWSReset", new Button()).IsEnabled);
            Assert.Equal(0, results.Count);
            Assert.Equal(AttrType.Visibility.Collapsed, progress.Visibility);
            Assert.Equal("The service failed", HclApp.Framework.Messages[HclApp.Framework.Messages.Count - 1]);
            Assert.False(translator.ErrorState);
        }

        [Fact]
        public void QuotaLabelsShowTheTotalThenWhatRemainsAndThePaidRemainderForPaidAccounts()
        {
            // Even indexes are string ids and odd indexes their formats. They are entered into the
            // static string table and removed again in finally.
            string[] formats = { "IDS_TranslateTotalRemainFormat", "{0} in all", "IDS_TraslateRemainFormat", "{0} of {1}", "IDS_TranslateChargedRemainFormat", "{0} paid" };
            for (int i = 0; i < formats.Length; i += 2)
            {
                HclApp.StringManager.Strings[formats[i]] = formats[i + 1];
            }
            translator.NetworkAvailable = true;
            translator.TotalAmount = 100;
            translator.RemainAmount = 40;
            translator.RemainChargedAmount = 7;
            try
            {
                // Before completion the label uses the total format, giving "100 in all". Once
                // complete it puts remaining then total into the remain format, giving "40 of
                // 100".
                Assert.Equal("100 in all", Refresh("TranslateWSRemain", new Label()).Caption);
                translator.State = TranslateManager.TranslateState.STATE_COMPLETE;
                Assert.Equal("40 of 100", Refresh("TranslateWSRemain", new Label()).Caption);
                Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TranslateWSPaidRemain", new Label()).Visibility);

                // The paid remainder ("7 paid") and the additional payment label show after both
                // the payment flag and a login id are set.
                translator.SetPaymentFlag(HclTranslateAuthentication.AuthenticationType.AccountsDotDramezaDotCom, true);
                TalretecTranslatorSessionUIProxy.LoginUserId = "user";
                Label paid = Refresh("TranslateWSPaidRemain", new Label());
                Assert.Equal(AttrType.Visibility.Visible, paid.Visibility);
                Assert.Equal("7 paid", paid.Caption);
                Assert.Equal(AttrType.Visibility.Visible, Refresh("TranslateWSAdditionalPayment", new Label()).Visibility);
            }
            finally
            {
                TalretecTranslatorSessionUIProxy.LoginUserId = null;
                for (int i = 0; i < formats.Length; i += 2)
                {
                    HclApp.StringManager.Strings.Remove(formats[i]);
                }
            }
        }

        [Fact]
        public void TheAccountButtonIsAMenuWhenSignedInAndLoginAndHelpShowForPaidAccounts()
        {
            translator.NetworkAvailable = true;
            // Before login the account button is collapsed, but it is still an image button bound
            // to its own command.
            Button account = Refresh("TranslateUserAccount", new Button());
            Assert.Equal(AttrType.Visibility.Collapsed, account.Visibility);
            Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TranslateLogIn", new Button()).Visibility);
            Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TranslateWSHelp", new Button()).Visibility);
            Assert.Equal(ButtonStyle.Image, account.ButtonStyle);
            Assert.Same(HclApp.CommandManager.GetCommand("TranslateUserAccount"), account.CommandRef);

            translator.SetPaymentFlag(HclTranslateAuthentication.AuthenticationType.AccountsDotDramezaDotCom, true);
            Assert.Equal(AttrType.Visibility.Visible, Refresh("TranslateLogIn", new Button()).Visibility);
            Assert.Equal(AttrType.Visibility.Visible, Refresh("TranslateWSHelp", new Button()).Visibility);
            // The expert entry and its separator show with payment flag 4.
            MainMenuItem menu = new MainMenuItem();
            // The button's Parent is set and both widgets are added to the menu, linking the
            // expert button to the separator the refresh shows with it under payment flag 4.
            Button expert = new Button { Parent = menu };
            Separator expertSeparator = new Separator { Id = "IDC_TranslateExpertSeparator" };
            menu.Children.Add(expert);
            menu.Children.Add(expertSeparator);
            Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TranslateExpert", expert).Visibility);
            translator.SetPaymentFlag(4, true);
            Assert.Equal(AttrType.Visibility.Visible, Refresh("TranslateExpert", expert).Visibility);
            Assert.Equal(AttrType.Visibility.Visible, expertSeparator.Visibility);

            TalretecTranslatorSessionUIProxy.LoginUserId = "user";
            try
            {
                // Once logged in, the button becomes a menu: its command is removed and the user
                // id becomes its tooltip. Its children are the listed entries, with entries that
                // have no Id compared as empty strings.
                Refresh("TranslateUserAccount", account);
                Assert.Equal(AttrType.Visibility.Visible, account.Visibility);
                Assert.Null(account.CommandRef);
                Assert.Equal("user", account.ToolTip);
                Assert.Equal(new[] { "TranslateUserInfo", "TranslateAccountManagement", "", "TranslateExpert", "", "TranslateRefresh", "", "TranslateLogOut" }, account.Children.ConvertAll(c => c.Id ?? ""));
                Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TranslateLogIn", new Button()).Visibility);
            }
            finally
            {
                TalretecTranslatorSessionUIProxy.LoginUserId = null;
            }
            // After logout, refreshing the same button removes the menu entries and binds the
            // command again.
            Refresh("TranslateUserAccount", account);
            Assert.Empty(account.Children);
            Assert.Same(HclApp.CommandManager.GetCommand("TranslateUserAccount"), account.CommandRef);
        }
    }
}
