// Stand-in for the native engine (HclAppModule): the translation of a document for the translate pane.
// The translation service is not here: a start translates nothing, and the product certification that
// guards it always refuses. The account's payment flags are unpaid until a caller sets them.
using System.Collections.Generic;

namespace HclAppModule
{
    /// <summary>A text of the document with its translation, and where it stands (cell, shape, memo).</summary>
    public class TranslateData
    {
        public const int TYPE_TRANSLATE_CELL = 0;
        public const int TYPE_TRANSLATE_CHART = 1;
        public const int TYPE_TRANSLATE_MEMO = 2;

        public int type;
        public uint shapeId;
        public int start;
        public int end;
        public int row;
        public int col;
        public int memoId;
        public string translatedText;
        public string originTotalText;
        public bool isModify;
        public bool isEditing;
    }

    public class HclTranslateAuthentication
    {
        /// <summary>The account kinds whose payment a flag tells.</summary>
        public static class AuthenticationType
        {
            public const int AccountsDotDramezaDotCom = 2;
        }
    }

    public class TranslateManager
    {
        public static class TranslateState
        {
            public const int STATE_NONE = 0;
            public const int STATE_READY = 1;
            public const int STATE_START = 2;
            public const int STATE_TRANSLATING = 3;
            public const int STATE_CANCEL = 4;
            public const int STATE_COMPLETE = 5;
        }

        /// <summary>The translated items, in document order.</summary>
        public List<TranslateData> Items { get; } = new List<TranslateData>();

        public int State { get; set; }

        /// <summary>Whether the translation service can be reached; there is none here until set.</summary>
        public bool NetworkAvailable { get; set; }

        private readonly HashSet<int> paymentFlags = new HashSet<int>();
        private List<TranslateData> previous = new List<TranslateData>();

        public string PreviousTempPath { get; set; }

        public double ProgressValue { get; set; }

        public bool ErrorState { get; set; }

        public bool UpdateResult { get; set; }

        public int LastErrorCode { get; set; } = -1;

        public string LastErrorMessage { get; set; }

        public int TotalAmount { get; set; }

        public int RemainAmount { get; set; }

        public int RemainChargedAmount { get; set; }

        public bool CheckTranslateNetworkState()
        {
            return NetworkAvailable;
        }

        public int GetTranslateState()
        {
            return State;
        }

        public int GetTranslateItemsSize()
        {
            return Items.Count;
        }

        public string GetPreviousTempPath()
        {
            return PreviousTempPath;
        }

        public void GetTranslateList(ref List<TranslateData> list)
        {
            list.AddRange(Items);
        }

        public double GetProgressValue()
        {
            return ProgressValue;
        }

        public bool IsErrorState()
        {
            return ErrorState;
        }

        public void SetErrorState(bool error)
        {
            ErrorState = error;
        }

        public bool IsUpdateResult()
        {
            return UpdateResult;
        }

        public void ResetUpdateResult()
        {
            UpdateResult = false;
        }

        /// <summary>Drops from the list the items that are no longer the document's.</summary>
        public void CheckInvalidItem(ref List<TranslateData> list, bool select = false)
        {
            list.RemoveAll(item => !Items.Contains(item));
        }

        public void ActivateTranslateItem(TranslateData item)
        {
        }

        public int GetLastErrorCode()
        {
            return LastErrorCode;
        }

        public string GetLastErrorMessage()
        {
            return LastErrorMessage;
        }

        /// <summary>Reads the charged amount left from the account; there is no account service here.</summary>
        public void RefreshPaidRemainAmount()
        {
            RefreshCount++;
        }

        public bool GetIsPaymentFlag(int flag)
        {
            return paymentFlags.Contains(flag);
        }

        /// <summary>Whether the translation account is signed in.</summary>
        public bool GetLogin()
        {
            return TalretecOfficeModule.TalretecTranslatorSessionUIProxy.LoginUserId != null;
        }

        public int GetTranslateTotalAmount()
        {
            return TotalAmount;
        }

        public int GetTranslateRemainAmount()
        {
            return RemainAmount;
        }

        public int GetTranslateRemainChargedAmount()
        {
            return RemainChargedAmount;
        }

        /// <summary>The languages a document can be in, in the order of the pane's source list.</summary>
        public List<string> Languages { get; } = new List<string> { "Korean", "English", "Japanese", "Chinese" };

        public int DocumentLanguageCode { get; private set; }

        public int TranslateLanguageCode { get; private set; }

        /// <summary>True once a start was prepared (OnTranslateReady), until the pane is reset.</summary>
        public bool Ready { get; private set; }

        public bool Started { get; private set; }

        public int HelpCount { get; private set; }

        public int RefreshCount { get; private set; }

        public int TranslatedLength { get; set; }

        public int TranslatedLengthLimit { get; set; } = 100000;

        public bool CheckProductCertification()
        {
            return false;
        }

        /// <summary>Sets or clears a payment flag of the account.</summary>
        public void SetPaymentFlag(int flag, bool paid)
        {
            if (paid)
            {
                paymentFlags.Add(flag);
            }
            else
            {
                paymentFlags.Remove(flag);
            }
        }

        public int GetTranslatedLength()
        {
            return TranslatedLength;
        }

        public int GetTranslatedLengthLimit()
        {
            return TranslatedLengthLimit;
        }

        /// <summary>The languages a document in the language at this index can be translated to.</summary>
        public List<string> GetTranslateLanguage(int documentLanguageCode)
        {
            return Languages.FindAll(l => Languages.IndexOf(l) != documentLanguageCode);
        }

        public void SetDocumentLanguageCode(int code)
        {
            DocumentLanguageCode = code;
        }

        /// <summary>The target language, as an index of the target list of the document's language.</summary>
        public void SetTranslateLanguageCode(int code)
        {
            TranslateLanguageCode = code;
        }

        /// <summary>True when the target list of the document's language has the target picked.</summary>
        public bool CheckSelectedLanguagePair()
        {
            return TranslateLanguageCode >= 0 && TranslateLanguageCode < GetTranslateLanguage(DocumentLanguageCode).Count;
        }

        public void SetCancelSessionCheck(bool cancel)
        {
        }

        /// <summary>Takes the applied texts out of the pending ones; they stay as the previous result.</summary>
        public void RemoveAppliedTranslate(ref List<TranslateData> list)
        {
            foreach (TranslateData data in list)
            {
                Items.Remove(data);
            }
        }

        public void OnTranslateReady()
        {
            State = TranslateState.STATE_READY;
            Ready = true;
        }

        public void OnTranslateStart()
        {
            State = TranslateState.STATE_START;
            Started = true;
        }

        /// <summary>Clears the pane's results; they can be had back as the previous history.</summary>
        public void OnTranslateReset()
        {
            if (Items.Count > 0)
            {
                previous = new List<TranslateData>(Items);
            }
            Items.Clear();
            Ready = false;
            State = TranslateState.STATE_NONE;
        }

        public void OnTranslateHelp()
        {
            HelpCount++;
        }

        /// <summary>Brings back the results cleared last; false when there are none.</summary>
        public bool OnTranslatePreviousHistory()
        {
            if (previous.Count == 0)
            {
                return false;
            }
            Items.AddRange(previous);
            previous.Clear();
            return true;
        }
    }
}
