/*
 * Tests the translation pane actors against the frame's TranslateManager. The constructor fills
 * the source combo from the manager's language list and mounts both combos in an IDC_Translate
 * pane, so each test starts with language choices in place. The tests then follow the manager's
 * language codes, its pending TranslateData items, its counters and the parameter arrays the
 * insert and overwrite actions send.
 */
using global::Hcl;
using HCell.Actor;
using HclAppModule;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;
using Xunit;

namespace Tests.Hcl.Actor
{
    [Collection("Hcl")]
    public class TranslateActorTests : ActorTest
    {
        private readonly TranslateManager translator;
        private readonly Combo source = new Combo { Id = "IDC_COMBO_SRCLANG" };
        private readonly Combo target = new Combo { Id = "IDC_COMBO_TGTLANG" };

        /// <summary>
        /// xUnit builds a new instance for each test, so the combos are fresh each time; the
        /// TranslateManager comes from the frame.
        /// </summary>
        public TranslateActorTests()
        {
            translator = Frame.FrameProxy.GetTranslateManager();
            translator.Languages.ForEach(l => source.Add(new Data(l)));
            Linear pane = new Linear();
            pane.Add(source);
            pane.Add(target);
            Pane("IDC_Translate", pane);
        }

        [Fact]
        public void ThePanePicksAndSwapsLanguagesAndAppliesTranslations()
        {
            // Choosing English must set the document language code to 1, English's index in
            // Languages. The target list is filled only afterwards, from the languages offered for
            // that code.
            source.SelectedIndex = translator.Languages.IndexOf("English");
            Assert.True(Run("TranslateWSDocumentLangChange", source));
            translator.GetTranslateLanguage(1).ForEach(l => target.Add(new Data(l)));
            target.SelectedIndex = target.FindString("Japanese");
            Assert.True(Run("TranslateWSTranslateLangChange", target));
            Assert.Equal(1, translator.DocumentLanguageCode);

            // The swap exchanges the combo texts and both codes. The document code becomes
            // Japanese's index in Languages, and the translate code becomes English's index in the
            // list offered for that new source.
            Assert.True(Run("ExchangeLanguage"));
            Assert.Equal("Japanese", source.Text);
            Assert.Equal("English", target.Text);
            Assert.Equal(translator.Languages.IndexOf("Japanese"), translator.DocumentLanguageCode);
            Assert.Equal(translator.GetTranslateLanguage(translator.DocumentLanguageCode).IndexOf("English"), translator.TranslateLanguageCode);

            // Two pending results: a cell result at row 2, column 3 and a memo result with id 4.
            // The results list holds only the memo, selected, so Insert is expected to send just
            // that one.
            TranslateData first = new TranslateData { row = 2, col = 3, translatedText = "Hello", originTotalText = "Konnichiwa" };
            TranslateData second = new TranslateData { type = TranslateData.TYPE_TRANSLATE_MEMO, memoId = 4, translatedText = "Thanks" };
            translator.Items.AddRange(new[] { first, second });
            List results = new List { SelectedIndex = 0 };
            results.Add(new Data("Thanks") { Tag = second });

            Assert.True(Run("TranslateInsert", null, CommandType.Click, null, results));
            Assert.Equal(ActionIdOf("TranslateInsert"), LastExecuted.Key);
            TalretecParameterSet applied = LastExecuted.Value.GetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId).GetItemSet(0);
            Assert.Equal("Thanks", applied.GetString(InsertOverwriteSetImpl.TranslateDataContentId));
            Assert.Equal(4u, applied.GetUInt(InsertOverwriteSetImpl.TranslateDataMemoIdId));

            // Overwrite-all sends one entry, the cell result with its origin text and column 3,
            // and then leaves no pending items.
            Assert.True(Run("OverwriteAllTranslate"));
            Assert.Equal(ActionIdOf("OverwriteAllTranslate"), LastExecuted.Key);
            TalretecParameterArray all = LastExecuted.Value.GetItemArray(InsertOverwriteSetImpl.TranslateDataArrayId);
            Assert.Equal(1, all.GetCount());
            Assert.Equal("Konnichiwa", all.GetItemSet(0).GetString(InsertOverwriteSetImpl.TranslateDataOriginTextId));
            Assert.Equal(3u, all.GetItemSet(0).GetUInt(InsertOverwriteSetImpl.TranslateDataColIdId));
            Assert.Empty(translator.Items);
        }

        [Fact]
        public void ResetKeepsThePreviousResultsAndHelpAndTheAccountReachTheEngine()
        {
            // Reset clears the pending item. Previous History brings it back and keeps its button
            // enabled; a second press leaves the button disabled.
            translator.Items.Add(new TranslateData { translatedText = "Hello" });
            Button previous = new Button();

            Assert.True(Run("TranslateWSReset"));
            Assert.Empty(translator.Items);
            Assert.True(Run("TranslatePreviousHistory", previous));
            Assert.True(previous.IsEnabled);
            Assert.Single(translator.Items);
            Assert.True(Run("TranslatePreviousHistory", previous));
            Assert.False(previous.IsEnabled);

            // Refresh is measured against its count before these commands; help is expected to
            // have been called once in this test.
            int refreshed = translator.RefreshCount;
            Assert.True(Run("TranslateWSHelp"));
            Assert.True(Run("TranslateRefresh"));
            Assert.Equal(1, translator.HelpCount);
            Assert.Equal(refreshed + 1, translator.RefreshCount);

            // The session starts closed and the login dialog is preset to succeed, so the account
            // command opens the session and refreshes once more.
            NetfficeUtilProxy.SessionOpen = false;
            Talretec.Office.Dlg.NetfficeLoginWebViewDlg.NextResult = true;
            Assert.True(Run("TranslateUserAccount"));
            Assert.True(NetfficeUtilProxy.SessionOpen);
            Assert.Equal(refreshed + 2, translator.RefreshCount);

            // A new session proxy reports being logged in before LogOut and logged out after it.
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy account = new TalretecOfficeModule.TalretecTranslatorSessionUIProxy();
            Assert.True(account.IsLogined());
            Assert.True(Run("TranslateLogOut"));
            Assert.False(account.IsLogined());
        }

        [Fact]
        public void StartStopsAtTheProductCertification()
        {
            // Even with a source chosen, Start returns false: the certification check stops it
            // before the manager is readied or started and before the worker runs.
            source.SelectedIndex = 0;

            Assert.False(Run("TranslateWSStart"));
            Assert.False(translator.Ready);
            Assert.False(translator.Started);
            Assert.False(Frame.TranslateWorker.IsBusy);
        }
    }
}
